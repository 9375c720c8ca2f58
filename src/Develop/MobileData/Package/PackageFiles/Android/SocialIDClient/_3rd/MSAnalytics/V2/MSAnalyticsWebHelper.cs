/*
 * Sends GET requests from a Unity component without blocking the caller: each public method starts
 * a coroutine on this MonoBehaviour that creates a WWW request for the URL, waits for it across
 * frames, and logs when it fails. The report path also logs the URL before waiting, then branches
 * on request type and on isPending after a successful response.
 */
using System.Collections;
using UnityEngine;

public class MSAnalyticsWebHelper : MonoBehaviour
{
    /// <summary>
    /// Returns at once. The outcome is only logged by the coroutine and never reaches the caller.
    /// </summary>
    public void SendRequest( string url, RequestType type )
    {
        StartCoroutine( StartWWWRequest( url, type ) );
    }

    IEnumerator StartWWWRequest( string url, RequestType type )
    {
        WWW www = new WWW( url );
        yield return www;
        // An empty body counts as a failure even when error is empty, so a request that succeeds
        // with no content is logged as an error too.
        if (!string.IsNullOrEmpty( www.error ) || string.IsNullOrEmpty( www.text ))
        {
                DebugUtility.Debug.Log( "WWW Error:" + www.error + " " + type );
                if (type == RequestType.Login)
                {
                }
        }
    }

    public void SendReportValueRequest( string url, RequestType type, float amount, bool isPending )
    {
        StartCoroutine( StartWWWReportRequest( url, type, amount, isPending ) );
    }

    IEnumerator StartWWWReportRequest( string url, RequestType type, float amount, bool isPending )
    {
        WWW www = new WWW( url );
        DebugUtility.Debug.Log( url );
        yield return www;
        if (!string.IsNullOrEmpty( www.error ) || string.IsNullOrEmpty( www.text ))
        {
            DebugUtility.Debug.Log( "WWW Error:" + www.error );
            if (type == RequestType.ReportFreeValue)
            {
                
            }
            else if (type == RequestType.ReportInAppValue)
            {
                
            }
        }
        else
        {
            if (isPending)
            {
                if (type == RequestType.ReportFreeValue)
                {
 
                }
                else if (type == RequestType.ReportInAppValue)
                {
                    
                }
            }
        }
    }

    private float amount;
    public enum RequestType
    {
        UserID,
        Registration,
        Login,
        ReportFreeValue,
        ReportInAppValue
    }
}
