// Stand-in for the game's tournament server: no server answers, so no tournament is offered; the
// popup and leaderboard panels still close on back.
using UnityEngine;

public class TournamentManager : MonoBehaviour
{
    // PlayerPrefs keys of the tournament login.
    public const string userID = "TournamentUserID", userName = "TournamentUserName";

    public static TournamentManager Instance { get; private set; }

    public GameObject tournamentPopup, tournamentLeaderBoard;

    void Awake()
    {
        Instance = this;
    }

    public void CheckTournamentsAndShowButton()
    {
        Debug.Log("tournaments: no tournament server answers");
    }

    public void AndroidBack()
    {
        if (tournamentLeaderBoard.activeSelf)
            tournamentLeaderBoard.SetActive(false);
        else
            tournamentPopup.SetActive(false);
    }
}
