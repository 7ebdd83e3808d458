using System.Collections.Generic;

/// <summary>
/// The campaign's chapters, each a list of mission names: two chapters of ten missions.
/// </summary>
public class MissionDetails
{
    static MissionDetails instance;

    public static MissionDetails GetInstance { get { return instance ?? (instance = new MissionDetails()); } }

    public List<List<string>> chaptersList = new List<List<string>>();

    MissionDetails()
    {
        for (int chapter = 0; chapter < 2; chapter++)
        {
            chaptersList.Add(new List<string>());
            for (int mission = 1; mission <= 10; mission++)
                chaptersList[chapter].Add("Mission " + (chapter * 10 + mission));
        }
    }
}
