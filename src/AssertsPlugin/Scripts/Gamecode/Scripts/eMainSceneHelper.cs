/*
 * Sets up the main scene in Awake. It takes shared coin materials from the inactive references,
 * initializes the table, HUD, spawner and dialog systems, restores saved spawns, and opens the
 * main menu. Update then drives slow once-a-second ticks plus the fence every frame, and
 * FixedUpdate drives the table, cannon and banker ticks.
 */
using UnityEngine;

public class eMainSceneHelper : MonoBehaviour {
	
	/// <summary>
	/// Being static, this flag stays false on later loads of the scene, so notifications and the
	/// welcome back dialog run only on the first load.
	/// </summary>
	private static bool mainSceneLoadedFirstTime = true;
	float lastTickStamp;
	bool initialized;
	
	void Awake()
	{
		pInactiveReferences inactiveRefs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		gSimulation.redCoinMaterial = inactiveRefs.mat_red_coin;
		gSimulation.regularCoinMaterial = inactiveRefs.mat_regular_coin;	
		
		cTable.Initialize(inactiveRefs.dozer);
		cTableCannon.Initialize();
		cTableShields.Initialize();
		cBlastOuts.Initialize();
		cUI.Initialize();		
		cHud.Initialize();
		cSpawner.Initialize();
		cHudDialogs.Initialize();
		cFireworks.Initialize();
		
		gSimulation.tableSpecialCoinCount = 0;
		
		cSpawner.LoadSavedSpawns();
		
		cUI.activeId = cUI.UI.mainMenu;			
		cHud.OnOpen();
		
		if(mainSceneLoadedFirstTime)
		{
			mainSceneLoadedFirstTime = false;
			
			cNotifications.ProcessNotifications();
			cData.showWelcomeBackDialog();
		}
				
		gSimulation.initComplete = true;		
		cAnalyticsInterface.PlayAreaStart();	
		cHud.EnableTapHere();
		if(!cHud.isPowerUpActive()){
			cHudDialogs.OpenQuedDlgIfAny();
		}
		initialized = true;
	
	}
		
	void Update(){
		if(!initialized){
			return;
		}
		// slow things down
		if(Time.time - lastTickStamp > 1f){
			lastTickStamp = Time.time;
			cBlastOuts.Tick();
			cTableShields.Tick();
		}
		
		// fence animation in every frame
			cTableFence.Tick();
		
	}
	
	void FixedUpdate()
	{
		
		if(!gSimulation.initComplete && !initialized){return;}
			
		cTable.Tick();
		cTableCannon.Update();
		cBanker.TickLimiter();
		
	}
	
	void OnDestroy()
	{		
		cLoadingView.Hide();
	}
}
