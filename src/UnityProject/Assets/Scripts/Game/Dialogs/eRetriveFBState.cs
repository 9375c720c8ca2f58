/*
 * Click handler: when there is no network it shows the internet-required dialog; otherwise it
 * starts the retrieve through cFBStateManager.
 */
using UnityEngine;

public class eRetriveFBState : MonoBehaviour
{

    public void OnClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            cHudDialogs.ShowInternetRequiredDlg();
            return;
        }
        cFBStateManager.Retrieve();
    }
    
}
