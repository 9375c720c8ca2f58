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
			Component helper = permanent.GetComponent("AppstateHelper");
			Closed(helper, "purchaseDlgGroup", "purchaseTxtError", "purchaseTxtInternet", "purchaseTxtSettings", "purchaseTxtLoginGoogle");
			Text(helper, "purchaseTxtError", "The purchase failed.");
			Text(helper, "purchaseTxtInternet", "No internet connection.");
			Text(helper, "purchaseTxtSettings", "Purchases are off in the settings.");
			Text(helper, "purchaseTxtLoginGoogle", "Sign in to Google Play to buy.");
			Closed(helper, "LoadingUI");
			Closed(helper, "uiLabNotification").AddComponent(GameType("pLabNotifications"));
			Closed(helper, "shopDlgBlocker");
			Closed(helper, "freeShopDlgBlocker");
			Closed(helper, "FreeShopAdsNotAvailableDlgGrp");
			Closed(helper, "crashDialogue", "crashLabel");
			Root("FBStateManager", "cFBStateManager");
			Root("GameServices", "cGameServiceGoogle", "cGameServiceAmazon", "cGameServiceIOS");
			Root("LoadingSceneHelper", "eLoadingSceneHelper");
		});
		Engine.RegisterScene("SceneJungle", BuildTable);
		Engine.RegisterScene("SceneShop", BuildShop);
		Engine.RegisterScene("SceneCoinLab", BuildCoinLab);
		Engine.RegisterScene("ScenePrizeCabinet", () =>
		{
			GameObject cabinet = Child(Root("ScenePrizeCabinet", "ePCSceneHelper"), "UIPrizeCabinetReferences", "pUIPrizeCabinetReferences");
			Component refs = cabinet.GetComponent("pUIPrizeCabinetReferences");
			Set(refs, "slots", CabinetSlots(cabinet, "slots", 0));
			Set(refs, "Vodooslots", CabinetSlots(cabinet, "Vodooslots", 1));
			Child(Closed(refs, "sellDialog", "dlgPrizeName", "dlgPrizeImg"), "yesBtn", "eDialogClick");   // type Yes: sells
			Closed(refs, "dialogBlocker");
			GameObject scroll = Child(cabinet, "horizontalScroll", "TweenPosition"), backs = Child(cabinet, "horizontalScrollBgs", "TweenPosition");
			scroll.GetComponent<TweenPosition>().enabled = backs.GetComponent<TweenPosition>().enabled = false;
			GameObject left = CabinetScroll(cabinet, "leftButton", "Left", scroll, backs), right = CabinetScroll(cabinet, "rightButton", "Right", scroll, backs);
			foreach (GameObject button in new[] { left, right })
			{
				SetField(button, "ePrizeCabinateScroll", "leftButton", left);
				SetField(button, "ePrizeCabinateScroll", "rightButton", right);
			}
		});
		Engine.RegisterScene("SceneQuest", BuildQuest);
		Engine.RegisterScene("SceneSlotMachine", () =>
		{
			GameObject slots = Child(Root("SceneSlotMachine", "eSlotSceneHelper"), "UISlotReferences", "pSlotMachineReferences");
			GameObject[] reels = new GameObject[3];
			for (int i = 0; i < reels.Length; i++)
			{
				reels[i] = Child(slots, "reel" + (i + 1), "eRotateReel");
				reels[i].tag = "Reel" + (i + 1);   // eRotateReel reads its reel number off its tag
				ReelStrip(reels[i].GetComponent("eRotateReel"));
			}
			Component refs = slots.GetComponent("pSlotMachineReferences");
			Set(refs, "reels", reels);
			Closed(refs, "touchBlocker");
			Closed(refs, "moreGoldBarDlg");
			Closed(refs, "moreBuckBarDlg");
			Component payTable = Child(slots, "payTableDlgController", "ePayTableDlg").GetComponent("ePayTableDlg");
			Set(refs, "payTableDlgController", payTable);
			Closed(payTable, "payTableDlg");
			Closed(payTable, "touchBlocker");
		});
		Screen("SceneOptions", "eOptionSceneHelper", "UIOptionReferences", "pUIOptionReferences");
		Screen("ScenePlayerEditor", "eEditorSceneLoaded", "UIPlayerEditorReferences", "pUIPlayerEditorReferences");
		Screen("SceneSpawner", "eSpawnerSceneLoad");
		Engine.RegisterScene("SceneGrandWheel", BuildGrandWheel);
	}

	/// <summary>The grand wheel: its settings on the root, the token counter, the wheel that turns, the spin and
	/// close buttons.</summary>
	static void BuildGrandWheel()
	{
		GameObject root = Root("SceneGrandWheel", "pWheelSettings", "eWheelSceneHelper");
		Child(root, "wheelTokenCount", "UILabel");
		Child(root, "wheel");
		Child(root, "btnSpin", "eWheelSpinClick");
		Child(root, "btnClose", "eWheelCloseClick");
	}

	/// <summary>A reel's strip: five sprites 85 apart from below the pay line up, each with its own tag; the one on
	/// the line (y 0) is the reel's WinningPrize, the object that the reel stops on the line.</summary>
	static void ReelStrip(Component reel)
	{
		GameObject[] strip = new GameObject[5];
		for (int n = 0; n < strip.Length; n++)
		{
			strip[n] = Child(reel.gameObject, "reelObject" + (n + 1), "UISprite");
			strip[n].tag = "reelObject" + (n + 1);
			strip[n].transform.localPosition = new Vector3(0f, -85f + 85f * n, 0f);
		}
		Set(reel, "reelObjects", strip);
		Set(reel, "WinningPrize", strip[1]);
	}

	/// <summary>A table's cabinet slots, one a prize (slot i: prize i+1), each with its count labels (the engine's
	/// fill) and a sell button per colour carrying its prize, colour and table.</summary>
	static GameObject[] CabinetSlots(GameObject cabinet, string name, int tableId)
	{
		string[] buttons = { "btnSellYellow", "btnSellBlue", "btnSellRed" };
		GameObject[] slots = new GameObject[10];
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i] = Child(cabinet, name + i, "pUIPrizeCabinetSlotReferences");
			for (int c = 0; c < buttons.Length; c++)
			{
				GameObject button = Child(slots[i], buttons[c], "eSellPrizeBtn");
				SetField(button, "eSellPrizeBtn", "prizeId", i + 1);
				SetField(button, "eSellPrizeBtn", "colorId", c);
				SetField(button, "eSellPrizeBtn", "tableId", tableId);
				SetField(slots[i], "pUIPrizeCabinetSlotReferences", buttons[c], button);
			}
		}
		return slots;
	}

	/// <summary>A cabinet scroll button (its image button and sprite, its box), turning the shelves of both tables.</summary>
	static GameObject CabinetScroll(GameObject cabinet, string name, string direction, GameObject scroll, GameObject backs)
	{
		GameObject button = Child(cabinet, name, "ePrizeCabinateScroll", "UIImageButton", "BoxCollider");
		Child(button, "sprite", "UISprite");
		Component c = button.GetComponent("ePrizeCabinateScroll");
		Set(c, "Direction", Enum.Parse(GameType("ScrollDirectiion"), direction));
		Set(c, "horizontalScroll", scroll);
		Set(c, "horizontalScrollBgs", backs);
		return button;
	}

	static void Screen(string scene, string helper, params string[] children)
	{
		Engine.RegisterScene(scene, () =>
		{
			GameObject root = Root(scene, helper);
			for (int i = 0; i < children.Length; i += 2) Child(root, children[i], children[i + 1]);
		});
	}

	/// <summary>The quest screen: the islands to tap, the card's panel with its back button, the dialogs the cells
	/// open (each with its close button); and the card prefabs that an island loads.</summary>
	static void BuildQuest()
	{
		GameObject root = Root("SceneQuest", "eQuestSceneLoad");
		Component quest = Child(root, "quest_references", "pQuestReferences").GetComponent("pQuestReferences");
		GameObject questUI = Child(root, "questUI");
		Set(quest, "questUI", questUI);
		Set(quest, "backBtnQuest", Child(questUI, "backBtnQuest", "eQuestCloseClick"));
		string[] islands = { "Island_Pigme", "Island_Angry_Monkey", "Island_Fence", "Island_Spirit", "Island_Jungle_Castle" };
		string[] fields = { "pigmeIsland", "angryMonkeyIsland", "fenceIsland", "spirtIsland" };
		for (int i = 0; i < islands.Length; i++)
		{
			GameObject island = Child(questUI, islands[i], "eQuestIslandClick", "BoxCollider");
			if (i < fields.Length) Set(quest, fields[i], island);
		}
		GameObject cardUI = Closed(quest, "questCardUI", "questCardPanel");
		Set(quest, "backBtnCard", Child(cardUI, "backBtnCard", "eQuestCardCloseClick"));

		Component dialogs = Child(root, "quest_dialogs_references", "pQuestDialogReferences").GetComponent("pQuestDialogReferences");
		Closed(dialogs, "blocker");
		Closed(dialogs, "cellRevealEffect");
		QuestDialog(dialogs, "CoinDialog", "countCoins");
		QuestDialog(dialogs, "bucksDialog", "countBucks");
		QuestDialog(dialogs, "goldBarsDialog", "countGoldBars");
		QuestDialog(dialogs, "diamondDialog", "countDiamonds");
		QuestDialog(dialogs, "prizesDialog", "count", "prize_img");
		GameObject upgrades = QuestDialog(dialogs, "upgradesDialog", "upgradeName", "chip_img", "upgradeNowClickScript");
		SetField(upgrades.transform.Find("upgradeNowClickScript").gameObject, "eDialogPrizeClick", "type", Enum.Parse(GameType("eDialogPrizeClick+PrizeType"), "chip"));
		GameObject[] stars = new GameObject[8];   // the row of n stars holds n star sprites
		for (int n = 0; n < stars.Length; n++)
		{
			stars[n] = Child(upgrades, "stars" + (n + 1));
			for (int s = 0; s <= n; s++) Child(stars[n], "star" + (s + 1), "UISprite");
		}
		Set(dialogs, "stars", stars);
		QuestDialog(dialogs, "lockedIslandDialog");
		QuestDialog(dialogs, "jungleLockedDialog");
		QuestDialog(dialogs, "jungleUnlockedDialog");

		foreach (string card in new[] { "Pigme", "AngryMonkey", "Fence", "Spirt" }) QuestCard(card);
		QuestPrefab("QuestCardBottomBar", "pQuestCardBottomBarReferences");
	}

	/// <summary>A quest dialog that the code opens, closed, with the button that closes it.</summary>
	static GameObject QuestDialog(Component dialogs, string field, params string[] inside)
	{
		GameObject dialog = Closed(dialogs, field, inside);
		Child(dialog, "btnClose", "eQuestDialogCloseClick", "BoxCollider");
		return dialog;
	}

	/// <summary>A quest card prefab: its twelve cells (cell1 to cell12), each with its references and its click
	/// carrying its cellId.</summary>
	static void QuestCard(string name)
	{
		GameObject card = QuestPrefab(name, "pQuestCardReferences");
		if (card == null) return;
		Component refs = card.GetComponent("pQuestCardReferences");
		System.Collections.IList cells = (System.Collections.IList)refs.GetType().GetField("cellsList").GetValue(refs);
		for (int i = 0; i < cells.Count; i++)
		{
			GameObject cell = (GameObject)cells[i];
			cell.name = "cell" + (i + 1);
			cell.AddComponent<BoxCollider>();
			cell.AddComponent(GameType("pQuestCellReferences"));
			cell.AddComponent(GameType("eQuestCellClick"));
			SetField(cell, "eQuestCellClick", "cellId", i + 1);
		}
	}

	/// <summary>The prefab that Resources.Load gives by that name, given its components once (null when it has them).</summary>
	static GameObject QuestPrefab(string name, string component)
	{
		GameObject prefab = (GameObject)Resources.Load(name);
		if (prefab.GetComponent(component) != null) return null;
		prefab.AddComponent(GameType(component));
		return prefab;
	}

	/// <summary>The shop: the tabs of each item and the titles its camera snaps to.</summary>
	static void BuildShop()
	{
		GameObject shop = Child(Root("SceneShop", "eShopSceneHelper"), "UIShopReferences", "pUIShopReferences");
		ShopTabs(shop, "coinsTabs", "coins", new[] { 50, 300, 650, 1500, 4000 }, new[] { 0.99f, 4.99f, 9.99f, 19.99f, 49.99f });
		ShopTabs(shop, "bucksTabs", "bucks", new[] { 30, 150, 1000 }, new[] { 4.99f, 19.99f, 99.99f });
		ShopTabs(shop, "TokensTabs", "tokens", new[] { 15, 33, 200 }, new[] { 4.99f, 9.99f, 19.99f });
		ShopTabs(shop, "potionsTabs", "potions", new[] { 1, 6, 20 }, new[] { 0.99f, 4.99f, 12.99f });
		ShopTabs(shop, "goldBarsTabs", "GoldBars", new[] { 200, 1000, 6000 }, new[] { 4.99f, 19.99f, 99.99f });
		// the titles the shop's camera snaps to, in ShopCameraSnapTabs' order, down the scrolled list
		string[] titles = { "coinsTitle", "bucksTitle", "goldBarsTitle" };
		GameObject[] tabTitles = new GameObject[titles.Length];
		for (int i = 0; i < titles.Length; i++)
		{
			tabTitles[i] = Child(shop, titles[i]);
			tabTitles[i].transform.position = new Vector3(0f, -4f * i, 0f);
		}
		SetField(shop, "pUIShopReferences", "tabTitles", tabTitles);
	}

	/// <summary>The shop's tabs of one item: each cell with its price and quantity, and its buy button carrying
	/// eBuyShopItem with the amount and type it buys; the labels and banners are filled as blank widgets.</summary>
	static void ShopTabs(GameObject shop, string field, string itemType, int[] amounts, float[] prices)
	{
		Array tabs = Array.CreateInstance(GameType("pShopTabRef"), amounts.Length);
		for (int i = 0; i < amounts.Length; i++)
		{
			Component tab = Child(shop, field + i, "pShopTabRef").GetComponent("pShopTabRef");
			Set(tab, "price", prices[i]);
			Set(tab, "Qunatity", amounts[i]);
			Component buy = Child(tab.gameObject, "buyBtn", "eBuyShopItem").GetComponent("eBuyShopItem");
			Set(buy, "amount", amounts[i]);
			Set(buy, "itemType", Enum.Parse(buy.GetType().GetField("itemType").FieldType, itemType));
			Set(tab, "buyBtnValues", buy);
			tabs.SetValue(tab, i);
		}
		SetField(shop, "pUIShopReferences", field, tabs);
	}

	/// <summary>The coin lab: the slot cells of its three tabs, by the upgrade ids they show.</summary>
	static void BuildCoinLab()
	{
		GameObject lab = Child(Root("SceneCoinLab", "eCoinLabSceneLoaded"), "UICoinLabReferences", "pUICoinLabReferences");
		LabSlots(lab, "coin_slot_set", 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
		LabSlots(lab, "karma_slot_set", 1, 2, 3, 4);
		LabSlots(lab, "special_slot_set", 1, 2, 4);
	}

	/// <summary>The lab's slot cells of one tab: each with its pSlotReferences, whose research, instant and speed-up
	/// buttons carry their handler and the id of the upgrade the cell stands for (pButtonIndex).</summary>
	static void LabSlots(GameObject lab, string field, params int[] ids)
	{
		Component refs = lab.GetComponent("pUICoinLabReferences");
		System.Collections.IList cells = (System.Collections.IList)refs.GetType().GetField(field).GetValue(refs);
		for (int i = 0; i < ids.Length; i++)
		{
			GameObject cell = Child(lab, field + i, "pSlotReferences");
			Component slot = cell.GetComponent("pSlotReferences");
			Set(slot, "btnResearch", LabButton(cell, "btnResearch", "eResearchBtnClicked", ids[i]));
			Set(slot, "btnInstant", LabButton(cell, "btnInstant", "eInstantUpgradeClicked", ids[i]));
			Set(slot, "btnSpeedUp", LabButton(cell, "btnSpeedUp", "eSpeedUpBtnClicked", ids[i]));
			cells[i] = cell;
		}
	}

	static GameObject LabButton(GameObject cell, string name, string handler, int id)
	{
		GameObject button = Child(cell, name, handler, "pButtonIndex");
		SetField(button, "pButtonIndex", "index", id);
		return button;
	}

	/// <summary>The event prize: its prefab's first child, whose renderer cSpawner.AddPrize reads, and the dialog that
	/// banks it (cEventRewardBankDlg): the choice of coins or gold bars and the OK, buttons that send their method.</summary>
	static void EventPrize(Component refs, Component dialogs)
	{
		Child((GameObject)refs.GetType().GetField("eventPrefab").GetValue(refs), "model", "MeshRenderer");
		GameObject dialog = (GameObject)dialogs.GetType().GetField("EventRewardDlg").GetValue(dialogs);
		Component bank = dialog.AddComponent(GameType("cEventRewardBankDlg"));
		GameObject choice = Child(dialog, "rewardSelectUI"), ok = Message(Child(dialog, "okBtn"), dialog, "OkClicked");
		Set(bank, "rewardSelectUI", choice);
		Set(bank, "okBtn", ok);
		Message(Child(choice, "coinsBtn"), dialog, "CoinsClicked");
		Message(Child(choice, "goldBarsBtn"), dialog, "GoldBarsClicked");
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
		OfferDialogs(dialogs);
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
		EventPrize(refs, dialogs);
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
		ShrinkingDialog(dialogs, "instantKarmaDialogGroup", "instantKarmaCloseBtn", "eInstandKarmaCloseClick");
	}

	/// <summary>A dialog whose close button shrinks the group with its (disabled) tween, then closes it.</summary>
	static Component ShrinkingDialog(Component dialogs, string field, string closeButton, string handler)
	{
		GameObject group = Get(dialogs, field);
		group.AddComponent<TweenScale>().enabled = false;
		GameObject button = Child(group, closeButton);
		Button(button, handler, "dialogGrpoup", group);
		return button.GetComponent(handler);
	}

	/// <summary>The special and bumper offers close through their own buttons (eSpecialOfferCloseClick).</summary>
	static void OfferDialogs(Component dialogs)
	{
		Component special = ShrinkingDialog(dialogs, "specialOfferDlgGroup", "specialOfferCloseBtn", "eSpecialOfferCloseClick");
		Component bumper = ShrinkingDialog(dialogs, "bumperOfferDlgGroup", "bumperOfferCloseBtn", "eSpecialOfferCloseClick");
		Type type = special.GetType().GetField("type").FieldType;
		Set(special, "type", Enum.Parse(type, "Special"));
		Set(bumper, "type", Enum.Parse(type, "Bumper"));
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
