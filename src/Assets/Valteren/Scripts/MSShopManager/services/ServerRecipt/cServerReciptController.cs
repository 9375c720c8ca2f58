/*
 * Sends in-app purchase receipts to a receipt server in two separate flows, verification and
 * submission. Each flow posts an MD5-keyed form through a Unity WWW request and waits on it in a
 * coroutine. VerifyReceipt and SubmitReceipt each refuse to start while their own flow is in
 * progress; otherwise they record a start time and launch the coroutine, which stores the request
 * in a field. Update polls each field every frame and, on timeout, nulls it so the coroutine drops
 * the late response. Finished responses are parsed as JSON, and outcomes go to
 * MSShopManager.PurchaseVerifiedCE and cServerController.SendBadData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cServerReciptController : Singleton<cServerReciptController>
{
	
	/// <summary>
	/// Update compares this against differences of Time.time, which counts seconds, so a request is
	/// abandoned once 10000 seconds have passed since it started.
	/// </summary>
	private const float TIME_OUT_VERIFY_RECIPT = 10000.0f ;
	
	/// <summary>
	/// Holds the verification request only while its coroutine waits; Update sets it to null on
	/// timeout, which tells the coroutine to ignore the response.
	/// </summary>
	private WWW currentVarificationRequest;
	private WWW currentSubmitRequest;
	private float startTimeVarification = 0.0f; 
	private float startTimeSubmission = 0.0f; 
	/// <summary>
	/// Shared by both flows; each start sets it to the same constant, so the two timeouts are
	/// equal.
	/// </summary>
	private float timeOutTime = 0.0f; 
	
	/// <summary>
	/// Blocks a second concurrent verification; the coroutine clears it on completion, and Update
	/// clears it on timeout or whenever no request is held.
	/// </summary>
	private bool isIAPVerficationInProgress = false ;
	private bool isIAPSubmissionInProgress = false ;
	
	public cServerReciptController ()
	{
	}
	
	#region INIT/UPDATE
	/// <summary>
	/// Delegates entirely to MSShopManager.PerformQueueValidationFromServer; nothing in this class
	/// is set up here.
	/// </summary>
	public void Initialize ()
	{
		MSShopManager.PerformQueueValidationFromServer () ;
	}
	
	/// <summary>
	/// Runs every frame. A held, unfinished request older than timeOutTime is dropped. With no
	/// request held, the flag is cleared and, for verification, the loading view is hidden, which
	/// repeats every frame while idle.
	/// </summary>
	void Update ()
	{
		if (null != currentVarificationRequest) 
		{
			if (!currentVarificationRequest.isDone) 
			{
				if ((Time.time - startTimeVarification) > timeOutTime) 
				{
					// Nulling the field, not aborting the WWW, is what makes the coroutine exit
					// without callbacks when the download later completes.
					currentVarificationRequest = null;
					isIAPVerficationInProgress = false ;
					cLoadingView.Hide () ;
					Debug.LogError ("Time Out: currentVarificationRequest.");
				}
			}
		}
		else {
			cLoadingView.Hide ();
			isIAPVerficationInProgress = false;
		}
		
		if (null != currentSubmitRequest) 
		{
			if (!currentSubmitRequest.isDone) 
			{
				if ((Time.time - startTimeSubmission) > timeOutTime) 
				{
					currentSubmitRequest = null;
					isIAPSubmissionInProgress = false ;
					Debug.LogError ("Time Out: currentSubmitRequest.");
				}
			}
		}
		else {
			isIAPSubmissionInProgress = false;
		}
	}
	#endregion
	
	#region VERIFY RECIPT
	
	public void VerifyReceipt (MSIAPDetail iapDetail)
	{
		if (!isIAPVerficationInProgress) {
			cLoadingView.Show () ;
			Debug.Log ("Verifying Receipt ............");
		
			isIAPVerficationInProgress = true ;
			
			// An empty or null user id becomes "unknown" and then the empty string, so the form
			// and key carry an empty id; a stored id of literally "unknown" is emptied too.
			string userId = string.IsNullOrEmpty (cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId ;
			
			if(null==userId || userId == "unknown"){
				userId = string.Empty;
			}
			
			// Empty fields are replaced by a single space on the caller's iapDetail object itself,
			// so the key and the form below see the same values, and later users of this object
			// see the space.
			if(string.IsNullOrEmpty (iapDetail.transID)){
				iapDetail.transID = " ";
			}
			if(string.IsNullOrEmpty (iapDetail.receipt)){
				iapDetail.receipt = " ";
			}
			if(string.IsNullOrEmpty (iapDetail.productID)){
				iapDetail.productID = " ";
			}
			
			
			// The MD5 digest covers a fixed prefix, the user id, product id, platform, receipt,
			// transaction id and the app id, in this order; changing any part or its order changes
			// the key the form carries.
			string key = cUtils.Md5Sum("VOUCHER_GEN_CERTIFICATE_PLACEHOLDER" + userId+iapDetail.productID+gSimulation.platform+iapDetail.receipt+iapDetail.transID+"CP_Jungle") ;
			
			WWWForm form = new WWWForm ();
			form.AddField ("platform", gSimulation.platform.ToString ());
			form.AddField ("fb_id", userId);
			
			form.AddField ("pid", iapDetail.productID);
			
			form.AddField ("app_version", gSimulation.releaseVersion);
			
			form.AddField ("receipt", iapDetail.receipt);
			form.AddField ("tran_id", iapDetail.transID);
			form.AddField ("app_id", "CP_Jungle");
			form.AddField ("key", key);
			
			string url = "http://iap.receipts.example/cp_v3/cp_gs/index.php/iap/ins_iap";
			WWW request = new WWW (url, form);
			
			// Start time and timeout are set before the coroutine starts, so Update measures from
			// the moment the request was created.
			startTimeVarification = Time.time;
			timeOutTime = TIME_OUT_VERIFY_RECIPT;
			
			// StartCoroutine runs VerifyIAPReceipt up to its first yield at once, so
			// currentVarificationRequest is set before Update next runs; otherwise Update would
			// see null, clear the in-progress flag and hide the loading view.
			StartCoroutine (VerifyIAPReceipt(request, iapDetail)) ;
		}
	}
	
	IEnumerator VerifyIAPReceipt (WWW www, MSIAPDetail iapDetail)
	{
		currentVarificationRequest = www;
		// Yielding a WWW suspends the coroutine until the download finishes, whether it succeeds
		// or fails.
		yield return www; //IMPORTANT
			
		// Null here means Update timed this request out, so nothing is reported.
		if (null == currentVarificationRequest) 
		{
			yield break;
		}
		
		currentVarificationRequest = null ;
		isIAPVerficationInProgress = false ;
		cLoadingView.Hide () ;
		
		// Only a transport error goes to the fail callback; server-level errors come back in the
		// JSON body and are handled by the success callback.
		if(www.error == null) {
			IAPVerifyCallbackSuccess (www, iapDetail) ;
		}else {
			IAPVerifyCallbackFail (www) ; 
		}
	}

	void IAPVerifyCallbackFail (WWW request)
	{
		string sExceptionMessage = "Failed to Verify IAP From server. Error Response is :: " + request.error;
		cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
	}
	
	/// <summary>
	/// Accepts only an empty error with status S1. E3 is reported without calling
	/// PurchaseVerifiedCE, so the purchase is neither accepted nor rejected here. E12, E13 and any
	/// other code reject the purchase and report it. A body that is not a JSON object, lacks error
	/// or status, or holds null for either throws into the catch, which reports the raw text
	/// without rejecting.
	/// </summary>
	void IAPVerifyCallbackSuccess (WWW request, MSIAPDetail iapDetail)
	{
		
		try {
			Dictionary<string,object> oResData = GetResponseDict (request.text);
			string error = oResData ["error"].ToString ();
			string status = oResData ["status"].ToString ();
			
			if (error.Equals (string.Empty) && status.Equals ("S1")) 
			{
				MSShopManager.PurchaseVerifiedCE (iapDetail, true) ;
				
			}else if (error.Equals ("E3")) {
				
				string sExceptionMessage = "Error in Response from server. ERROR in Parameters. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else if (error.Equals ("E12")) {
				
				MSShopManager.PurchaseVerifiedCE (iapDetail, false) ; //rejected
				string sExceptionMessage = "Error in Response from server. Invalid Receipt. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else if (error.Equals ("E13")) {
				
				MSShopManager.PurchaseVerifiedCE (iapDetail, false) ; //rejected
				string sExceptionMessage = "Error in Response from server. Reciept is Duplicated. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else{
				
				MSShopManager.PurchaseVerifiedCE (iapDetail, false) ; //rejected
				
				string sExceptionMessage = "Error in Response from server. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
			}
			
		}catch (Exception e) {
			Debug.Log ("exception in IAPVerifyCallbackSuccess: " + e.Message) ;
			string sExceptionMessage = "request.text:: " + request.text + "\n exception::" + e.Message;
			cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
		}
	}
	#endregion
	
	#region SUBMIT RECIPT
	/// <summary>
	/// Same pattern as VerifyReceipt, with its own in-progress flag and request field, but no
	/// loading view is shown.
	/// </summary>
	public void SubmitReceipt (MSIAPDetail iapDetail)
	{
		if (!isIAPSubmissionInProgress) {
			isIAPSubmissionInProgress = true ;
			
			string userId = string.IsNullOrEmpty (cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId ;
			
			if(null==userId || userId == "unknown"){
				userId = string.Empty;
			}
			
			
			// This key covers only the prefix, platform, receipt and app id, in this order;
			// app_version is sent but not part of the digest.
			string key = cUtils.Md5Sum ("VOUCHER_GEN_CERTIFICATE_PLACEHOLDER" + gSimulation.platform + iapDetail.receipt + "CP_Jungle") ;
			
			WWWForm form = new WWWForm ();
			form.AddField ("platform", gSimulation.platform.ToString ());
			form.AddField ("app_version", gSimulation.releaseVersion);
			form.AddField ("receipt", iapDetail.receipt);
			form.AddField ("app_id", "CP_Jungle");
			form.AddField ("key", key);
			
			string url = "http://iap.receipts.example/cp_v3/cp_gs/index.php/iap/credit_transaction";
			
			
			WWW request = new WWW (url, form);
			
			startTimeSubmission = Time.time;
			timeOutTime = TIME_OUT_VERIFY_RECIPT;
			
			StartCoroutine (SubmitIAPReceipt(request, iapDetail)) ;
		}
	}
	
	IEnumerator SubmitIAPReceipt (WWW www, MSIAPDetail iapDetail)
	{
		currentSubmitRequest = www;
		// Same timeout handshake as VerifyIAPReceipt: Update nulls currentSubmitRequest on
		// timeout, and the check below then drops the response.
		yield return www; //IMPORTANT
			
		if (null == currentSubmitRequest) 
		{
			yield break;
		}
		
		currentSubmitRequest = null ;
		isIAPSubmissionInProgress = false ;
		
		if(www.error == null) {
			IAPSubmissionCallbackSuccess (www, iapDetail) ;
		}else {
			IAPSubmissionCallbackFail (www);
		}
	}
	
	void IAPSubmissionCallbackFail (WWW request)
	{
		string sExceptionMessage = "Failed to Verify IAP From server. Error Response is :: " + request.error;
		cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
	}
	
	/// <summary>
	/// S1 with an empty error needs no further action. Only E2 rejects the purchase through
	/// PurchaseVerifiedCE; E3, E1 and other codes are only reported, and parse failures are
	/// reported with the raw body.
	/// </summary>
	void IAPSubmissionCallbackSuccess (WWW request, MSIAPDetail iapDetail)
	{
		try {
			Dictionary<string,object> oResData = GetResponseDict (request.text);
			string error = oResData ["error"].ToString ();
			string status = oResData ["status"].ToString ();
			
			Debug.Log ("IAPSubmissionCallbackSuccess:" + request.text) ;
			
			if (error.Equals (string.Empty) && status.Equals ("S1")) 
			{
				
			}else if (error.Equals ("E3")) {
				
				string sExceptionMessage = "Error in Response from server. ERROR in Parameters. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else if (error.Equals ("E1")) {
				
				string sExceptionMessage = "Error in Response from server. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else if (error.Equals ("E2")) {
				
				MSShopManager.PurchaseVerifiedCE (iapDetail, false) ; //rejected
				string sExceptionMessage = "Error in Response from server. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
				
			}else{
				
				string sExceptionMessage = "Error in Response from server. Error Message ::" + error;
				cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
			}
			
		}catch (Exception e) {
			string sExceptionMessage = "request.text:: " + request.text + "\n exception::" + e.Message;
			cServerController.Instance.SendBadData (gConstants.ErrorCodes.IAPExceptionError, sExceptionMessage ) ;
		}	
	}
	#endregion
	
	#region COMMON METHODS
	/// <summary>
	/// Returns null when the parsed JSON is not an object, because of the as cast; callers then
	/// fail on indexing inside their try blocks.
	/// </summary>
	private static Dictionary<string, object> GetResponseDict (string serverResponse)
	{
		return fastJSON.JSON.Instance.Parse (serverResponse) as Dictionary<string, object>;
	}
	#endregion
}
