// Stand-in for Google Play Games sign-in: it signs in through the engine's Social.localUser and
// prints the Play Games screens that would open.
using UnityEngine;
using UnityEngine.UI;

public class GooglePlayServicesManager : MonoBehaviour
{
    public enum LoginCallState { lcs_GPGS }

    public static GooglePlayServicesManager Instance { get; private set; }

    public GameObject GPGSMenuObj, leaderBoardLOGINPANEL;
    public InputField userNameLeaderboard, userName;

    void Awake()
    {
        Instance = this;
    }

    public void GPGSLogin(LoginCallState state)
    {
        Social.localUser.Authenticate(success =>
        {
            Debug.Log("Play Games: signed in " + success);
            if (success && state == LoginCallState.lcs_GPGS)
                GPGSMenuObj.SetActive(true);
        });
    }

    public void LoginLeaderboardPressedFromMenu()
    {
        Social.localUser.Authenticate(success =>
        {
            PlayerPrefs.SetString("userNameGooglePlay", Social.localUser.id + "*" + userNameLeaderboard.text);
            PlayerPrefs.Save();
            leaderBoardLOGINPANEL.SetActive(false);
            GUIManager.Instance.LeaderBoardButton();
        });
    }

    public void LoginTournamentPressedFromMenu()
    {
        Social.localUser.Authenticate(success =>
        {
            PlayerPrefs.SetString(TournamentManager.userID, Social.localUser.id);
            PlayerPrefs.SetString(TournamentManager.userName, userName.text);
            PlayerPrefs.Save();
        });
    }

    public void GPGSShowLeaderboard()
    {
        Debug.Log("Play Games: the leaderboards screen would open");
    }

    public void GPGSShowAchievements()
    {
        Debug.Log("Play Games: the achievements screen would open");
    }
}
