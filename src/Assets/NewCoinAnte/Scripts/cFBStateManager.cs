/*
 * Links the player's Facebook account to a game-server save. Initialize or LoginUser leads to
 * GetUsersFBInfo, whose callback stores the profile, fetches the picture and, if the stored
 * Facebook id is empty or matches, asks the server for its XP. getServerXpCallback then uploads
 * local state when the server is behind, or offers a retrieve when it is ahead. A retrieve loads
 * server state into prefs, reloads the main scene, hides the loading view once loading ends and
 * writes prefs to disk.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class cFBStateManager : MonoBehaviour
{
    public static string fbId = string.Empty;
    public static string fbName = "unknown";
    public static string fbEmail = "unknown";
    public static string fbUserName = "unknown";
    private static string userPictureURL = string.Empty;
    private static string profilePicturePath;

    /// <summary>
    /// Last XP known to be on the server; it is compared with local XP to decide whether a save
    /// needs uploading.
    /// </summary>
    public static int UserXpOnServer = 1;
    private static bool isNewUser;
    /// <summary>
    /// Set in Awake and kept across scene loads, because ReloadMainScene starts its coroutine on
    /// this instance.
    /// </summary>
    public static cFBStateManager Instance;
    /// <summary>
    /// Set only by LoginCallbackSuccess, so the retrieve dialog pops up after an interactive login
    /// but not after the start-up path in Initialize.
    /// </summary>
    public static bool UserLoggedInThisSession;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(Instance);
    }

    public static bool IsUserLoggedIn()
    {
        return FacebookAndroid.isSessionValid();
    }

    public static void Initialize()
    {
        FacebookAndroid.init(true);
        if (IsUserLoggedIn())
        {
            // An existing session reuses the stored id until the profile callback replaces it.
            fbId = cMasterPrefs.Instance.UserFbId;
            GetUsersFBInfo();
        }
    }

    public static void GetUsersFBInfo()
    {
        Facebook.instance.getMe(GetUsersFbInfoCallback);
    }

    public static void LoginUser()
    {
        cHudDialogs.ShowFBLoadingDialog();
        // Both handlers are removed in either callback, so each login attempt holds exactly one
        // pair and repeated attempts do not stack handlers.
        FacebookManager.sessionOpenedEvent += LoginCallbackSuccess;
        FacebookManager.loginFailedEvent += LoginCallbackFailure;
        FacebookAndroid.loginWithReadPermissions(new string[] { "email" });
    }

    public static void GetUsersFbInfoCallback(string error, FacebookMeResult usersData)
    {
        if (string.IsNullOrEmpty(error) && usersData != null)
        {
            // A missing name, username or email falls back to "unknown"; the id is taken as given.
            fbName = string.IsNullOrEmpty(usersData.name) ? "unknown" : usersData.name;
            gSimulation.fbUserName = fbName;
            fbUserName = string.IsNullOrEmpty(usersData.username) ? "unknown" : usersData.username;
            fbEmail = string.IsNullOrEmpty(usersData.email) ? "unknown" : usersData.email;
            fbId = usersData.id;
            DldUsersDP();

            // An empty stored id means this save has no linked account yet, so the new id is
            // stored. A different stored id means another account owns the save, so the user is
            // logged out.
            if (string.IsNullOrEmpty(cMasterPrefs.Instance.UserFbId) ||
                cMasterPrefs.Instance.UserFbId.Equals(fbId))
            {
                cMasterPrefs.Instance.UserFbId = fbId;
                Singleton<cServerController>.Instance.GetServerXp(fbId);
            }
            else
            {
                UsersMisMatch();
            }
        }
        else
        {
            // error may be empty here when only usersData was null, which leaves just the fixed
            // message.
            cHudDialogs.ShowFBErrorDialog("Unable to connect\n facebook!\n" + error, "Error!");
        }
    }

    static void UsersMisMatch()
    {
        cFBStateManager.LogoutUserOnError();
        cHudDialogs.ShowFBErrorDialog("This game is already registered with another facebook account.", "Error!");
    }

    static void DldUsersDP()
    {
        if (!string.IsNullOrEmpty(fbId))
        {
            Facebook.instance.fetchProfileImageForUserId(fbId, DpDownloadComplete);
        }
        else
        {
            // With no id, the completion runs at once with a null texture, which clears any
            // earlier picture.
            DpDownloadComplete(null);
        }
    }

    static void DpDownloadComplete(Texture2D result)
    {
        gSimulation.fbImage = result;
        // The menu is redrawn only while it is open, so that the new picture shows.
        if (gSimulation.isMenuOpened)
        {
            cMainMenu.ShowMenuDialog();
        }
    }

    public static void LoginCallbackSuccess()
    {
        UserLoggedInThisSession = true;
        FacebookManager.sessionOpenedEvent -= LoginCallbackSuccess;
        FacebookManager.loginFailedEvent -= LoginCallbackFailure;
        cHudDialogs.CloseFBDlg();
        GetUsersFBInfo();
    }

    public static void LoginCallbackFailure(Prime31.P31Error error)
    {
        FacebookManager.loginFailedEvent -= LoginCallbackFailure;
        FacebookManager.sessionOpenedEvent -= LoginCallbackSuccess;
        cHudDialogs.CloseFBDlg();
        cHudDialogs.ShowFBErrorDialog("Unable to connect\n facebook!\n" + error.message, "Error!");
    }

    public static void CreateUserOnServer()
    {
        Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 0, fbUserName);
    }

    public static void LogoutUserOnError()
    {
        cLoadingView.Hide();
        gSimulation.fbImage = null;
        gSimulation.fbUserName = null;
        cMainMenu.shouldShowRetrieveBtn = false;
        // Clearing the stored id lets a later login link any account without a mismatch.
        cMasterPrefs.Instance.UserFbId = string.Empty;
        FacebookAndroid.logout();
        if (gSimulation.isMenuOpened)
        {
            cMainMenu.ShowMenuDialog();
        }
    }
	
	
	#region Server Response Callbacks

    public static void getServerXpCallback(int serverXp, int level)
    {
        UserXpOnServer = serverXp;
        Debug.Log("UserXpOnServer :" + UserXpOnServer);
        Debug.Log("cMasterPrefs.Instance.XP:" + cMasterPrefs.Instance.XP);
        // Example: a server value of 120 against a local 150 uploads local state. A server value
        // of 200 against 150 shows the retrieve button with the server level. Equal values do
        // nothing.
        if (serverXp < cMasterPrefs.Instance.XP)
        {
           Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName);
        }
        else if (serverXp > cMasterPrefs.Instance.XP)
        {
            cMainMenu.shouldShowRetrieveBtn = true;
            cMainMenu.usersServerLevel = level;
            cMainMenu.UpdateRetrieveBtn();

            // After a start-up login only the button is updated; the dialog appears only after a
            // login made in this session.
            if (UserLoggedInThisSession)
            {
                cHudDialogs.ShowFbRetrieveDialog(level);
            }
        }
    }

    public static void UpdateServerXpVariable()
    {
        // Called on every reload, so the server is taken to match local XP. SaveStatOnServer then
        // uploads again only once XP grows past this value.
        UserXpOnServer = cMasterPrefs.Instance.XP;
    }

    public static void SaveStatOnServer()
    {
        if (IsUserLoggedIn())
        {
            // Uploads only when local XP has passed the last known server value, for example 150
            // locally against 120 stored.
            if (UserXpOnServer < cMasterPrefs.Instance.XP)
            {
                Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName);
            }
        }
    }

    public static void GetServerStateCallbackSuccessXml(mPlayerJson jsonPlayer, Dictionary<string, object> data)
    {
        // Order matters here. The old prefs objects are created before prizes and prefs load from
        // the response, master prefs are rebuilt from them, and then the scene reloads and the
        // merged state is sent back.
        ClearTableItemsAndHideRtvBtn();
        cPlayerPrefs.InitializeOldPrefsObjectsIfNull();
        gPlayer.storedPrizes.LoadPrizesFromServerResponse(data);
        cPlayerPrefs.LoadPrefsFromServerResponse(jsonPlayer, data);
        cMasterPrefs.Instance.RepopulateAllMasterPrefs();
        ReloadMainScene();
        SendUpdatedJsonStateToServer(); 
    }

    static void SendUpdatedJsonStateToServer()
    {
        Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName);
    }

    public static void GetServerStateCallbackSuccessJson(string jsonDataString)
    {
        Debug.Log("Hello");
        string error = cMasterPrefs.Instance.SetStateFromServerJson(jsonDataString);
        // An empty error and "Server State Outdated." both count as a successful load; the
        // outdated case also pushes the local state back to the server.
        if (error == string.Empty || error == "Server State Outdated.")
        {
            ClearTableItemsAndHideRtvBtn();
            ReloadMainScene();
            if (error == "Server State Outdated.")
            {
                SendUpdatedJsonStateToServer();
            }
        }
        else if (error == "local and server facebook Ids mismatch.")
        {
            // A mismatch logs the user out and shows the other-account error instead of loading.
            UsersMisMatch();
        }
        else
        {
            // Any other error message is reported as a parse failure, with the Facebook id
            // appended.
            cServerController.GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, error + fbId);
        }
    }

    static void ClearTableItemsAndHideRtvBtn()
    {
        cMainMenu.shouldShowRetrieveBtn = false;
        // The ocean and jungle table items are cleared so the reloaded scene builds from the
        // loaded state.
        gSimulation.tableItems_Ocean.Clear();
        gSimulation.tableItems_Jungle.Clear();
    }

    static void ReloadMainScene()
    {
        UpdateServerXpVariable();
        cUI.ForceLoadMainScene();
        // Started by name on the persistent instance, because this method is static and the scene
        // is about to change.
        Instance.StartCoroutine("HideLoadingViewAfterSceneLoad");
    }
   
    #endregion

	#region Server Request Send

    System.Collections.IEnumerator HideLoadingViewAfterSceneLoad()
    {
        // Waits one frame at a time until Unity's level load ends; only then are the pools set up
        // and the prefs saved.
        while (Application.isLoadingLevel)
        {
            yield return 0;
        }
        cLoadingView.Hide();
        cPool.InitializeNeededPools();
        //Writes to prefs....
        cMasterPrefs.Instance.WriteToDisk();
    }

    public static void GetServerState()
    {
        cLoadingView.Show();
        Singleton<cServerController>.Instance.GetServerState(fbId); 
    }
   
    
    public static void Retrieve()
    {
            // Without a session this call only starts a login; the server state is not fetched
            // here.
            if (IsUserLoggedIn())
            {
                GetServerState();
            }
            else
            {
                LoginUser();
            }
       
    }
	#endregion
}
