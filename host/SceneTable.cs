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
			GameObject permanent = Root("permanentUI", "AppstateHelper");
			Child(permanent, "AudioReferences", "pAudioReferences");
			Component helper = permanent.GetComponent("AppstateHelper");
			Closed(helper, "purchaseDlgGroup", "purchaseTxtError", "purchaseTxtInternet", "purchaseTxtSettings", "purchaseTxtLoginGoogle");
			Text(helper, "purchaseTxtError", "The purchase failed.");
			Text(helper, "purchaseTxtInternet", "No internet connection.");
			Text(helper, "purchaseTxtSettings", "Purchases are off in the settings.");
			Text(helper, "purchaseTxtLoginGoogle", "Sign in to Google Play to buy.");
			Closed(helper, "LoadingUI");
			Closed(helper, "uiLabNotification");
			Closed(helper, "shopDlgBlocker");
			Closed(helper, "freeShopDlgBlocker");
			Closed(helper, "FreeShopAdsNotAvailableDlgGrp");
			Closed(helper, "crashDialogue", "crashLabel");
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
		GameObject cam = Root("MainGameCamera", "Camera", "AnimateFOV");
		Root("UIMainHudReferences", "pUIMainHudReferences");
		GameObject common = Root("UICommonReferences", "pUICommonReferences");
		SetField(common, "pUICommonReferences", "uiMainHud", GameObject.Find("UIMainHudReferences"));
		Component dialogs = Root("UIHudDialogReferences", "pUIHudDialogReferences").GetComponent("pUIHudDialogReferences");
		Closed(dialogs, "dialogBlocker");
		Closed(dialogs, "dlgLevelUpGroup", "lblLevel", "offlineRegen", "regenMax", "reward1Potion", "reward1Coin", "reward1Token", "reward1Chip",
			"reward2Potion", "reward2Coin", "reward2Token", "reward2Chip");
		Closed(dialogs, "welcomeDialogGroup", "earnedCoins", "level", "currentCoins", "xpToNextLevel", "regenLimit", "bucksWelcomeBack",
			"goldbarsWelcomeBack", "spin_reward", "spin_no_reward", "spinCountLbl");
		Closed(dialogs, "instantKarmaDialogGroup", "tornadoLockBtn", "tornadoUnLockBtn", "instantKarmaCount", "instantKarmaCannonBtn",
			"instantKarmaShieldBtn", "instantCoinQuakeBtn", "instantTornadoBtn", "instantKarmaDozerBtn", "instantKarmaBuyBtn", "instantKarmaDlgCount");
		InstantKarmaButtons(dialogs);
		Closed(dialogs, "menuDlgGroup", "MenuRefs", "retrieveBtn");
		Closed((Component)dialogs.GetType().GetField("MenuRefs").GetValue(dialogs), "profileGroup");
		Closed(dialogs, "fbRetriveDlgGroup", "fbRetriveLevel");
		Closed(dialogs, "fbLoadinglgGroup", "fbError", "fbErrorTitle", "fbDlgOKBtn", "fbDlgLoadingAnim");
		foreach (string group in new[] { "dlgZombieGroup", "dlgNeedCoinsGroup", "instantKarmaDlgBlocker", "instantKarmaPowerLockedDialogGroup",
			"exitGameDlgGroup", "needPotionDlgGroup", "leaderboardDlgGroup", "internetAvailableDlgGroup", "freeShopDlgBlocker",
			"hallOfFameLoginDlgGroup", "needKarmaPotionDlgBlocker", "EventRewardDlg", "specialOfferDlgGroup", "bumperOfferDlgGroup",
			"changeUpcomingPrizeDlg" })
			Closed(dialogs, group);
		UpcomingPrizeDialog(dialogs);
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
		Set(refs, "cam", cam);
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
				Child(colours[c], "model", "MeshRenderer");   // cSpawner.AddPrize reads its first child's renderer
			}
			Set(refs, fields[i], colours);
		}
		Powers(refs);
		Root("Input", "cInput");
		Root("MainSceneHelper", "eMainSceneHelper");
	}

	/// <summary>The table's powers, as the table scene holds them: the quake plate, the portal's collect zone, the
	/// tornado and spirit prefabs with their whirl, the falling comet, the gift box, the monkey drum and the tree door.</summary>
	static void Powers(Component refs)
	{
		GameObject plate = Root("QuakePlate", "Rigidbody");
		plate.rigidbody.isKinematic = true;
		Box(plate, new Vector3(-2.8f, -1.2f, 1f), new Vector3(8f, 1f, 9f), false).enabled = false;
		Set(refs, "quakePlate", plate);
		// under the table's sides: what falls off them while the portal is open
		GameObject portal = Root("PortalCollectZone", "ePortalCoinCollected");
		Box(portal, new Vector3(-2.8f, -1.5f, 0.75f), new Vector3(10f, 1f, 8.5f), true);
		portal.SetActive(false);
		Set(refs, "portalCollectZone", portal);
		Set(refs, "tornado", Whirl("Tornado", "eTornado"));
		for (int i = 1; i <= 3; i++) Set(refs, "spirtLevel" + i, Whirl("SpiritLevel" + i, "eSpirtCall"));
		Set(refs, "cometFall", Coin("CometFall", "burntCoin", "eCometLand"));
		GameObject box = Coin("PrizeBox", "Untagged", "eGiftBoxAnimation", "Animation", "TweenScale");
		box.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		TweenScale shrink = box.GetComponent<TweenScale>();
		shrink.enabled = false;
		shrink.to = Vector3.zero;
		shrink.duration = 0.5f;
		shrink.eventReceiver = box;
		shrink.callWhenFinished = "TweenFinish";
		Child(box, "box", "MeshCollider");
		Set(refs, "PrizeBox", box);
		// behind the table, turned so that its local -y is the table's z, as MonkeyDrum moves it
		GameObject drum = Root("MonkeyDrum", "Animator", "MonkeyDrum");
		drum.transform.position = new Vector3(-2.8f, 0f, -5f);
		drum.transform.rotation = Quaternion.Euler(270f, 0f, 0f);
		SetField(drum, "MonkeyDrum", "zSpeed", 1f);
		SetField(drum, "MonkeyDrum", "targetZ", -4f);
		Root("JungleTreeDoor", "JungleTreeDoor");
	}

	/// <summary>A tornado or spirit prefab: its pfx_tornado part carries the whirl, the trigger it lifts coins with
	/// and the kinematic body that the path moves.</summary>
	static GameObject Whirl(string name, string whirl)
	{
		GameObject prefab = Engine.MakeAsset(name), part = Engine.MakeAsset("pfx_tornado");
		part.transform.parent = prefab.transform;
		part.AddComponent(GameType(whirl));
		part.AddComponent<SphereCollider>().isTrigger = true;
		part.AddComponent<Rigidbody>().isKinematic = true;
		return prefab;
	}

	/// <summary>The instant karma dialog's power buttons carry eInstantKarmaClick with their karma type (1 shield,
	/// 2 quake, 3 mega dozer, 4 cannon, 5 tornado); its close button shrinks the dialog with the group's tween.</summary>
	static void InstantKarmaButtons(Component dialogs)
	{
		string[] buttons = { "instantKarmaShieldBtn", "instantCoinQuakeBtn", "instantKarmaDozerBtn", "instantKarmaCannonBtn", "instantTornadoBtn" };
		for (int i = 0; i < buttons.Length; i++) Button(Get(dialogs, buttons[i]), "eInstantKarmaClick", "karmaType", i + 1);
		GameObject group = Get(dialogs, "instantKarmaDialogGroup");
		group.AddComponent<TweenScale>().enabled = false;
		Button(Child(group, "instantKarmaCloseBtn"), "eInstandKarmaCloseClick", "dialogGrpoup", group);
	}

	/// <summary>The change-upcoming-prize dialog carries cuUpcomingPrize, and its buttons call its handlers by name
	/// through UIButtonMessage. Its not-enough message starts closed, beside it, so that opening the dialog leaves it so.</summary>
	static void UpcomingPrizeDialog(Component dialogs)
	{
		GameObject dialog = Get(dialogs, "changeUpcomingPrizeDlg");
		Component upcoming = dialog.AddComponent(GameType("cuUpcomingPrize"));
		Set(upcoming, "topNonQuestPrizeBuyBtn", Message(Child(dialog, "topNonQuestPrizeBuyBtn"), dialog, "ChangeBucksClicked"));
		Set(upcoming, "buyBtnGoldBarE", Message(Child(dialog, "buyBtnGoldBarE"), dialog, "ChangeGoldBarsClicked"));
		Message(Child(dialog, "upcomingPrizeCloseBtn"), dialog, "CloseClicked");
		GameObject notEnough = Closed(upcoming, "notEnoughDlg", "needMoreDlgTitleLabel", "needMoreDlgItemSprite", "requiredLabel");
		notEnough.transform.parent = dialogs.transform;
		Message(Child(notEnough, "buyMoreBtn"), dialog, "BuyMoreClicked");
		Message(Child(notEnough, "needMoreCloseBtn"), dialog, "NeedMoreCloseClicked");
	}

	/// <summary>A button as NGUI's: a box to be tapped and its handler, with the field the scene file set.</summary>
	static void Button(GameObject go, string handler, string field, object value)
	{
		go.AddComponent<BoxCollider>();
		Set(go.AddComponent(GameType(handler)), field, value);
	}

	static GameObject Message(GameObject go, GameObject target, string functionName)
	{
		Button(go, "UIButtonMessage", "functionName", functionName);
		SetField(go, "UIButtonMessage", "target", target);
		return go;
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

	/// <summary>A dialog or group that the code opens: an inactive child set into the holder's field, as the scene
	/// file has it; the holder's fields named after it are set to objects (or widgets) inside it.</summary>
	static GameObject Closed(Component holder, string field, params string[] inside)
	{
		GameObject group = Child(holder.gameObject, field);
		group.SetActive(false);
		Set(holder, field, group);
		foreach (string name in inside)
		{
			Type type = holder.GetType().GetField(name).FieldType;
			GameObject go = Child(group, name);
			Set(holder, name, type == typeof(GameObject) ? go : go.AddComponent(type));
		}
		return group;
	}

	/// <summary>A message object whose label holds the scene's text.</summary>
	static void Text(Component holder, string field, string text)
	{
		((GameObject)holder.GetType().GetField(field).GetValue(holder)).AddComponent<UILabel>().text = text;
	}

	static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }
	static GameObject Get(Component c, string field) { return (GameObject)c.GetType().GetField(field).GetValue(c); }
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
