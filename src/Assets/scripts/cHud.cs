/*
 * Keeps the main-menu HUD in step with saved player data and table state: coins, the regen timer,
 * XP and level, the karma power-up bar, the prize-dropper bar, potion counts, weekend offers and
 * the quest badge. Initialize must run first, because it caches the scene widgets in static fields
 * that every other method reads. OnOpen then refreshes everything each time the menu appears. The
 * karma flow runs ResetKarma, then SetKarma, then UpdateKarmaFill, and the karmaShine flags make
 * each fill-threshold effect play once per karma cycle. A retain count lets several callers share
 * one event-particle object.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cHud
{
	public static GameObject plateGlow;
	public static UILabel coinText;
	public static UILabel regenText;
	/// <summary>
	/// Initialize writes indexes 0 to 4, so cBanker.MaxLimiters must be at least 5 or that step
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static GameObject[] limiters = new GameObject[cBanker.MaxLimiters];
	public static GameObject starOff;
	public static GameObject counter_Glow;
	public static GameObject plusOne;
	public static GameObject plusOneMax;
	public static ePlusOneUpdate plusOneUpdate;
	public static ePlusOneUpdate plusOneMaxUpdate;
	public static UIFilledSprite xpFill;
	public static UILabel levelText;
	public static GameObject karmaGlow;
	public static pInactiveReferences inactiveReferences;
	public static UIFilledSprite karmaFill0;
	public static UIFilledSprite karmaFill1;
	public static UIFilledSprite karmaFill2;
	public static UIFilledSprite karmaFill3;
	public static GameObject karmaFill0Obj;
	public static GameObject karmaFill1Obj;
	public static GameObject karmaFill2Obj;
	public static GameObject karmaFill3Obj;
	public static GameObject karmaActiveButton;
	public static GameObject karmaBg;
	/// <summary>
	/// UpdateKarmaFill sets flags 1 to 3 when the fill first reaches minKarma, midKarma or
	/// maxKarma, so each shine effect plays once. ResetKarma clears them again.
	/// </summary>
	public static bool karmaShine0 = false;
	public static bool karmaShine1 = false;
	public static bool karmaShine2 = false;
	public static bool karmaShine3 = false;
	public static bool showSetCompleteDialog = false;
	/// <summary>
	/// Created by the first GlowKarmaBar call and never cleared here, so later calls add no second
	/// glow and play no sound.
	/// </summary>
	private static GameObject glowPfx = null;
	private static bool alreadyShowingNextPrize = false;

	public static pUIMainHudReferences refs;
	/// <summary>
	/// Instantiated lazily on the first Show call, then only toggled active, so one instance is
	/// reused.
	/// </summary>
	private static GameObject eventParticles = null;
	/// <summary>
	/// Counts Show calls not yet matched by a Hide, so the particles stay visible until every
	/// requester has hidden them.
	/// </summary>
	private static int retainCount = 0;

	public static void Initialize()
	{
		// GameObject.Find returns null when no object has this name, so a missing HUD root throws
		// NullReferenceException here.
		refs = GameObject.Find ("UIMainHudReferences").GetComponent<pUIMainHudReferences> ();

		coinText = refs.coinText;
		regenText = refs.regenText;
		plateGlow = refs.plateGlow;
		limiters [0] = refs.limiter1;
		limiters [1] = refs.limiter2;
		limiters [2] = refs.limiter3;
		limiters [3] = refs.limiter4;
		limiters [4] = refs.limiter5;
		starOff = refs.starOff;
		counter_Glow = refs.counter_Glow;
		plusOne = refs.plusOne;
		plusOneMax = refs.plusOneMax;
		// The float-up components are cached once so the regen animations need no lookup on each
		// call.
		plusOneUpdate = plusOne.GetComponent<ePlusOneUpdate> ();
		plusOneMaxUpdate = plusOneMax.GetComponent<ePlusOneUpdate> ();
		xpFill = refs.xpFill;
		levelText = refs.levelText;

		inactiveReferences = GameObject.Find ("InactiveReferences").GetComponent<pInactiveReferences> ();
		karmaGlow = inactiveReferences.pfx_karma_glow;

		karmaFill0Obj = refs.karmaFill0Obj;
		karmaFill1Obj = refs.karmaFill1Obj;
		karmaFill2Obj = refs.karmaFill2Obj;
		karmaFill3Obj = refs.karmaFill3Obj;

		karmaFill0 = karmaFill0Obj.GetComponent<UIFilledSprite> ();
		karmaFill1 = karmaFill1Obj.GetComponent<UIFilledSprite> ();
		karmaFill2 = karmaFill2Obj.GetComponent<UIFilledSprite> ();
		karmaFill3 = karmaFill3Obj.GetComponent<UIFilledSprite> ();
		karmaBg = refs.karmaBg;

		coinText.text = cMasterPrefs.Instance.Coins.ToString ();
		// The regen seconds show as "00:SS". For example, 42 gives "00:42", and the branch below
		// pads 7 to "00:07".
		regenText.text = "00:" + gSimulation.regenTimer.ToString ();
		if (gSimulation.regenTimer < 10) {
			regenText.text = "00:0" + gSimulation.regenTimer;
		} 
		
		levelText.text = cMasterPrefs.Instance.Level.ToString ();
		xpFill.fillAmount = cData.GetXPProgress ();
	}

	public static void OnOpen()
	{
		// OnOpen restores only refs, so the other cached widgets still rely on Initialize having
		// run.
		if (refs == null) {
			refs = GameObject.Find ("UIMainHudReferences").GetComponent<pUIMainHudReferences> ();
		}

		// Hidden first so that UpdateKarmaFill, called through SetKarma, can turn it back on only
		// when the bar is full.
		NGUITools.SetActiveSelf (refs.karmaFill3BG, false);
		cUI.DeactivateList (refs.defaultDeactivationList);
		if (gSimulation.isDevelopmentBuild) {
			NGUITools.SetActive (refs.devBtnEditor, true);
			NGUITools.SetActive (refs.devBtnSpawner, true);
		}

		cBlastOuts.ResetAll ();
		SetKarma();
		// Banners are cleared before setSaleState, which may turn the weekend banner back on.
		DisableMenuBanners();
		setSaleState();
        SetOfferBtn ();

		if( !cSpawner.zombieWarningShown )
		{
			NGUITools.SetActiveSelf (refs.ZombieWarning, false);
		}
		
		SetCoinText (cMasterPrefs.Instance.Coins.ToString());

		// The neon stays lit while the current table's karma fill is at or above maxKarma.
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable () >= gEconomy.generalSettings.maxKarma) {
			NGUITools.SetActiveSelf (refs.karmaNeon, true);
		} else {
			NGUITools.SetActiveSelf (refs.karmaNeon, false);
		}

		UpdateCoinScore();

		NGUITools.SetActive( refs.karmaPotionBtn, true );
		UpdatePotionCount();

		// Frees assets that nothing references any more, after the menu has been rebuilt.
		Resources.UnloadUnusedAssets();

		UpdatePrizeDropperBar();

		// An open with the flag false skips the menu dialog. The flag is then set, so later opens
		// show the dialog unless other code clears it.
		if(gSimulation.isMenuRedirected)
		{
			cMainMenu.ShowMenuDialog();
		}

		gSimulation.isMenuRedirected = true;

		cLoadingView.Hide();

		UpdateBottomRightBtns();

		cAudio.UpdateMusic();
        NGUITools.SetActive(refs.tutorialArrow, false);

        if( cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange))
        {
            NGUITools.SetActive(refs.tutorialArrow, true);
        }

		UpdateQuestBtnCounter();
	}

	public static void UpdateBottomRightBtns()
	{
	}

	public static void GlowCoinCounter()
	{
		// Reset rewinds the alpha tween, so each call replays the glow from its start.
		TweenAlpha tweenAlpha = counter_Glow.GetComponent<TweenAlpha>();
		tweenAlpha.Reset();
		tweenAlpha.enabled=true;
	}
	
	public static void SetCounterText(int number)
	{
		if (number < 10) {
			regenText.text = "00:0" + number;
		} else {
			regenText.text = "00:" + number;
		}
	}

	public static void LevelUp(string text)
	{
		// The label uses the already-raised level. AdjustPrizeCoins then converts the bar's fill
		// into coins at the new level's drop rate.
		levelText.text = cMasterPrefs.Instance.Level.ToString();
		AdjustPrizeCoins();
		// A static class cannot host a coroutine, so the one on the refs component runs it.
		// Deactivating that object stops it.
		refs.StartCoroutine(WaitAndShowLevelUpDialog());
		cAnalyticsInterface.PlayAreaLevelUp ();
	}

	static IEnumerator WaitAndShowLevelUpDialog()
	{
		yield return new WaitForSeconds(1.5f); //Hack to delay wheel dialog a second for visual reasons
        
        cHudDialogs.ShowLevelUpDialog(cMasterPrefs.Instance.Level);
        if (cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange))
        {
            NGUITools.SetActive(refs.tutorialArrow, true);
        }
	}

	public static void UpdateXP()
	{
		xpFill.fillAmount = cData.GetXPProgress ();
	}

	public static void SetCoinText (String text)
	{
		// The label changes only while the main menu is the active UI. OnOpen writes it again when
		// the menu returns.
		if (cUI.activeId == cUI.UI.mainMenu) {
			coinText.text = text;
		}
		UpdateBottomRightBtns();
	}

	public static void PlayRegenAnimation()
	{
		// Gated on the HUD object being active, while PlayRegenAnimationMax is gated on the active
		// UI id instead.
		if (cUI.refs.uiMainHud.activeSelf) {
			cAudio.PlaySound (cAudio.Sound.coinRegen);
			NGUITools.SetActive (plusOne, true);
			plusOneUpdate.FloatUp();
		}
	}

	public static void PlayRegenAnimationMax()
	{
		if (cUI.activeId == cUI.UI.mainMenu) {
			cAudio.PlaySound (cAudio.Sound.coinRegen);
			NGUITools.SetActive (plusOneMax, true);
			plusOneMaxUpdate.FloatUp();
		}
	}

	public static void UpdateLimiterIcons(int limiterCount)
	{
		for (var i = 0; i < cBanker.MaxLimiters; i++)
		{
			// For example, limiterCount 3 shows indexes 0 to 2 and hides 3 and 4. A count of
			// MaxLimiters or more shows all of them.
			if( i <= limiterCount-1 ) // count 1 should mean the first one shows, count 2, second..., count 0 means we don't want to see any
			{
				NGUITools.SetActive (limiters [i], true);
			}
			else
			{
				NGUITools.SetActive (limiters [i], false);
			}
		}
	}

	public static void BuzzLimiter()
	{
		TweenScale tweenScale = starOff.GetComponent<TweenScale>();
		// Play, Reset and then enabling restarts the scale tween from the beginning, even if a
		// buzz is still running.
		tweenScale.Play (true);
		tweenScale.Reset();
		tweenScale.enabled=true;
		cAudio.PlaySound (cAudio.Sound.limiterBuzz);
	}

	public static void BuzzCoinShop()
	{
	}

	public static void GlowKarmaBar()
	{
		if (glowPfx == null) {
			glowPfx = NGUITools.AddChild (karmaBg, inactiveReferences.pfx_karma_glow);
			// The offset places the glow within karmaBg's local space.
			glowPfx.transform.localPosition = new Vector3 (0.01022f, 0.2162f, 0f);
			cAudio.PlaySound (cAudio.Sound.karmaCoin);
		}
	}


	public static void SetKarma()
	{
		// The super label follows whether the card for the current tier is revealed, though some
		// karma types below force it off.
		if (cQuestData.IsCardRevealed(gSimulation.currentTier)) {
			NGUITools.SetActive (refs.superLabel, true);
		} else {
			NGUITools.SetActive (refs.superLabel, false);
		}

		int type = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		
		// Types 1 and 2 are plain literals checked next to the enum constants, and the first
		// branch that matches wins. A type that matches no branch keeps the sprite and label from
		// the last call.
		if (type == 1) {
			refs.type_img.spriteName = "shield";
			refs.typeName.text = "COIN SHIELD";
		} else if (type == (int)cTableCannon.eKarma.KARMA_TYPE_CANNON) {
			refs.type_img.spriteName = "canon";
			refs.typeName.text = "COIN CANNON";
		} else if (type == 2) {
			refs.type_img.spriteName = "quake";
			refs.typeName.text = "COIN QUAKE";
		} else if (type == (int)cTable.eJungleKarma.TORNADO) { 
			refs.type_img.spriteName = "tornado";
			refs.typeName.text = "TORNADO";
			NGUITools.SetActive (refs.superLabel, false);
		} else if (type == (int)cTable.eOceanKarma.MEGA_DOZER) {
			refs.type_img.spriteName = "mega_dozer";
			refs.typeName.text = "MEGA DOZER";
		} else if (type == (int)cTable.eJungleKarma.JUNGLE_FENCE) {
			refs.type_img.spriteName = "jungle_fence_active";
			refs.superLabel.SetActive (false);
			refs.typeName.gameObject.SetActive (false);
		} else if (type == (int)cTable.eJungleKarma.MONKEY_DRUMS) {
			refs.type_img.spriteName = "monkey_drums_active";
			refs.superLabel.SetActive (false);
			refs.typeName.gameObject.SetActive (false);
		} else if (type == (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER) {
			refs.type_img.spriteName = "mega_dozer_active";
			refs.superLabel.SetActive (false);
			refs.typeName.gameObject.SetActive (false);
		} else if (type == (int)cTable.eJungleKarma.PIGME) {
			refs.type_img.spriteName = "pigme_active";
			refs.superLabel.SetActive (false);
			refs.typeName.gameObject.SetActive (false);
		} else if (type == (int)cTable.eJungleKarma.SPIRIT_CALL) {
			refs.type_img.spriteName = "spirit_call_active";
			refs.superLabel.SetActive (false);
			refs.typeName.gameObject.SetActive (false);
		}
		// Sprite names differ in size, so the widget is resized to the new sprite's native
		// dimensions.
		refs.type_img.MakePixelPerfect ();

		// Passing false skips the collect sound and blink. UpdateKarmaFill also replaces the
		// sprite with its active or inactive variant.
		UpdateKarmaFill (false);
	}
	
	public static void ResetKarma()
	{
		// The fill is zeroed first. At that point the shine flags are still set, so
		// UpdateKarmaFill plays no shine, but it still plays the collect sound and blink.
		cTableCurrentKarmas.SetKarmaFillForCurrentTable( 0.0f );
		UpdateKarmaFill();

		// This lists candidate types, and each entry is equally likely. The ocean table uses slot
		// 0 and leaves out its current type, so it always switches to another one. Tornado is
		// offered only once card 4 is revealed.
		List<int> probabilityMap = new List<int>();
		if (cTable.IsOceanTable ()) 
		{
			if (cTableCurrentKarmas.GetKarmaTypeForTable (0) != 1) 
			{
				probabilityMap.Add (1);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (0) != (int)cTableCannon.eKarma.KARMA_TYPE_CANNON) 
			{
				probabilityMap.Add ((int)cTableCannon.eKarma.KARMA_TYPE_CANNON);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (0) != 2) 
			{
				probabilityMap.Add (2);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (0) != (int)cTable.eOceanKarma.MEGA_DOZER) 
			{
				probabilityMap.Add ((int)cTable.eOceanKarma.MEGA_DOZER);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (0) != (int)cTable.eJungleKarma.TORNADO && cQuestData.IsCardRevealed (4)) 
			{
				probabilityMap.Add ((int)cTable.eJungleKarma.TORNADO);
			}
			// The int overload of Random.Range excludes its maximum, so the index always falls
			// within the list.
			int randomKarmaId = probabilityMap [UnityEngine.Random.Range (0, probabilityMap.Count)];
			int newKarmaType = cTableCurrentKarmas.GetKarmaTypeForTable (0);
			if (randomKarmaId == 1) 
			{
				newKarmaType = 1;
			} else if (randomKarmaId == (int)cTableCannon.eKarma.KARMA_TYPE_CANNON) {
				newKarmaType = (int)cTableCannon.eKarma.KARMA_TYPE_CANNON;
			} else if (randomKarmaId == 2) {
				newKarmaType = 2;
			} else if (randomKarmaId == (int)cTable.eOceanKarma.MEGA_DOZER) {
				newKarmaType = (int)cTable.eOceanKarma.MEGA_DOZER;
			} else {
				// Any id not matched above becomes TORNADO.
				newKarmaType = (int)cTable.eJungleKarma.TORNADO;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable (0, newKarmaType);
		} else if (cTable.IsJungleTable ()) 
		{
			// MONKEY_DRUMS is added without checking the current type, so the jungle list is never
			// empty and may re-pick drums. The other jungle types need their card revealed and
			// must differ from slot 1's current type.
			probabilityMap.Add ((int)cTable.eJungleKarma.MONKEY_DRUMS);
			if (cTableCurrentKarmas.GetKarmaTypeForTable (1) != (int)cTable.eJungleKarma.JUNGLE_FENCE && cQuestData.IsCardRevealed (7)) 
			{
				probabilityMap.Add ((int)cTable.eJungleKarma.JUNGLE_FENCE);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (1) != (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER && cQuestData.IsCardRevealed (6)) 
			{
				probabilityMap.Add ((int)cTable.eJungleKarma.MONKEY_MEGA_DOZER);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (1) != (int)cTable.eJungleKarma.PIGME && cQuestData.IsCardRevealed (5)) 
			{
				probabilityMap.Add ((int)cTable.eJungleKarma.PIGME);
			}
			if (cTableCurrentKarmas.GetKarmaTypeForTable (1) != (int)cTable.eJungleKarma.SPIRIT_CALL && cQuestData.IsCardRevealed (8)) 
			{
				probabilityMap.Add ((int)cTable.eJungleKarma.SPIRIT_CALL);
			}
			int randomKarmaId = probabilityMap [UnityEngine.Random.Range (0, probabilityMap.Count)];
			// SPIRIT_CALL is the fallback when the picked id matches no branch below.
			int newKarmaType = (int)cTable.eJungleKarma.SPIRIT_CALL;
			if (randomKarmaId == (int)cTable.eJungleKarma.JUNGLE_FENCE) 
			{
				newKarmaType = (int)cTable.eJungleKarma.JUNGLE_FENCE;
			} else if (randomKarmaId == (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER) {
				newKarmaType = (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER;
			} else if (randomKarmaId == (int)cTable.eJungleKarma.MONKEY_DRUMS) {
				newKarmaType = (int)cTable.eJungleKarma.MONKEY_DRUMS;
			} else if (randomKarmaId == (int)cTable.eJungleKarma.PIGME) {
				newKarmaType = (int)cTable.eJungleKarma.PIGME;
			} else {
				newKarmaType = (int)cTable.eJungleKarma.SPIRIT_CALL;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable (1, newKarmaType);
		}

		// The flags are cleared after the fill has been zeroed, so crossing each threshold again
		// on the new type replays its shine. On a table that is neither ocean nor jungle, the type
		// stays the same but the fill and flags still reset.
		karmaShine1 = false;
		karmaShine2 = false;
		karmaShine3 = false;
		NGUITools.SetActive(refs.karmaNeon, false);
		SetKarma();
	}

	public static void UpdateKarmaFill( bool useFx = true )
	{
		// The button starts disabled and is re-enabled below only when the fill reaches minKarma.
		DisableKarmaBtn ();

		karmaFill0.fillAmount = 0f;
		karmaFill1.fillAmount = 0f;
		karmaFill2.fillAmount = 0f;
		karmaFill3.fillAmount = 0f;

		// The fill is capped at 100 and scaled to a 0 to 0.9 fraction. For example, a fill of 50
		// gives 0.45 and a fill of 100 or more gives 0.9. Only one of the four bars receives it,
		// chosen by the thresholds below, and the other three stay at 0.
		float totalFillPerc = Mathf.Min (100f, cTableCurrentKarmas.GetKarmaFillForCurrentTable ());
		float singleFillPerc = (totalFillPerc / 100f) * 0.9f; // The filled sprite needs to max at 90%
		NGUITools.SetActiveSelf (refs.karmaFill3BG, false);
		if (totalFillPerc < gEconomy.generalSettings.minKarma) {
			karmaFill0.fillAmount = singleFillPerc;
		} else if (totalFillPerc < gEconomy.generalSettings.midKarma) {
			karmaFill1.fillAmount = singleFillPerc;
		} else if (totalFillPerc < gEconomy.generalSettings.maxKarma) {
			karmaFill2.fillAmount = singleFillPerc;
		} else {
			NGUITools.SetActiveSelf (refs.karmaFill3BG, true);
			karmaFill3.fillAmount = singleFillPerc;
		}

		int type = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		
		// Active sprites are shown from here. Every type except the cannon turns the cannon flares
		// off, and a type that matches no branch shows the quake sprite.
		if (totalFillPerc >= gEconomy.generalSettings.minKarma)
		{
			EnableKarmaBtn();
			if (type == 1)
			{
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "shield";
			} else if (type == (int)cTableCannon.eKarma.KARMA_TYPE_CANNON) {
				refs.type_img.spriteName = "canon";
			} else if (type == (int)cTable.eOceanKarma.MEGA_DOZER) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "mega_dozer";
			} else if (type == (int)cTable.eJungleKarma.TORNADO) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "tornado";
			} else if (type == (int)cTable.eJungleKarma.JUNGLE_FENCE) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "jungle_fence_active";
			} else if (type == (int)cTable.eJungleKarma.MONKEY_DRUMS) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "monkey_drums_active";
			} else if (type == (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "mega_dozer_active";
			} else if (type == (int)cTable.eJungleKarma.PIGME) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "pigme_active";
			} else if (type == (int)cTable.eJungleKarma.SPIRIT_CALL) {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "spirit_call_active";
			} else {
				cTableCannon.DisableAllFlares ();
				refs.type_img.spriteName = "quake";
			}
		}
		else
		{
			// For inactive sprites, a type that matches no branch keeps whatever sprite is already
			// set.
			if (type == 1) {
				refs.type_img.spriteName = "shield_deactive";
			} else if (type == (int)cTableCannon.eKarma.KARMA_TYPE_CANNON) {
				refs.type_img.spriteName = "canon_deactive";
			} else if (type == (int)cTable.eOceanKarma.MEGA_DOZER) {
				refs.type_img.spriteName = "mega_dozer_deactive";
			} else if (type == (int)cTable.eJungleKarma.TORNADO) {
				refs.type_img.spriteName = "tornado_deactive";
			} else if (type == (int)cTable.eJungleKarma.QUAKE) {
				refs.type_img.spriteName = "quake_deactive";
			} else if (type == (int)cTable.eJungleKarma.JUNGLE_FENCE) {
				refs.type_img.spriteName = "jungle_fence_inactive";
			} else if (type == (int)cTable.eJungleKarma.MONKEY_DRUMS) {
				refs.type_img.spriteName = "monkey_drums_inactive";
			} else if (type == (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER) {
				refs.type_img.spriteName = "mega_dozer_inactive";
			} else if (type == (int)cTable.eJungleKarma.PIGME) {
				refs.type_img.spriteName = "pigme_inactive";
			} else if (type == (int)cTable.eJungleKarma.SPIRIT_CALL) {
				refs.type_img.spriteName = "spirit_call_inactive";
			}
		}

		// Each call fires at most one shine, the highest uncrossed threshold. For example, jumping
		// from 0 straight to maxKarma sets only karmaShine3. The next two calls then fire the mid
		// and min shines in turn.
		bool showFxs = false;
		int fillBarLevel = 0;
		if (totalFillPerc >= gEconomy.generalSettings.maxKarma && karmaShine3 == false) {
			showFxs = true;
			karmaShine3 = true;
			fillBarLevel = 3;
			cAudio.PlaySound (cAudio.Sound.karmaUp);
			refs.karmaNeon.SetActive (true);
		} else if (totalFillPerc >= gEconomy.generalSettings.midKarma && karmaShine2 == false) {
			showFxs = true;
			karmaShine2 = true;
			fillBarLevel = 2;
		} else if (totalFillPerc >= gEconomy.generalSettings.minKarma && karmaShine1 == false) {
			showFxs = true;
			karmaShine1 = true;
			fillBarLevel = 1;
		}
		if (showFxs)
		{
			NGUITools.AddChild (refs.karmaBtn, inactiveReferences.pfx_karmaShine);

			// Cannon karma passes the newly reached level, from 1 to 3, to the table flares.
			if (cTableCurrentKarmas.GetKarmaTypeForCurrentTable () == (int)cTable.eOceanKarma.CANNON) {
				cTableCannon.UpdateFlares (fillBarLevel);
			}

		}

		// The umbrella is activated on every call while a jungle table with PIGME in slot 1 is at
		// or above minKarma, not only when the threshold is first crossed.
		if (cTable.IsJungleTable () && totalFillPerc >= gEconomy.generalSettings.minKarma && cTableCurrentKarmas.GetKarmaTypeForTable (1) == (int)cTable.eJungleKarma.PIGME) {
			PigmeUmbrella.ActivatePigmeUmbrella ();
		}

		// Runs whenever effects are wanted and this call did not fire the max-level shine,
		// including calls where the fill did not change.
		if (fillBarLevel < 3 && useFx)
		{
			cAudio.PlaySound(cAudio.Sound.karmaCollect);
			refs.karmaBlink.StartAlpha ();
		}
	}


	public static void DisableKarmaBtn()
	{	
		NGUITools.SetActive (refs.disabled_state, true);
		NGUITools.SetActive (refs.karmaBtn, false);
	}
	public static void EnableKarmaBtn(GameObject btn = null)
	{
		NGUITools.SetActive (refs.disabled_state, false);
		NGUITools.SetActive (refs.karmaBtn, true);
	}

	public static void UpdateCoinScore()
	{
		refs.score.text = cMasterPrefs.Instance.CoinScore.ToString ();
        UpdateQuestBtnCounter();
	}

	public static void UpdatePrizeDropperBarSantaCollect (int amount){

		// The amount acts as a percentage of the level's drop rate, computed with integer
		// division. For example, amount 50 at rate 200 gives 100 coins and a fill of 0.5.
		int prizeDropRate = gEconomy.levels [cMasterPrefs.Instance.Level].PrizeDropRate;
		cMasterPrefs.Instance.PrizeDropperCoins = amount * prizeDropRate/100;
		
		float newFillAmount = ((1.0f/(float)prizeDropRate)*(float)cMasterPrefs.Instance.PrizeDropperCoins);
		
		refs.prizeDropperFill.fillAmount = newFillAmount;
		
	}

	public static void UpdatePrizeDropperBar()
	{
		int prizeDropRate = gEconomy.levels [cMasterPrefs.Instance.Level].PrizeDropRate;
		// A default user is seeded once at 80% of the rate. For example, rate 200 gives 160 coins
		// and a fill of 0.8, which also lights the glow below. The flag is then cleared.
		if( cPlayerPrefs.IsDefaultUser )
		{
			cMasterPrefs.Instance.PrizeDropperCoins = 80*prizeDropRate/100;
			cPlayerPrefs.IsDefaultUser = false;
		}
		float newFillAmount = ((1.0f/(float)prizeDropRate)*(float)cMasterPrefs.Instance.PrizeDropperCoins);

		refs.prizeDropperFill.fillAmount = newFillAmount;
		NGUITools.SetActive (refs.prizeBarGlow, newFillAmount >= 0.8f);

        // A per-table saved flag decides whether the next-prize sprite or the gift box occupies
        // the bar's end.
        if( cMasterPrefs.Instance.GetHudPrizeVisible(cMasterPrefs.Instance.TableId) )
        {
            ShowNextPrizeOnFillBar2D();
        }
        else
        {
            HideNextPrizeOnFillBar2D();
        }

		// A full bar resets the stored coins, brings the gift box back and clears the table's
		// prize flag. It then starts the gift box's AnimatePrizeBar coroutine by name. The fill
		// shown in this call stays at its full value.
		if (newFillAmount >= 1.0f)
		{
			cData.ResetPrizeDroperCoins();
			HideNextPrizeOnFillBar2D();
            cMasterPrefs.Instance.SetHudPrizeVisible(cMasterPrefs.Instance.TableId, false);
			refs.giftBox.GetComponent<ePrizeAnimate>().StartCoroutine("AnimatePrizeBar");
		}

	}

	public static void ShowGlowOnPrizeChange()
	{
		NGUITools.SetActive (refs.prizeBarGlow, true);
	}

	private static void HideNextPrizeOnFillBar2D()
	{
		refs.giftBox.SetActive (true);
		refs.nextPrize2D.SetActive (false);
		alreadyShowingNextPrize = false;
	}

	public static void ShowNextPrizeOnFillBar2D()
	{
		refs.giftBox.SetActive (false);
		refs.nextPrize2D.SetActive (true);
		mNextPrize prize = cNextBarPrize.GetNextPrize();
		string prizeSpriteName = cQuestCard.GetPrizeSpriteName (cMasterPrefs.Instance.TableId, prize.prizeId, prize.prizeColor);
		refs.nextPrize2D.GetComponent<UISprite>().spriteName = prizeSpriteName;
		// A fixed local scale sizes the prize sprite inside the bar.
		refs.nextPrize2D.transform.localScale = new Vector3(185f, 186f, 1);
		alreadyShowingNextPrize = true;
	}

	private static void SetLayerRecursively(GameObject go, int layerNumber)
	{
		// Passing true includes inactive children, and the root's own Transform is also returned,
		// so the whole hierarchy is relabelled.
		foreach (Transform trans in go.GetComponentsInChildren<Transform>(true)) 
		{
			trans.gameObject.layer = layerNumber;
		}
	}

	public static void ResetPrizeBar()
	{
		NGUITools.SetActive (refs.prizeBarGlow, false);
		refs.prizeDropperFill.fillAmount = 0;
		// The bar is emptied visually here, while the coin count is reset separately by
		// cData.ResetPrizeDroperCoins.
		cSpawner.SpawnPrize ();
	}

	public static void AdjustPrizeCoins()
	{
		int prizeDropRate = gEconomy.levels [cMasterPrefs.Instance.Level].PrizeDropRate;
		// Keeps the bar's visible fill when the drop rate changes. For example, a fill of 0.5
		// under a new rate of 300 gives 150 coins, truncated by the int cast.
		cMasterPrefs.Instance.PrizeDropperCoins = (int)(refs.prizeDropperFill.fillAmount * prizeDropRate);
	}

	private static void setSaleState()
	{
		// DateTime.Now is local device time, so the weekend banner follows the device clock.
		if(System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday || System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
		{
            DisableMenuBanners();
			NGUITools.SetActive(refs.menuMegaspinSaleBanner, true);
		}
	}

    private static void SetOfferBtn()
    {
		// Saturday shows the special offer, Sunday shows the bumper offer, and weekdays hide both.
		if(System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
        {
            NGUITools.SetActive (refs.specialOfferBtn, true);
            NGUITools.SetActive (refs.bumperOfferBtn, false);
        }
        else if(System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
        {
            NGUITools.SetActive (refs.specialOfferBtn, false);
            NGUITools.SetActive (refs.bumperOfferBtn, true);
        }
        else
        {
            NGUITools.SetActive (refs.specialOfferBtn, false);
            NGUITools.SetActive (refs.bumperOfferBtn, false);
        }
    }


	private static void DisableMenuBanners()
	{
		NGUITools.SetActive(refs.menuMegaspinSaleBanner, false);
	}

	public static void EnableTapHere()
	{
		// The flag is set before the table check, so a first call on a non-ocean table also uses
		// up the one showing. Only players below level 3 see the hint.
		if( gSimulation.taphereShown ) return;
		gSimulation.taphereShown = true;
		if( cTable.IsOceanTable() )
		{
			NGUITools.SetActiveSelf( cHud.refs.tapHere, cMasterPrefs.Instance.Level < 3 );
		}
	}
	
	public static void DisableTapHere()
	{
		// A null check here lets this run before the tap-here widget is assigned.
		if( cTable.IsOceanTable() && cHud.refs.tapHere != null )
		{
			NGUITools.SetActiveSelf( cHud.refs.tapHere, false );
		}
	}

	public static void EnablePotionBtn()
	{
		NGUITools.SetActive (refs.karmaPotionBtn, true);

		// The count badge is hidden when no instant-karma potions remain.
		if (cMasterPrefs.Instance.InstantKarmaCount == 0)
		{
			NGUITools.SetActive (refs.karmaPotionBtnCount, false);
		} else {
			NGUITools.SetActive (refs.karmaPotionBtnCount, true);
		}
	}

	public static void UpdatePotionCount()
	{
		// This returns quietly if the HUD has not been cached yet. Once cached, the badge is shown
		// even when the count is zero.
		if (refs == null || refs.karmaPotionBtnCount == null) {
			return;
		}
		NGUITools.SetActive (refs.karmaPotionBtnCount, true);
		refs.karmaPotionBtnCount.GetComponent<UILabel> ().text = cMasterPrefs.Instance.InstantKarmaCount.ToString ();
		refs.karmaPotionCount.text = cMasterPrefs.Instance.InstantKarmaCount.ToString ();
	}

	public static bool isPowerUpActive()
	{
		// Returns true as soon as any of the eleven table power-up checks is true, and evaluation
		// stops at the first true.
		if( cTable.isPortalActive() || cTable.isQuakeOn() 
		   || cTable.isShieldActive() || cTable.isTornadoActive() 
		   || cTable.isMegaDozerActive() || cTable.isCannonActive() 
		   || cTable.isMonkeyDrumQuakeOn() || cTable.isPigmyAmbushActive () 
		   || cTable.isMonkeyMegaDozerActive() || cTable.isSpiritCallActive() 
		   || cTable.isJungleFenceActive() ){
			return true;
		}
		return false;
	}

	public static void ShowEventParticlesInScene ()
	{
		// The first call creates the particles with a count of 1. Later calls add 1 and reactivate
		// the same instance. The current table's event-reward flag is raised each time.
		if (eventParticles == null) {
			retainCount = 1;
			eventParticles = (GameObject)GameObject.Instantiate(inactiveReferences.eventParticals);
		} else {
			retainCount++;
			eventParticles.SetActive(true);
		}
		if (cTable.IsOceanTable ()) {
			cTable.isOceanTableEventReward = true;
		}
		if (cTable.IsJungleTable ()) {
			cTable.isJungleTableEventReward = true;
		}
	}
	public static void HideEventParticlesInScene ()
	{
		// For example, two Show calls and one Hide leave the count at 1 and the particles visible,
		// and the second Hide hides them. Extra Hides clamp the count at 0. Only the current
		// table's reward flag is cleared.
		retainCount--;
		if (retainCount <= 0 && eventParticles != null) {
			retainCount = 0;
			eventParticles.SetActive(false);
			if (cTable.IsOceanTable ()) {
				cTable.isOceanTableEventReward = false;
			}
			if (cTable.IsJungleTable ()) {
				cTable.isJungleTableEventReward = false;
			}
		}
	}

    public static void UpdateQuestBtnCounter()
    {
        // The badge is updated only while the main menu is active and the HUD has been cached, so
        // calls from other screens change nothing.
        if (cUI.activeId != cUI.UI.mainMenu || refs == null)
        {
            return;
        }

        int counter = cQuestData.GetReadyToUnlockCellsCurrentQuest();
        // A positive count of quest cells ready to unlock shows the badge with that number, and
        // zero hides it.
        if (counter > 0)
        {
            refs.questCounterParent.SetActive(true);
            refs.questCounterLabel.text = counter.ToString();
        }
        else
        {
            refs.questCounterParent.SetActive(false);
        }
    }
}
