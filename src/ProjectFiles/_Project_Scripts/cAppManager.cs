/*
 * Runs the app's launch and lifecycle steps. GameLaunched loads economy data, converts old
 * preferences once, marks data as loaded, seeds the simulation limiter state, initialises the
 * subsystems and finally loads the jungle scene. GamePaused and GameQuit both copy table items
 * into the preference data, but only a pause also writes it to disk.
 */
using UnityEngine;

public static class cAppManager 
{
	public const string kTutorialComplete = "kTutorialComplete";
	public static bool dataLoaded = false;
	public static bool awakeCalled = true;
	
	public static void GameLaunched( TextAsset economyData )
	{
		cSettingsLoader.LoadEconomy( economyData );
		
		// convert prefs when first time starting up after update
		if ( !cMasterPrefs.Instance.HaveOldPrefsConvertedToMaster() ) {
			// Old prefs are read from disk before conversion, and the converted result is written
			// to disk at once.
			cPlayerPrefs.LoadOldPrefsFromDisk();
			cMasterPrefs.Instance.ConvertOldPrefsToToMaster();
			cMasterPrefs.Instance.WriteToDisk();
		}
		
		dataLoaded = true;
		
		// The regen timer starts from the current time, and the limiters start full at
		// cBanker.MaxLimiters.
		gSimulation.regenTimerLastUpdateStamp = Time.time;
		gSimulation.limiterCount = cBanker.MaxLimiters;
		gSimulation.limiterMode = 1;
		
		cLoadingView.Init();
		cAudio.Initialize();
		cShop.Initialize();
		cOptions.Initialize();
		cNotifications.ProcessNotifications();
		cLabNotification.Initialize();
		cPool.Initialize();
		cLeaderboards.Initialize();
		cFBStateManager.Initialize();
		
		// continuity to cHUD.. do it here
		cAudio.UpdateMusic();
		
		LoadGameScene();
	}
	
	
	public static void GamePaused()
	{
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		cMasterPrefs.Instance.WriteToDisk();
	}
	
	
	public static void GameQuit()
	{
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
	}
	
	
	private static void LoadGameScene()
	{
		// The scene name is the enum member's name, as given by ToString.
		Application.LoadLevel( Scenes.SceneJungle.ToString() );
	}
}
