using System.Collections.Generic;
using UnityEngine;

// The screens: the main menu (the table and its HUD) and each screen that opens over it, loaded as its own
// scene (additively, so the table stays) and closed by destroying that scene's root.
public static class cUI
{
	public enum UI
	{
		mainMenu,
		shop,
		potion,
		outOfCoins,
		coinLab,
		prizeCabinet,
		quest,
		questCard,
		slotMachine,
		grandWheel,
		options,
		playerEditor,
		spawner,
	}

	public static UI activeId = UI.mainMenu;
	public static UI sender = UI.mainMenu;             // the screen that opened the current one (analytics)
	public static UI redirectOnCloseUI = UI.mainMenu;   // where the shop returns to
	public static bool openingUI;
	public static pUICommonReferences refs;

	public static void Initialize()
	{
		refs = GameObject.Find( "UICommonReferences" ).GetComponent<pUICommonReferences>();
		activeId = UI.mainMenu;
		openingUI = false;
	}

	/// <summary>The scene that holds a screen's UI (the quest card opens inside the quest scene).</summary>
	public static Scenes SceneFor( UI id )
	{
		switch ( id )
		{
			// These three share the shop scene, and closing any of them calls cShop.OnClose.
			case UI.shop: case UI.potion: case UI.outOfCoins: return Scenes.SceneShop;
			case UI.coinLab: return Scenes.SceneCoinLab;
			case UI.prizeCabinet: return Scenes.ScenePrizeCabinet;
			case UI.quest: case UI.questCard: return Scenes.SceneQuest;
			case UI.slotMachine: return Scenes.SceneSlotMachine;
			case UI.grandWheel: return Scenes.SceneGrandWheel;
			case UI.options: return Scenes.SceneOptions;
			case UI.playerEditor: return Scenes.ScenePlayerEditor;
			case UI.spawner: return Scenes.SceneSpawner;
			// The main menu and any unlisted value map to the table scene, which CloseScreen never
			// destroys.
			default: return Scenes.SceneJungle;
		}
	}

	public static void SetUI( UI id )
	{
		// The quest card opens inside the quest scene, so that scene stays. Because activeId
		// becomes questCard, the next SetUI destroys the quest scene.
		if ( id != UI.questCard ) CloseScreen( activeId );
		activeId = id;
		bool mainMenu = id == UI.mainMenu;
		if ( refs != null ) NGUITools.SetActive( refs.uiMainHud, mainMenu );
		if ( mainMenu )
		{
			cHud.OnOpen();
			cAudio.UpdateMusic();
			return;
		}
		if ( gSimulation.isMenuOpened ) cMainMenu.CloseMenuDialog();
		// The quest scene is already loaded, so nothing is loaded for the card.
		if ( id == UI.questCard ) return;
		openingUI = true;
		cLoadingView.Show();
		Application.LoadLevelAdditive( SceneFor( id ).ToString() );
	}

	private static void CloseScreen( UI id )
	{
		if ( id == UI.shop || id == UI.potion || id == UI.outOfCoins ) cShop.OnClose();
		else if ( id == UI.coinLab ) cCoinLab.OnClose();
		if ( SceneFor( id ) == Scenes.SceneJungle ) return;
		// Each screen scene's root object must carry the name of its Scenes value.
		GameObject root = GameObject.Find( SceneFor( id ).ToString() );
		if ( root != null ) Object.Destroy( root );
	}

	/// <summary>Hides each object of the list (the HUD's parts that start hidden).</summary>
	public static void DeactivateList( List<GameObject> list )
	{
		if ( list == null ) return;
		foreach ( GameObject go in list ) NGUITools.SetActive( go, false );
	}

	/// <summary>Loads the table scene anew (after the player's state changed under it).</summary>
	public static void ForceLoadMainScene()
	{
		CloseScreen( activeId );
		activeId = UI.mainMenu;
		// The table lists are emptied before the reload, so the reloaded scene starts with empty
		// lists.
		gSimulation.initComplete = false;
		gSimulation.tableItems_Ocean.Clear();
		gSimulation.tableItems_Jungle.Clear();
		cLoadingView.Show();
		Application.LoadLevel( Scenes.SceneJungle.ToString() );
	}
}
