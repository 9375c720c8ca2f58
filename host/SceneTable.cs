// The scene table: one entry per scene the game loads, each with only the root objects that the game's code
// finds by name or that start it, with their components (named by type) and, for physics, their boxes.
// The fields that the game reads and no entry sets are filled by the engine stand-in, as a scene file would.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneTable
{
	static readonly Assembly game = Assembly.Load("CoinParty");

	// the play area, in table units: the floor ends at z = 5.5, where the collector catches what falls
	public const int DropZoneLayer = 10;

	public static void Register()
	{
		Engine.RegisterScene("Loading", () =>
		{
			GameObject permanent = Root("permanentUI", "AppstateHelper", "eEconomyUpdate");
			Child(permanent, "AudioReferences", "pAudioReferences");
			Root("FBStateManager", "cFBStateManager");
			Root("GameServices", "cGameServiceGoogle", "cGameServiceAmazon", "cGameServiceIOS");
			Root("LoadingSceneHelper", "eLoadingSceneHelper");
		});
		Engine.RegisterScene("SceneJungle", BuildTable);
		Screen("SceneShop", "eShopSceneHelper", "UIShopReferences", "pUIShopReferences");
		Screen("SceneCoinLab", "eCoinLabSceneLoaded", "UICoinLabReferences", "pUICoinLabReferences");
		Screen("ScenePrizeCabinet", "ePCSceneHelper", "UIPrizeCabinetReferences", "pUIPrizeCabinetReferences");
		Screen("SceneQuest", "eQuestSceneLoad", "quest_references", "pQuestReferences", "quest_dialogs_references", "pQuestDialogReferences");
		Engine.RegisterScene("SceneSlotMachine", () =>
		{
			GameObject slots = Child(Root("SceneSlotMachine", "eSlotSceneHelper"), "UISlotReferences", "pSlotMachineReferences");
			GameObject[] reels = new GameObject[3];
			for (int i = 0; i < reels.Length; i++)
			{
				reels[i] = Child(slots, "reel" + (i + 1), "eRotateReel");
				reels[i].tag = "reel" + (i + 1);   // eRotateReel reads its reel number off its tag
			}
			SetField(slots, "pSlotMachineReferences", "reels", reels);
		});
		Screen("SceneOptions", "eOptionSceneHelper", "UIOptionReferences", "pUIOptionReferences");
		Screen("ScenePlayerEditor", "eEditorSceneLoaded", "UIPlayerEditorReferences", "pUIPlayerEditorReferences");
		Screen("SceneSpawner", "eSpawnerSceneLoad");
		Screen("SceneGrandWheel", null, "wheelTokenCount", "UILabel");
	}

	static void Screen(string scene, string helper, params string[] children)
	{
		Engine.RegisterScene(scene, () =>
		{
			GameObject root = helper == null ? Root(scene) : Root(scene, helper);
			for (int i = 0; i < children.Length; i += 2) Child(root, children[i], children[i + 1]);
		});
	}

	static void BuildTable()
	{
		Root("MainGameCamera", "Camera");
		Root("UIMainHudReferences", "pUIMainHudReferences");
		GameObject common = Root("UICommonReferences", "pUICommonReferences");
		SetField(common, "pUICommonReferences", "uiMainHud", GameObject.Find("UIMainHudReferences"));
		Root("UIHudDialogReferences", "pUIHudDialogReferences");
		Root("UIBlastOutReferences", "pBlastOutReferences");
		Root("FireworksReferences", "pFireworksReferences");
		Root("PigmeUmbrella", "PigmeUmbrella");

		// the play area: the floor, the dozer, the drop zone above the front of the table, the collector
		Box(Root("TableFloor"), new Vector3(-2.8f, -1.2f, 1f), new Vector3(8f, 1f, 9f), false);
		GameObject dozer = Root("Dozer", "Rigidbody");
		dozer.rigidbody.isKinematic = true;
		Box(dozer, new Vector3(-2.8f, -0.45f, gSimulation.dozerMinPos), new Vector3(6f, 0.5f, 3.5f), false).center = new Vector3(0f, 0f, -3.25f);
		GameObject dropZone = Root("DropZone");
		dropZone.tag = "dropZone";
		dropZone.layer = DropZoneLayer;
		Box(dropZone, new Vector3(-2.8f, -0.5f, -2.2f), new Vector3(7f, 1f, 2.6f), true);
		Box(Root("Collector", "eObjectCollected"), new Vector3(-2.8f, -2.5f, 7f), new Vector3(8f, 2f, 3f), true);

		GameObject inactive = Root("InactiveReferences", "pInactiveReferences");
		Component refs = inactive.GetComponent("pInactiveReferences");
		Set(refs, "dozer", dozer);
		Set(refs, "coinSmall", Coin("Basic", "smallCoin", "eCoinLand", "pCoinState"));
		Set(refs, "coinTypeBurnt", Coin("Burnt", "burntCoin"));
		Set(refs, "coin25", Coin("coins_25", "coin25"));
		Set(refs, "potion", Coin("potion", "potion"));
		Set(refs, "spinToken", Coin("SpinToken", "spinToken"));
		Set(refs, "coinTypeBonus", Coin("Bonus", "bonusCoin"));
		Set(refs, "coinTypeXP", Coin("XP", "xpCoin"));
		Set(refs, "coinTypeMagnet", Coin("Magnet", "magnetCoin"));
		Set(refs, "coinTypeKarma", Coin("Karma", "karmaCoin"));
		Set(refs, "coinTypeBlitz", Coin("Blitz", "blitzCoin"));
		Set(refs, "coinTypeComet", Coin("Comet", "cometCoin"));
		Set(refs, "coinTypeSidePortal", Coin("Portal", "portalCoin"));
		Set(refs, "coinTypePrize", Coin("Prize", "prizeCoin"));
		Set(refs, "coinTypePremium", Coin("Premium", "premiumCoin"));
		Set(refs, "coinTypeJoker", Coin("Jester", "jokerCoin"));
		Set(refs, "eventPrefab", Coin("Mexican", "EventPrefab", "pOriginalPrizeState"));
		string[] fields = { "prizeOne", "prizeTwo", "prizeThree", "prizeFour", "prizeFive", "prizeSix", "prizeSeven", "prizeEight", "prizeNine", "prizeTen" };
		string[] names = { "candy", "puppy", "boomBox", "chocolates", "penguin", "clock", "panda", "car", "monkey", "jester" };
		for (int i = 0; i < fields.Length; i++)
		{
			GameObject[] colours = new GameObject[3];
			for (int c = 0; c < 3; c++)
			{
				colours[c] = Coin((i + 1) + "_" + names[i] + "_" + "abc"[c], "prize", "pOriginalPrizeState");
				SetField(colours[c], "pOriginalPrizeState", "id", i + 1);
				SetField(colours[c], "pOriginalPrizeState", "color", c);
			}
			Set(refs, fields[i], colours);
		}
		Root("Input", "cInput");
		Root("MainSceneHelper", "eMainSceneHelper");
	}

	/// <summary>A prefab of something that lies on the table: a small box with a body, tagged for the collector.</summary>
	static GameObject Coin(string name, string tag, params string[] components)
	{
		GameObject prefab = Engine.MakeAsset(name);
		prefab.tag = tag;
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.12f, 0.6f);
		foreach (string component in components) prefab.AddComponent(GameType(component));
		return prefab;
	}

	static BoxCollider Box(GameObject go, Vector3 position, Vector3 size, bool trigger)
	{
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }
	static void SetField(GameObject go, string type, string field, object value) { Set(go.GetComponent(type), field, value); }

	/// <summary>The game's type of that name (or the engine's, or NGUI's).</summary>
	public static Type GameType(string name)
	{
		return game.GetType(name) ?? typeof(Engine).Assembly.GetType("UnityEngine." + name) ?? typeof(UILabel).Assembly.GetType(name);
	}

	/// <summary>A root object carrying the named components.</summary>
	public static GameObject Root(string name, params string[] components)
	{
		GameObject go = new GameObject(name);
		foreach (string component in components) go.AddComponent(GameType(component));
		return go;
	}

	static GameObject Child(GameObject parent, string name, params string[] components)
	{
		GameObject go = Root(name, components);
		go.transform.parent = parent.transform;
		return go;
	}
}
