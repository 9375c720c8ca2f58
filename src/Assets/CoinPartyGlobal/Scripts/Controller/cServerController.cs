/*
 * Sends player progress, purchase receipts, device tokens and error reports to a remote game
 * server, then turns each JSON reply into calls on the login, shop, preference and dialog classes.
 * Each game-server request builds a URL (and a form for posts), records a start time and a limit,
 * and starts a coroutine. That coroutine waits for the WWW object and then routes to a success or
 * fail callback. These coroutines share currentRequest, so Update watches only the most recently
 * started request for a timeout; a request it gives up on is remembered in timedOutRequest, and
 * its late reply is dropped. Four of the calls use in-progress flags, so a second call returns at
 * once while the first is outstanding.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using fastJSON;
using System.IO;


/// <summary>
/// Handles api calls to the game server
/// </summary>
public class cServerController : Singleton<cServerController>
{
    /// <summary>
    /// Update reads these limits in milliseconds: it multiplies the elapsed Time.time seconds by
    /// 1000 before comparing, so 10 * 1000 means ten seconds. TIME_OUT_SET_STATE is also reused for
    /// the device-token request and both receipt requests.
    /// </summary>
    private const float TIME_OUT_GET_XP = 10 * 1000;
    private const float TIME_OUT_GET_STATE = 20 * 1000;
    private const float TIME_OUT_SET_STATE = 10 * 1000;
    private const float TIME_OUT_SET_IADATA = 10 * 1000;
    /// <summary>
    /// Not read by Update; SendBadState compares it directly against a Time.time difference in
    /// seconds.
    /// </summary>
    private const float TIME_OUT_ERROR_LOG = 10 * 1000;

    /// <summary>
    /// Appended after the user id in the get_xp and get_u URLs, giving paths of the form
    /// index.php/us/get_u/&lt;userId&gt;/&lt;release version&gt;/CP_Jungle once GET_APP_ID follows.
    /// </summary>
    private string GET_RELEASE_VERSION = "/" + gSimulation.releaseVersion;
    private string GET_APP_ID = "/CP_Jungle";

    private bool isSetServerStateInProgress = false; //server state should not be merged and saved ,while previos save state is in progress.
    /// <summary>
    /// Set by SetDeviceTokenToServer and cleared by SetDeviceToken both on completion and on
    /// timeout, so a second registration is ignored while one is outstanding.
    /// </summary>
    private bool isSetDeviceTokenInProgress = false;
    /// <summary>
    /// Set by VerifyReceipt and cleared in VerifyIAPReceipt once a reply arrives.
    /// </summary>
    private bool isIAPVerficationInProgress = false;
    /// <summary>
    /// Set by SubmitReceipt and cleared in SubmitIAPReceipt once a reply arrives.
    /// </summary>
    private bool isIAPSubmissionInProgress = false;
    /// <summary>
    /// The only request Update checks for a timeout. Each tracked coroutine stores its WWW here
    /// before yielding, so a newer request replaces an older one.
    /// </summary>
    private WWW currentRequest = null;
    /// <summary>
    /// Holds the last request Update gave up on; a coroutine whose WWW equals it ends without
    /// calling any callback.
    /// </summary>
    private WWW timedOutRequest = null;
    /// <summary>
    /// Every tracked request method overwrites startTime and timeOutTime, so together they describe
    /// the most recent request.
    /// </summary>
    private float startTime;
    private float timeOutTime;
    /// <summary>
    /// Written by SendBadData and read only by SendBadState, kept apart from the timeout fields
    /// above.
    /// </summary>
    private float startTimeErroLog = 0;    

    /// <summary>
    /// Does nothing unless cFBStateManager reports a logged-in user; the reply ends in
    /// GetXpCallbackSuccess or GetXpCallbackFail.
    /// </summary>
    public void GetServerXp(string userId)
    {
        if (!cFBStateManager.IsUserLoggedIn())
        {
            return;
        }

        string url = gSimulation.gameServerAddress + "index.php/us/get_xp/" + userId + GET_RELEASE_VERSION + GET_APP_ID;
        WWW request = new WWW(url);
        startTime = Time.time;
        timeOutTime = TIME_OUT_GET_XP;
        // StartCoroutine runs GetXp up to its first yield at once, so currentRequest is already
        // set when this method returns.
        StartCoroutine(GetXp(request));
    }

    private IEnumerator GetXp(WWW www)
    {
        currentRequest = www;
        // Yielding a WWW suspends the coroutine until the download finishes, whether it succeeds
        // or fails.
        yield return www;
        // If Update marked this request as timed out, the late reply is ignored and currentRequest
        // is left as Update set it.
        if (www == timedOutRequest)
            yield break;

        currentRequest = null;
        // A null error means only that the transfer worked; the body can still carry a server
        // error code, which the success callback checks.
        if (www.error == null)
        {
            GetXpCallbackSuccess(www);
        }
        else
        {
            GetXpCallbackFail(www);
        }
    }

    public void GetServerState(string userId)
    {
        if (!cFBStateManager.IsUserLoggedIn())
        {
            return;
        }

        // Same pattern as GetServerXp but with get_u and the longer twenty-second limit; a good
        // reply ends in cFBStateManager.GetServerStateCallbackSuccessJson.
        string url = gSimulation.gameServerAddress + "index.php/us/get_u/" + userId + GET_RELEASE_VERSION + GET_APP_ID;
        WWW request = new WWW(url);
        startTime = Time.time;
        timeOutTime = TIME_OUT_GET_STATE;
        StartCoroutine(GetState(request));
    }

    private IEnumerator GetState(WWW www)
    {
        currentRequest = www;
        yield return www;
        if (www == timedOutRequest)
            yield break;

        currentRequest = null;
        if (www.error == null)
        {
            GetServerStateCallbackSuccess(www);
        }
        else
        {
            GetServerStateCallbackFail(www);
        }
    }

    // ins_u: upsert user state
    public void SetCurrentStateOnServer(string userId, string userName, string email, int queryType, string fbUserName)
    {
        // queryType goes into the URL path and back into the callbacks, where 0 is treated as the
        // first creation of the user and turns failures into a logout.
        if (!cFBStateManager.IsUserLoggedIn())
        {
            return;
        }

        // A save requested while another is outstanding is dropped rather than queued, so newer
        // state is only sent by a later call.
        if (isSetServerStateInProgress)
        {
            return;
        }
        isSetServerStateInProgress = true;

        string state = cMasterPrefs.Instance.GetStateJsonForServer();
        // The key is a digest of a constant prefix plus the exact state string posted as data, so
        // both fields must come from the same string.
        string key = cUtils.Md5Sum(gConstants.SECRET_KEY_JSON + state);

        WWWForm form = new WWWForm();
        form.AddField("data", state);
        form.AddField("key", key);

        // XP and level are sent as separate fields alongside the full state.
        form.AddField("xp", (cMasterPrefs.Instance.XP).ToString());
        form.AddField("level", (cMasterPrefs.Instance.Level).ToString());
        form.AddField("email", email);
        form.AddField("username", userName);
        form.AddField("app_version", gSimulation.releaseVersion);
        form.AddField("fb_username", fbUserName);
        form.AddField("app_id", "CP_Jungle");

        // For queryType 0 this yields index.php/us/ins_u/<userId>/0.
        string url = gSimulation.gameServerAddress + "index.php/us/ins_u/" + userId + "/" + queryType;
        WWW request = new WWW(url, form);
        startTime = Time.time;
        timeOutTime = TIME_OUT_SET_STATE;
        StartCoroutine(SetState(request, queryType));
    }

    private IEnumerator SetState(WWW www, int queryType)
    {
        currentRequest = www;
        yield return www;
        if (www == timedOutRequest)
        {
            // The flag is still cleared on timeout so later saves are not blocked, but no callback
            // runs and nothing is reported.
            isSetServerStateInProgress = false;
            yield break;
        }

        currentRequest = null;
        // Cleared before the callbacks run, so a callback may start another save.
        isSetServerStateInProgress = false;
        if (www.error == null)
        {
            SetServerStateCallbackSuccess(www, queryType);
        }
        else
        {
            SetServerStateCallbackFail(www, queryType);
        }
    }

    // ins_iap: insert Receive IAP data
    public void SetIAPData(string productId)
    {
        // An empty or null UserFbId is sent as "unknown", and that same value enters the key
        // digest.
        string userId = string.IsNullOrEmpty(cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId;
        
        string url = gSimulation.gameServerAddress + "index.php/iap/ins_iap";
        // The digest input order is constant, user id, product id, platform, and the form carries
        // the same values.
        string key = cUtils.Md5Sum(gConstants.SECRET_KEY_JSON + userId + productId + gSimulation.platform.ToString());

        WWWForm form = new WWWForm();
        form.AddField("pid", productId);
        form.AddField("key", key);
        form.AddField("platform", gSimulation.platform.ToString());
        form.AddField("fb_id", userId);
        form.AddField("app_id", "CP_Jungle"); 

        WWW request = new WWW(url, form);
        startTime = Time.time;
        timeOutTime = TIME_OUT_SET_IADATA;
        // No in-progress flag guards this call; the reply goes to SetIAPDataCallbackSuccess or
        // SetIAPDataCallbackFail.
        StartCoroutine(SetData(request));
    }

    /// <summary>
    /// Posts an error report with platform, OS, version and device details to logServerAddress.
    /// Most failure paths below call it. It never touches currentRequest, so it does not displace a
    /// tracked request.
    /// </summary>
    public void SendBadData(gConstants.ErrorCodes errorCode, string data)
    {
        Debug.Log("send bad data error:" + data);

        WWWForm form = new WWWForm();
        // The enum is sent as its integer value.
        form.AddField("type", (int)errorCode);
        form.AddField("data",  data);
        form.AddField("platform", gSimulation.platform.ToString());
        form.AddField("os", SystemInfo.operatingSystem.ToString());
        form.AddField("version", gSimulation.releaseVersion);
        form.AddField("device", SystemInfo.deviceModel.ToString());
        form.AddField("fb_id",  cMasterPrefs.Instance.UserFbId);
        form.AddField("app_id", "CP_Jungle");

        // A report started later overwrites this shared start time.
        startTimeErroLog = Time.time;

        WWW request = new WWW(gSimulation.logServerAddress, form);
        StartCoroutine(SendBadState(request, errorCode));   
    }
    
    
    private IEnumerator SendBadState(WWW www, gConstants.ErrorCodes errorCode)
    {
        // Checked once as the coroutine starts, in the same frame that SendBadData recorded
        // startTimeErroLog. A request that is already done is not awaited, and nothing is logged
        // for it.
        if (www.isDone || Time.time - startTimeErroLog > TIME_OUT_ERROR_LOG)
        {
            yield break;
        }

        // After this wait there is no further time check, so the coroutine lasts until the log
        // server answers or the transfer fails.
        yield return www;

        if (www.error == null)
        {
            Debug.Log("error report1 sent success:" + www.text + " type: " + errorCode.ToString());
        }
        else
        {
            Debug.Log("error report error :" + www.error);
        }
    }
    
    

    private IEnumerator SetData(WWW www)
    {
        currentRequest = www;
        // Tracked like the other game-server requests; a reply that arrives after a timeout is
        // discarded.
        yield return www;
        if (www == timedOutRequest)
            yield break;

        currentRequest = null;
        if (www.error == null)
        {
            SetIAPDataCallbackSuccess(www);
        }
        else
        {
            SetIAPDataCallbackFail(www);
        }
    }
    /// <summary>
    /// Runs every frame and abandons the tracked request once elapsed seconds times 1000 exceed
    /// timeOutTime. For example, a get_xp started at Time.time 5.0 is abandoned on the first frame
    /// after 15.0, because (15.02 - 5.0) * 1000 = 10020 &gt; 10000.
    /// </summary>
    private void Update()
    {
        if ((currentRequest != null) && !currentRequest.isDone && ((Time.time - startTime) * 1000 > timeOutTime))
        {
            Debug.LogError("Time Out:" + currentRequest.url);
            // The WWW is not stopped here; its coroutine keeps waiting and drops the reply by
            // comparing against timedOutRequest.
            timedOutRequest = currentRequest;
            currentRequest = null;
        }
    }

    // callbacks

    private void GetXpCallbackSuccess(WWW request)
    {
        // Placeholders only; both are read from the reply before getServerXpCallback is called.
        int dbXp = -1;
        int dbLevel = 1;
        try
        {
            // Missing "error" or "status" keys throw and land in the catch below. A reply that is
            // not a JSON object makes GetResponseDict return null, and the indexing then throws,
            // with the same result.
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();

            // E10 means the server has no record for this user; creation is handed to
            // cFBStateManager and no XP is passed on.
            if (error.Equals("E10")) // Not exist
            {
                cFBStateManager.CreateUserOnServer();
                return;
            }
            else if (error.Equals(String.Empty) && status.Equals("S1"))
            {
                Dictionary<string, object> data = responseObject["data"] as Dictionary<string, object>;
                // Values go through ToString and then Convert.ToInt32, so a numeric value or a
                // numeric string both parse; other text throws into the catch.
                dbXp = Convert.ToInt32(data["u_xp"].ToString());
                dbLevel = Convert.ToInt32(data["u_level"].ToString());
                cFBStateManager.getServerXpCallback(dbXp, dbLevel);
            }
            else
            {
                // Any other combination, such as an empty error with status S2, shows the dialog
                // and reports the raw reply.
                cHudDialogs.ShowFBErrorDialog(gConstants.ErrorCodes.InvalidServerResponseGetXp + "\nUnable to connect AlveZo!", "Error!");
                Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.InvalidServerResponseGetXp, "invalid server response on GetServerXp. Server response is : " + request.text);
            }

        }
        catch (Exception e)
        {
            cHudDialogs.ShowFBErrorDialog(gConstants.ErrorCodes.InvalidServerResponseGetXp + "\nUnable to connect AlveZo!", "Error!");
            // Shows the same dialog as an invalid reply but reports with the separate
            // parse-exception code.
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ParseExceptionInServerResponseGetXp, "Exception at parsing server response on GetServerXp. Server response is : " + request.text + "\n exception::" + e.Message);
        }
    }

    private void GetXpCallbackFail(WWW request)
    {
        // Network failures here are only logged, with no dialog and no report.
        Debug.Log(request.url);
        Debug.Log("XP call failed with error :" + request.error);
    }

    private static void GetServerStateCallbackSuccess(WWW request)
    {
        string badErrorReport = string.Empty;
        string serverResponseType = "xml";
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            Debug.Log("error:" + error + " ,status:" + status);
            // Only the error field decides success; status is logged but not checked, so an empty
            // error with any status goes on to ServerStateIsJson.
            if (error.Equals(String.Empty))
            {

                // If "data" is not a JSON object, the cast yields null and ServerStateIsJson
                // throws, which the catch reports.
                Dictionary<string, object> data = responseObject["data"] as Dictionary<string, object>;

                ServerStateIsJson(data);
            }
            else
            {
                badErrorReport = "Error in server response on GetState. Server response is : " + request.text;
                GetServerStateFailued(gConstants.ErrorCodes.ErrorInServerResponseGetState, badErrorReport);
            }
        }
        catch (Exception e)
        {
            // Any exception raised inside the try is reported with the parse-exception code,
            // including one thrown from cFBStateManager's callback during ServerStateIsJson.
            badErrorReport = "Exception at parsing server" + serverResponseType + " response on GetServerState. Server response is : " + request.text + "\n exception::" + e.Message;
            GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, badErrorReport);
        }
    }
    
    private static void ServerStateIsXml(Dictionary<string, object> data)
    {
        String saveDataSring = data["user_data"].ToString();

        var responder = new XmlSerializer(typeof(mPlayerJson));
        var reader = new StringReader(saveDataSring);
        var readerSettings = new XmlReaderSettings();
        readerSettings.ProhibitDtd = true;
        readerSettings.XmlResolver = null;
        var xmlReader = XmlReader.Create(reader, readerSettings);

        mPlayerJson saveData = (mPlayerJson)responder.Deserialize(xmlReader);

        if (saveData == null || saveData.player == null || saveData.playerExt == null)
        {

            string badErrorReport = "Null Reference Error after Deserializeing GetUser server response with user id :" + cFBStateManager.fbId;
            GetServerStateFailued(gConstants.ErrorCodes.ErrorServerLoadStateNull, badErrorReport);
        }
        else if (saveData.player.xp < 2) // less than 2 is an invalid case
        {
            string badErrorReport = "Xp less than two in GetUser server response with user id :" + cFBStateManager.fbId;
            GetServerStateFailued(gConstants.ErrorCodes.ErrorServerLoadStateXpLessThanTwo, badErrorReport);
        }
        else
        {
            cFBStateManager.GetServerStateCallbackSuccessXml(saveData, data);
        }              
    }

    /// <summary>
    /// Passes the raw user_data text on unparsed to cFBStateManager. A null user_data value throws
    /// on ToString and is caught by the caller, while an empty string is reported here as a
    /// failure.
    /// </summary>
    private static void ServerStateIsJson(Dictionary<string, object> data)
    {
        String stateData = data["user_data"].ToString();        
        if (string.IsNullOrEmpty(stateData))
        {
            string badErrorReport = "Server sent empty response in GetUser" + cFBStateManager.fbId;
            GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, badErrorReport);
            return;
        }

        cFBStateManager.GetServerStateCallbackSuccessJson(stateData);
    }

    /// <summary>
    /// Shared failure path: hides the loading view, shows a generic dialog, and reports the detail
    /// text. It goes through the singleton instance because it and its callers are static.
    /// </summary>
    public static void GetServerStateFailued(gConstants.ErrorCodes errorType, string badErrorReport)
    {
        Debug.LogWarning("badErrorReport: " + badErrorReport);
        cLoadingView.Hide();
        cHudDialogs.ShowFBErrorDialog("Internal server error occurred while getting your state. Try again later.", "Error!");
        Singleton<cServerController>.Instance.SendBadData(errorType, badErrorReport);
    }

    private void GetServerStateCallbackFail(WWW request)
    {
        // A network failure on get_u hides the loading view and shows a dialog but sends no
        // report.
        cLoadingView.Hide();
        cHudDialogs.ShowFBErrorDialog("Unable to connect AlveZo!", "Error!");
    }

    /// <summary>
    /// The ins_u reply leads to one of three outcomes: a creation error with logout, a success that
    /// updates the XP variable, or an update failure that is only reported.
    /// </summary>
    private void SetServerStateCallbackSuccess(WWW request, int queryType)
    {
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            Debug.Log("ins_u:: error :" + error + " ,status: " + status);
            // Checked before the success case. A non-empty error with status S4 is a creation
            // failure, while an empty error with status S4 is neither that nor success and falls
            // to UserUpdationFailed.
            if (IsUserCreationError(error, status)) // New user create fail.
            {
                UserCreationFailed(error, status);
            }
            else if (error.Equals(String.Empty) && status.Equals("S1"))  // success case
            {
                Debug.Log("updation success.");
                cFBStateManager.UpdateServerXpVariable();
            }
            else // updtion failed
            {
                UserUpdationFailed(error, status);
            }
        }
        catch (Exception e)
        {
            // Only queryType 0 logs the user out; for other query types the dialog and the report
            // still appear.
            if (queryType == 0) // First user creation case, logout user and try again login.
            {
                cFBStateManager.LogoutUserOnError();
            }
            cHudDialogs.ShowFBErrorDialog("Internal server error occurred while saving your state.", "Error!");
            string badErrorReport = "Exception at parsing server response on SetState. Server response is : " + request.text + "\n exception::" + e.Message;
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetStateResponseParsing, badErrorReport);
        }
    }

    private bool IsUserCreationError(string error, string status)
    {
        // Requires both a non-empty error and a status of S3, S4, S5 or S6. A creation failure is
        // handled the same way whatever queryType was sent.
        return !error.Equals(String.Empty) && (status.Equals("S6") || status.Equals("S3") || status.Equals("S4") || status.Equals("S5"));
    }

    private static void UserCreationFailed(string error, string status)
    {
        // Logs the user out before showing the dialog, then reports with the create error code.
        cFBStateManager.LogoutUserOnError();
        cHudDialogs.ShowFBErrorDialog("Internal server error occurred while saving your state. Try again later.", "Error!");
        string badErrorReport = "Server error on user creation error : " + error + " =status: " + status;

        Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetStateCreate, badErrorReport);
    }

    private static void UserUpdationFailed(string error, string status)
    {
        // An update failure is only reported; the player sees no dialog and stays logged in.
        string badErrorReport = "Server error on user updation error : " + error + " =status: " + status;

        Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetStateUpdate, badErrorReport);
    }

    private void SetServerStateCallbackFail(WWW request, int queryType)
    {
        // A network failure on a save stays silent unless queryType is 0, in which case the user
        // is logged out and shown a dialog. Nothing is reported in either case.
        if (queryType == 0)
        {
            cFBStateManager.LogoutUserOnError();
            cHudDialogs.ShowFBErrorDialog("Internal server error occurred while saving your state. Try again later.", "Error!");
        }
    }

    private void SetIAPDataCallbackSuccess(WWW request)
    {
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            // Only status S2 is acted on; every other reply, including unknown codes, is ignored.
            if (status.Equals("S2")) // "S2" = Failed to save IAP data to server. 
            {
                string badErrorReport = "Server error on setting IAPData : " + error + " =status: " + status;
                SendIAPDataBadReport(badErrorReport);
            }
        }
        catch (Exception e)
        {
            // Parse failures are reported with the exception message but without the reply text.
            string badErrorReport = "Exception on parsing SetIAPData Exception::" + e.Message;
            SendIAPDataBadReport(badErrorReport);
        }
    }

    private static void SendIAPDataBadReport(string errorString)
    {
        Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetIAPData, errorString);
    }

    private void SetIAPDataCallbackFail(WWW request)
    {
        // Network failures for IAP data are only logged.
        Debug.Log(request.url);
        Debug.Log("SetIAPDataCallbackFail failed with erro:" + request.error);
    }

    // Returns dictionary of key-value pair from json string
    private static Dictionary<string, object> GetResponseDict(string serverResponse)
    {
        // The as cast turns any top-level value that is not a Dictionary<string, object> into null
        // instead of throwing; callers then throw on indexing and handle it in their catch.
        return JSON.Instance.Parse(serverResponse) as Dictionary<string, object>;
    }


    // Set device token

    public void SetDeviceTokenToServer(string deviceToken, string gameVerison ,string fbID, string platform, string oldDeviceToken)
    {
        // A call made while a registration is outstanding is dropped, not queued.
        if (isSetDeviceTokenInProgress)
        {

            return;
        }
        isSetDeviceTokenInProgress = true;
        WWWForm form = new WWWForm();
        form.AddField("device_token", deviceToken);
        form.AddField("fb_id", fbID);
        form.AddField("game_version", gameVerison);
        form.AddField("platform", platform);
        form.AddField("old_device_token", oldDeviceToken);
        form.AddField("app_id", "CP_Jungle");
        

        string url = gSimulation.gameServerAddress + "index.php/notificationsetting/save_device_token";
        Debug.Log("Set Device Token to URL :: " + url + " Form :: " + form.ToString());
        WWW request = new WWW(url, form);
        Debug.Log("WWW :: " + request.ToString());
        startTime = Time.time;
        // Shares the ten-second save-state limit.
        timeOutTime = TIME_OUT_SET_STATE;
        StartCoroutine(SetDeviceToken(request, deviceToken));
    }

    private IEnumerator SetDeviceToken(WWW www, string deviceToken)
    {
        currentRequest = www;
        yield return www;
        if (www == timedOutRequest)
        {
            // The flag is cleared on timeout so a later call can register again, but nothing is
            // reported.
            isSetDeviceTokenInProgress = false;
            yield break;
        }

        currentRequest = null;
        isSetDeviceTokenInProgress = false;
        if (www.error == null)
        {
            SetDeviceTokenCallbackSuccess(www, deviceToken);
        }
        else
        {
            SetDeviceTokenCallbackFail(www);
        }
    }

    private void SetDeviceTokenCallbackFail(WWW request)
    {
        // The report carries the WWW transport error, not a server reply.
        Debug.Log("Failed to register device token to server. Error " + request.error);
        string badErrorReport = "Failed to register device token to server. Response From server is :: " + request.error;
        SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badErrorReport);
    }

    private void SetDeviceTokenCallbackSuccess(WWW request, string deviceToken)
    {
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            Debug.Log("ins_u:: error :" + error + " ,status: " + status);
            // Any other reply, such as an empty error with a status other than S1, is reported
            // with only the error field.
            if (error.Equals(String.Empty) && status.Equals("S1"))  // success case
            {
                Debug.Log("updation success.");
                // Only a success stores the token as OldUserDeviceToken; failures leave the stored
                // value unchanged.
                cMasterPrefs.Instance.OldUserDeviceToken = deviceToken;
            }
            else // updtion failed
            {
                string badErrorReport = "Error in Response from server. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badErrorReport);
            }
        }
        catch (Exception e)
        {
            string badErrorReport = "request.text:: " + request.text + "\n exception::" + e.Message;

            SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badErrorReport);
        }
    }


    /*
     * IAP Verification. 
     */
    public void VerifyReceipt(MSIAPDetail iapDetail)
    {
        // Dropped, not queued, while a verification is outstanding.
        if (isIAPVerficationInProgress)
            return;
        isIAPVerficationInProgress = true;

        // An empty id first becomes "unknown". An id equal to gConstants.kValueNotInitialized is
        // then sent as an empty string, and that same value goes into the key digest.
        string userId = string.IsNullOrEmpty(cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId;
        string url = gSimulation.gameServerAddress + "index.php/iap/ins_iap";
        if (userId == null || userId == gConstants.kValueNotInitialized)
            userId = string.Empty;
        // Empty fields are replaced with a single space before hashing, so the digest and the form
        // carry identical values, and this same iapDetail is later handed to PurchaseVerifiedCE.
        if (string.IsNullOrEmpty(iapDetail.transID))
        {
            iapDetail.transID = " ";
        }
        if (string.IsNullOrEmpty(iapDetail.receipt))
        {
            iapDetail.receipt = " ";
        }
        if (string.IsNullOrEmpty(iapDetail.productID))
        {
            iapDetail.productID = " ";
        }

        // The digest order is constant, user id, product id, platform, receipt, then transaction
        // id.
        string key = cUtils.Md5Sum(gConstants.SECRET_KEY_JSON + userId + iapDetail.productID + gSimulation.platform.ToString() + iapDetail.receipt + iapDetail.transID);
        WWWForm form = new WWWForm();
        form.AddField("platform", gSimulation.platform.ToString());
        form.AddField("fb_id", userId);
        form.AddField("pid", iapDetail.productID);
        form.AddField("app_version", gSimulation.releaseVersion);
        form.AddField("receipt", iapDetail.receipt);
        form.AddField("tran_id", iapDetail.transID);
        form.AddField("key", key);
        form.AddField("app_id", "CP_Jungle");


        string iapURL = gSimulation.gameServerAddress + "index.php/iap/ins_iap";
        // Posts to ins_iap, the same endpoint as SetIAPData, but with receipt, transaction and
        // version fields added.
        WWW request = new WWW(iapURL, form);
        startTime = Time.time;
        timeOutTime = TIME_OUT_SET_STATE;
        StartCoroutine(VerifyIAPReceipt(request, iapDetail));
    }

    private IEnumerator VerifyIAPReceipt(WWW www, MSIAPDetail iapDetail)
    {
        currentRequest = www;
        yield return www;
        if (www == timedOutRequest)
        {
            // A reply that arrives after a timeout is discarded, and neither callback runs.
            yield break;
        }

        currentRequest = null;
        isIAPVerficationInProgress = false;
        if (www.error == null)
        {
            IAPVerifyCallbackSuccess(www, iapDetail);
        }
        else
        {
            IAPVerifyCallbackFail(www);
        }
    }

    private void IAPVerifyCallbackFail(WWW request)
    {
        // A network failure is only reported; PurchaseVerifiedCE is not called, so this class
        // gives the purchase no verdict.
        string badErrorReport = "Failed to Verify IAP From server. Error Response is :: " + request.error;
        SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
    }

    private void IAPVerifyCallbackSuccess(WWW request, MSIAPDetail iapDetail)
    {
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            // Success needs an empty error and status S1. E3 is reported without a verdict, while
            // E12, E13 and any other reply are reported and pass false. For example, an empty
            // error with status S2 reaches the last branch and is treated as unverified.
            if (error.Equals(String.Empty) && status.Equals("S1"))  // success case
            {
                MSShopManager.PurchaseVerifiedCE(iapDetail, true);
            }
            else if (error.Equals("E3"))  // ERROR in Parameters
            {
                string badErrorReport = "Error in Response from server. ERROR in Parameters. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else if (error.Equals("E12"))  // Not Valid Receipt
            {
                MSShopManager.PurchaseVerifiedCE(iapDetail, false);
                string badErrorReport = "Error in Response from server. Invalid Receipt. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else if (error.Equals("E13"))  // Duplicated Receipt
            {
                MSShopManager.PurchaseVerifiedCE(iapDetail, false);
                string badErrorReport = "Error in Response from server. Reciept is Duplicated. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else // Not valid
            {
                MSShopManager.PurchaseVerifiedCE(iapDetail, false);
                string badErrorReport = "Error in Response from server. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
        }
        catch (Exception e)
        {
            // A parse failure reports the raw reply and gives no verdict.
            string badErrorReport = "request.text:: " + request.text + "\n exception::" + e.Message;

            SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
        }
    }

    /*
     * IAP Submission
     */
    public void SubmitReceipt(MSIAPDetail iapDetail)
    {
        // Same drop-while-outstanding rule as VerifyReceipt, with its own flag, so a verification
        // and a submission can run side by side.
        if (isIAPSubmissionInProgress)
            return;
        isIAPSubmissionInProgress = true;

        string userId = string.IsNullOrEmpty(cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId;
        string url = gSimulation.gameServerAddress + "index.php/iap/ins_iap";
        if (userId == null || userId == gConstants.kValueNotInitialized)
            userId = string.Empty;
        
        // The digest covers only the constant, the platform and the receipt, matching a form that
        // sends no user or product id. Unlike in VerifyReceipt, an empty receipt is not replaced
        // with a space.
        string key = cUtils.Md5Sum(gConstants.SECRET_KEY_JSON + gSimulation.platform.ToString() + iapDetail.receipt);
        WWWForm form = new WWWForm();
        form.AddField("platform", gSimulation.platform.ToString());
        form.AddField("app_version", gSimulation.releaseVersion);
        form.AddField("receipt", iapDetail.receipt);
        form.AddField("key", key);
        form.AddField("app_id", "CP_Jungle");


        // Posts to credit_transaction rather than ins_iap.
        string iapURL = gSimulation.gameServerAddress + "index.php/iap/credit_transaction";
        WWW request = new WWW(iapURL, form);
        startTime = Time.time;
        timeOutTime = TIME_OUT_SET_STATE;
        StartCoroutine(SubmitIAPReceipt(request, iapDetail));
    }

    private IEnumerator SubmitIAPReceipt(WWW www, MSIAPDetail iapDetail)
    {
        currentRequest = www;
        yield return www;
        if (www == timedOutRequest)
        {
            // A reply that arrives after a timeout is discarded, and neither callback runs.
            yield break;
        }

        currentRequest = null;
        isIAPSubmissionInProgress = false;
        if (www.error == null)
        {
            IAPSubmissionCallbackSuccess(www, iapDetail);
        }
        else
        {
            IAPSubmissionCallbackFail(www);
        }
    }

    private void IAPSubmissionCallbackFail(WWW request)
    {
        // Reported with the same IAPExceptionError code and wording that verification failures
        // use.
        string badErrorReport = "Failed to Verify IAP From server. Error Response is :: " + request.error;
        SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
    }

    private void IAPSubmissionCallbackSuccess(WWW request, MSIAPDetail iapDetail)
    {
        try
        {
            Dictionary<string, object> responseObject = GetResponseDict(request.text);
            String error = responseObject["error"].ToString();
            String status = responseObject["status"].ToString();
            // A success needs no further action here. Every other reply, whether E3, E1, E2 or
            // anything else, is reported with IAPExceptionError and only the error field, and only
            // E3's message is worded differently.
            if (error.Equals(String.Empty) && status.Equals("S1"))  // success case
            {
            }
            else if (error.Equals("E3"))  // ERROR in Parameters
            {
                string badErrorReport = "Error in Response from server. ERROR in Parameters. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else if (error.Equals("E1"))
            {
                string badErrorReport = "Error in Response from server. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else if (error.Equals("E2"))
            {
                string badErrorReport = "Error in Response from server. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
            else // Not valid
            {
                string badErrorReport = "Error in Response from server. Error Message ::" + error;
                SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
            }
        }
        catch (Exception e)
        {
            // A parse failure reports the raw reply together with the exception message.
            string badErrorReport = "request.text:: " + request.text + "\n exception::" + e.Message;

            SendBadData(gConstants.ErrorCodes.IAPExceptionError, badErrorReport);
        }
    }
}
