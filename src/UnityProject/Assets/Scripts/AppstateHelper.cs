/**********MONOBEHAVIOUR SCRIPT***************/

using UnityEngine;

/// <summary>
/// Connects Unity's lifecycle callbacks to the game's static systems: pause, resume and quit hooks,
/// a tick about once per second, per-physics-step work and back-button handling.
/// </summary>
public class AppstateHelper : MonoBehaviour
{

    /// <summary>
    /// Time.time of the last one-second tick. It starts at 0, so the first tick runs once Time.time
    /// passes 1.
    /// </summary>
    float lastTickStamp;

    public GameObject LoadingUI;
    public GameObject ui3DLight;
    public GameObject uiLabNotification;
    public GameObject purchaseDlgGroup;
    public GameObject purchaseTxtError;
    public GameObject purchaseTxtInternet;
    public GameObject purchaseTxtSettings;
    public GameObject purchaseTxtLoginGoogle;
    public GameObject shopDlgBlocker, freeShopDlgBlocker;
    public GameObject FreeShopAdsNotAvailableDlgGrp;

    public GameObject crashDialogue;
    public UILabel crashLabel;
    /// <summary>
    /// Public and static. While it is true, Update and FixedUpdate do no work.
    /// </summary>
    public static bool gameCrshed;

    static bool created = false;
    void Awake()
    {
        // Keeps this object alive across scene loads, so the lifecycle hooks go on firing.
        DontDestroyOnLoad(gameObject);

        // Sends every Unity log message to cCrashController.HandleLog from the moment this object
        // wakes.
        Application.RegisterLogCallback(cCrashController.HandleLog);
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            cAppManager.awakeCalled = false; //set false cos few phones call the on appplication pause mehtod many time as a buggy feature

            GamePaused();
        }
        else
        {
            // The resume work runs only while awakeCalled is false, and a pause always clears that
            // flag first.
            if (!cAppManager.awakeCalled)
                GameResumed();
        }

    }

    /// <summary>
    /// Does nothing until cAppManager.dataLoaded is true. Otherwise it ends analytics for the play
    /// area, creates notifications, tells cAppManager and then saves state to the server.
    /// </summary>
    public static void GamePaused()
    {
        if (!cAppManager.dataLoaded)
            return;

        cAnalyticsInterface.PlayAreaEnd();
        cNotifications.CreateNotifications();
        cAppManager.GamePaused();
        cFBStateManager.SaveStatOnServer();
    }

    /// <summary>
    /// Mirrors GamePaused with the same dataLoaded guard: it restarts play-area analytics,
    /// processes notifications and shows the welcome-back dialog.
    /// </summary>
    static void GameResumed()
    {
        if (!cAppManager.dataLoaded)
            return;

        cAnalyticsInterface.PlayAreaStart();
        cNotifications.ProcessNotifications();
        cData.showWelcomeBackDialog();
        
    }

    void Update()
    {

        if (!cAppManager.dataLoaded || gameCrshed)
            return;

        // The stamp is set to the current time rather than advanced by 1, so the gaps only need to
        // exceed a second. Example: last stamp 2.1, now 3.2, the gap is 1.1, so the tick runs and
        // the stamp becomes 3.2.
        if (Time.time - lastTickStamp > 1.0f)
        {
            lastTickStamp = Time.time;
            cCoinLab.Tick();
            cBanker.TickRegenCounter();
            cData.ResetPrizeCoinLimit();
            cLeaderboards.Tick();
        }

        // Unity reports the Android back button as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            HandleBackbutton();
        }

    }

    void FixedUpdate()
    {
        if (!cAppManager.dataLoaded ||gameCrshed)
            return;

        cFireworks.TickFireWorks();
        cSpawner.TickSpawns();
        
    }

    /// <summary>
    /// Checks run in priority order: an open menu closes first, nothing happens while the wheel
    /// spins, then the action depends on the active screen.
    /// </summary>
    void HandleBackbutton()
    {
        

        if(gSimulation.isMenuOpened){
            cMainMenu.CloseMenuDialog();
            return;
        }

        if (cWheel.spinOn)
            return;
        if (cUI.activeId == cUI.UI.mainMenu)
        {
            // When a dialog is busy, back closes the exit dialog or hides the offer dialog, or
            // else does nothing. It always returns, so the exit dialog is never stacked on another
            // dialog.
            if(cHudDialogs.dialogBusy){
                if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.exitGame){
                    cHudDialogs.CloseDialog();
                }else if(cHudDialogs.isOfferDialogBeingShown){
                    cHudDialogs.HideSpecialOfferDialog();
                }else{
                    
                }
                return;
            }
            cFBStateManager.SaveStatOnServer();
            cHudDialogs.ShowExitGameDialog();
        }
        else if (cUI.activeId == cUI.UI.quest)
        {
            cQuest.OnClose();
            cUI.SetUI(cUI.UI.mainMenu);
        }
        else if (cUI.activeId == cUI.UI.shop)
        {
            // A redirected free shop goes back to the main menu. Otherwise only the free shop
            // panel hides and the shop stays active.
            if (cShop.isFreeShopOpen)
            {
                if(cShop.isFreeShopRedirect){
                    cUI.SetUI(cUI.UI.mainMenu);
                }else
                {
                    cShop.HideFreeShopUI();
                }
            } else
            {
                cUI.SetUI(cUI.UI.mainMenu);
            }
        }
        else if (cUI.activeId == cUI.UI.questCard)
        {
            cQuestCard.CloseCardGoBackToQuest(true);
        }
        else if (cUI.activeId == cUI.UI.prizeCabinet || cUI.activeId == cUI.UI.coinLab || cUI.activeId == cUI.UI.grandWheel || cUI.activeId == cUI.UI.options)
        {
            cUI.SetUI(cUI.UI.mainMenu);
        }
        else if(cUI.activeId == cUI.UI.slotMachine && !cSlot.isSpinning)
        {
            cSlot.OnClose();
            cUI.SetUI(cUI.UI.mainMenu);
        }
        
    }

    /// <summary>
    /// Same dataLoaded guard and save order as GamePaused, but it calls GameQuit and sends no
    /// analytics call.
    /// </summary>
    public void OnApplicationQuit()
    {
        if (!cAppManager.dataLoaded)
        {
            return;
        }

        cNotifications.CreateNotifications();
        cAppManager.GameQuit();
        cFBStateManager.SaveStatOnServer();
    }
}
