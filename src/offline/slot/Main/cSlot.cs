/*
 * Runs a three-reel slot machine screen as shared static state. OnOpen finds the scene's reference
 * component, resets the stake to the lowest gold-bar tier and resets the header; every later
 * method reaches the UI through slotRefs, so OnOpen must run first. SpinSlots checks the balance
 * of the chosen currency, deducts the stake and starts each reel with a random speed and a
 * staggered offset, setting isSpinning so repeated taps are ignored. GiveSpinReward reads the
 * sprite names shown in prizeSlot1 to prizeSlot3, clears isSpinning and pays out through
 * UpdateWinningStates, scaled by betFactor. UpdateBet and UpdateBetBucks switch the stake currency
 * and map a tier index to betFactor and betAmount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cSlot
{

	#region UIConstraints
	/// <summary>
	/// GiveSpinReward compares these tags with the spriteName of the prize sprites, so each tag
	/// must equal its sprite name exactly for that symbol's payout to trigger.
	/// </summary>
	private const string kTagCherry = "cherry";
	private const string kTagSeven = "777";
	private const string kTagLemon = "lemon";
	private const string kTagWatermelon = "waterMelon";
	private const string kTagBell = "bell";
	private const string kTagGrapes = "grapes";
	private const string kTagBar = "bar";
	#endregion

	// References
	//--------------------------------------------------------------------------
	public static pSlotMachineReferences slotRefs = null;

	// Object Refernces
	//--------------------------------------------------------------------------
	public static GameObject prizeSlot1 = null;
	public static GameObject prizeSlot2 = null;
	public static GameObject prizeSlot3 = null;
	/// <summary>
	/// Tier index read by UpdateBet for gold-bar stakes; any value above 3 is reset to 1 there.
	/// </summary>
	public static int betGoldFactorIndex = 1;
	public static int betBucksFactorIndex = 1;
	/// <summary>
	/// Multiplier applied to every payout in GiveSpinReward; the two bet methods set it to 1, 2 or
	/// 4.
	/// </summary>
	public static int betFactor = 1;
	/// <summary>
	/// Amount deducted per spin and the minimum balance SpinSlots requires; it comes from gold bars
	/// or bucks depending on isGoldBarSelected.
	/// </summary>
	public static int betAmount = 10;

	private static mPoolPrize winningPrize;

	/// <summary>
	/// SpinSlots sets this to true and only GiveSpinReward sets it back to false; ShowPayTableDlg
	/// also refuses to open while it is true.
	/// </summary>
	public static bool isSpinning = false; //used to control double tap on spinning slots

	/// <summary>
	/// Records the kind of the last prize paid; a losing spin leaves the previous value in place.
	/// </summary>
	public static PrizeType currentPrizeType;

	public enum PrizeType
	{
		Coins,
		potions,
		bucks,
		goldbars,
		spinTokens,
		prize,
		diamonds
	};


	#region StaticMethods

	/// <summary>
	/// True charges stakes to gold bars and false to bucks; UpdateBet and UpdateBetBucks flip it.
	/// </summary>
	public static bool isGoldBarSelected = true;

	private static int counter = 1;


	/// <summary>
	/// Reel strips of 20 symbols each, one per reel, in the order the reels appear in reelsList.
	/// </summary>
	public static string[] reelItems_1 = new string[20] { 
		kTagCherry, kTagSeven, kTagWatermelon, 
		kTagGrapes, kTagCherry, kTagLemon, 
		kTagBell, kTagWatermelon, kTagCherry, 
		kTagLemon, kTagGrapes, kTagLemon, 
		kTagCherry, kTagBell, kTagWatermelon, 
		kTagBar, kTagCherry, kTagGrapes, kTagWatermelon, kTagBell
	};


	public static string[] reelItems_2= new string[20] { 
		kTagCherry, kTagLemon, kTagGrapes, 
		kTagWatermelon, kTagBell, kTagLemon, 
		kTagWatermelon, kTagGrapes, kTagBell, 
		kTagLemon, kTagCherry, kTagLemon, 
		kTagWatermelon, kTagBar, kTagBell, 
		kTagSeven, kTagLemon, kTagWatermelon, 
		kTagBell, kTagGrapes
	};


	public static string[] reelItems_3= new string[20] { 
		kTagCherry, kTagBell, kTagLemon, 
		kTagWatermelon, kTagCherry, kTagGrapes, 
		kTagLemon, kTagWatermelon, kTagBell, 
		kTagBar, kTagLemon, kTagSeven, 
		kTagBell, kTagWatermelon, kTagLemon, 
		kTagCherry, kTagLemon, kTagWatermelon, 
		kTagBell, kTagLemon
	};

	/// <summary>
	/// OnOpen appends the three strips, so index 0 holds reel one's strip, index 1 reel two's and
	/// index 2 reel three's.
	/// </summary>
	public static List<string[]> reelsList = new List<string[]>();


	/// <summary>
	/// Resets the stake to tier 1 in gold bars (factor 1, amount 10) before RefreshLabels, so the
	/// labels show the reset values. GameObject.Find returns null when no active object has that
	/// name, and the next line would then throw.
	/// </summary>
	public static void OnOpen ()
	{
		reelsList.Add (cSlot.reelItems_1);
		reelsList.Add (cSlot.reelItems_2);
		reelsList.Add (cSlot.reelItems_3);
		GameObject references = GameObject.Find ("UISlotReferences");
		slotRefs = references.GetComponent<pSlotMachineReferences> ();
		betGoldFactorIndex = 1;
		betBucksFactorIndex = 1;
		betFactor = 1;
		betAmount = 10;
		isGoldBarSelected = true;
		cSlot.RefreshLabels ();
		// The handle animation stays off until AnimateHandle first enables it.
		slotRefs.handleAnimation.enabled = false;
		cAudio.UpdateMusicVolumeSlotScene (true);
		cLoadingView.Hide ();
		SetSlotsPositions ();
		cSlot.SetNormalHeader ();
		Resources.UnloadUnusedAssets ();
	}


	public static void OnClose ()
	{
		cAudio.UpdateMusicVolumeSlotScene (false);	
	}

	#region MoreGoldBars Dialog

	/// <summary>
	/// The touch blocker is raised together with the dialog to stop input behind it; the matching
	/// Hide method lowers both.
	/// </summary>
	public static void ShowMoreGoldBarsRequired ()
	{
		NGUITools.SetActive (slotRefs.touchBlocker, true);

		NGUITools.SetActive (slotRefs.moreGoldBarDlg, true);

	}

	public static void ShowMoreBucksRequired ()
	{
		NGUITools.SetActive (slotRefs.touchBlocker, true);
		
		NGUITools.SetActive (slotRefs.moreBuckBarDlg, true);
		
	}

	public static void HideMorePartyBucksDialog ()
	{
		NGUITools.SetActive (slotRefs.touchBlocker, false);
		
		NGUITools.SetActive (slotRefs.moreBuckBarDlg, false);
		
	}
	
	public static void HideMoreGoldBarDialog ()
	{
		NGUITools.SetActive (slotRefs.touchBlocker, false);
		
		NGUITools.SetActive (slotRefs.moreGoldBarDlg, false);
		
	}
	#endregion

	/// <summary>
	/// Each reel resets its own starting sprites; the reel count comes from slotRefs.reels.
	/// </summary>
	private static void SetSlotsPositions ()
	{
		for (int i = 0; i < slotRefs.reels.Length; i++) {
			slotRefs.reels [i].GetComponent<eRotateReel> ().SetStartSprites ();
		}
	}

	/// <summary>
	/// The first call enables the animation, and every call rewinds it with Reset so it plays from
	/// the start.
	/// </summary>
	public static void AnimateHandle ()
	{
		if (!slotRefs.handleAnimation.enabled) {
			slotRefs.handleAnimation.enabled = true;
		}
		slotRefs.handleAnimation.Reset ();
	}



	/// <summary>
	/// Does nothing while a spin is running. Otherwise it clears the win header, then either opens
	/// the top-up dialog for the selected currency or charges the stake and starts the reels.
	/// </summary>
	public static void SpinSlots ()
	{
		if (isSpinning == false) {

			cSlot.SetNormalHeader ();



			// Only the selected currency is checked: with gold bars selected, a short bucks
			// balance does not block the spin, and the reverse also holds.
			if (cMasterPrefs.Instance.GoldBars < cSlot.betAmount && cSlot.isGoldBarSelected == true)
			{
				ShowMoreGoldBarsRequired();
			}
			else if (cMasterPrefs.Instance.Dollars < cSlot.betAmount && cSlot.isGoldBarSelected == false) {
				ShowMoreBucksRequired();
			}
			else {
				cSlot.isSpinning = true;
				DisableButtons ();
				if (cMasterPrefs.Instance.AfxSoundOn == true) {
					NGUITools.SetActive (cAudio.references.ReelRolling, true);
				}
				if(cSlot.isGoldBarSelected == true) {
					cMasterPrefs.Instance.GoldBars -= cSlot.betAmount ;
				}else {
					cMasterPrefs.Instance.Dollars -= cSlot.betAmount ;
				}
				cSlot.RefreshLabels ();

				// Offsets grow by 0.5 per reel (3, then 3.5, then 4), while each reel draws its
				// own speed between 7 and 10.
				float Offset = 3f;

				for (int i = 0; i < slotRefs.reels.Length; i++) {

				   	float spinSpeed = UnityEngine.Random.Range (7f, 10f);
					slotRefs.reels [i].GetComponent<eRotateReel> ().StartSpin (spinSpeed, Offset);
					Offset = Offset + 0.5f;
				}

				cLeaderboards.ValidateSlotAchievement ();
			}
		}
	}

	/// <summary>
	/// Evaluates the symbols left on the three prize sprites after the reels stop. The spin state
	/// is cleared and the buttons re-enabled before any payout, so this also happens on a loss.
	/// </summary>
	public static void GiveSpinReward ()
	{	
		string slotPrize_1 = prizeSlot1.GetComponent<UISprite> ().spriteName;
		string slotPrize_2 = prizeSlot2.GetComponent<UISprite> ().spriteName;
		string slotPrize_3 = prizeSlot3.GetComponent<UISprite> ().spriteName;
		isSpinning = false;
		EnableButtons();

		bool isWin = false;
		string prizeWon = string.Empty;

		// Three of a kind is checked first and takes priority over every pair and single-symbol
		// rule below. For example, three sevens at betFactor 2 pay 10000 × 2 = 20000 coins.
		if (slotPrize_1 == slotPrize_2 && slotPrize_1 == slotPrize_3) {
			DebugUtility.Debug.Log (slotPrize_1);
			// Three lemons return here with no payout and no win header, although the buttons are
			// already re-enabled.
			if (slotPrize_1 == cSlot.kTagLemon) {
				return;
			}
			else if (slotPrize_1 == cSlot.kTagCherry) {
				isWin = true;
				slotRefs.WinPrizeLabel.text = (50 * cSlot.betFactor).ToString () + "\nParty Bucks";
				UpdateWinningStates (50 * cSlot.betFactor, PrizeType.bucks);
				currentPrizeType = PrizeType.bucks;
				prizeWon = "50 Party Bucks";

			} else if (slotPrize_1 == cSlot.kTagGrapes) {
				isWin = true;
				slotRefs.WinPrizeLabel.text = (2000 * cSlot.betFactor).ToString () + "\nCoins";
				UpdateWinningStates (2000 * cSlot.betFactor, PrizeType.Coins);
				currentPrizeType = PrizeType.Coins;
				prizeWon = "2000 Coins";
			} else if (slotPrize_1 == cSlot.kTagBell) {
				isWin = true;
				slotRefs.WinPrizeLabel.text = (5 * cSlot.betFactor).ToString () + "\nKarma potions";
				UpdateWinningStates (5 * cSlot.betFactor, PrizeType.potions);
				currentPrizeType = PrizeType.potions;
				prizeWon = "5 Karma Potion";
			} else if (slotPrize_1 == cSlot.kTagWatermelon) {
				isWin = true;
				cAudio.PlaySound (cAudio.Sound.slotWinHigh);
				slotRefs.WinPrizeLabel.text = (5 * cSlot.betFactor).ToString () + "\nDiamonds";
				UpdateWinningStates (5 * cSlot.betFactor, PrizeType.diamonds);
				NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
				currentPrizeType = PrizeType.diamonds;
				prizeWon = "5 Diamonds";
			} else if (slotPrize_1 == cSlot.kTagBar) {
				isWin = true;
				slotRefs.WinPrizeLabel.text = (500 * cSlot.betFactor).ToString () + "\nParty Bucks";
				UpdateWinningStates (500 * cSlot.betFactor, PrizeType.bucks);
				currentPrizeType = PrizeType.bucks;
				prizeWon = "500 Party Bucks";
			} else if (slotPrize_1 == cSlot.kTagSeven) {
				isWin = true;
				slotRefs.WinPrizeLabel.text = (10000 * cSlot.betFactor).ToString () + "\nCoins";
				UpdateWinningStates (10000 * cSlot.betFactor, PrizeType.Coins);
				currentPrizeType = PrizeType.Coins;
				prizeWon = "10000 Coins";
			}
			// These sounds and all three reel highlights play for any three of a kind other than
			// lemon, after the symbol-specific branch above.
			cAudio.PlaySound (cAudio.Sound.levelUp);
			cAudio.PlaySound (cAudio.Sound.applause);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
		} else if (slotPrize_1 == slotPrize_2 && slotPrize_1 == cSlot.kTagCherry) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (1 * cSlot.betFactor).ToString () + "\nDiamond";
			UpdateWinningStates (1 * cSlot.betFactor, PrizeType.diamonds);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			currentPrizeType = PrizeType.diamonds;
			prizeWon = "1 Diamond";
		} else if (slotPrize_1 == slotPrize_2 && slotPrize_1 == cSlot.kTagGrapes) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (3 * cSlot.betFactor).ToString () + "\nSpin Tokens";
			UpdateWinningStates (3 * cSlot.betFactor, PrizeType.spinTokens);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			currentPrizeType = PrizeType.spinTokens;
			prizeWon = "3 Spin Tokens";
		} else if (slotPrize_1 == slotPrize_3 && slotPrize_1 == cSlot.kTagCherry) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (1 * cSlot.betFactor).ToString () + "\nDiamond";
			UpdateWinningStates (1 * cSlot.betFactor, PrizeType.diamonds);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			currentPrizeType = PrizeType.diamonds;
			prizeWon = "1 Diamonds";
		} else if (slotPrize_1 == cSlot.kTagGrapes && slotPrize_3 == cSlot.kTagGrapes) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (3 * cSlot.betFactor).ToString () + "\nSpin Tokens";
			UpdateWinningStates (3 * cSlot.betFactor, PrizeType.spinTokens);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			currentPrizeType = PrizeType.spinTokens;
			prizeWon = "3 Spin Tokens";


		} else if (slotPrize_2 == slotPrize_3 && slotPrize_3 == cSlot.kTagCherry) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (1 * cSlot.betFactor).ToString () + "\nDiamond";
			UpdateWinningStates (1 * cSlot.betFactor, PrizeType.diamonds);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			currentPrizeType = PrizeType.diamonds;
			prizeWon = "1 Diamond";
		}else if (slotPrize_2 == cSlot.kTagGrapes && slotPrize_3 == cSlot.kTagGrapes) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (3 * cSlot.betFactor).ToString () + "\nSpin Tokens";
			UpdateWinningStates (3 * cSlot.betFactor, PrizeType.spinTokens);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			currentPrizeType = PrizeType.spinTokens;
			prizeWon = "3 Spin Token";
		}
		else if (slotPrize_1 == cSlot.kTagCherry || slotPrize_2 == cSlot.kTagCherry || slotPrize_3 == cSlot.kTagCherry) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (10 * cSlot.betFactor).ToString () + "\nCoins";
			UpdateWinningStates (10 * cSlot.betFactor, PrizeType.Coins);
			// Only the first reel showing a cherry is highlighted, even if another reel also shows
			// one.
			if (slotPrize_1 == cSlot.kTagCherry) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			} else if (slotPrize_2 == cSlot.kTagCherry) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			} else if (slotPrize_3 == cSlot.kTagCherry) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			}
			currentPrizeType = PrizeType.Coins;
			prizeWon = "10 coins";
		} else if (slotPrize_1 == cSlot.kTagGrapes || slotPrize_2 == cSlot.kTagGrapes || slotPrize_3 == cSlot.kTagGrapes) {
			isWin = true;
			cAudio.PlaySound (cAudio.Sound.slotWinHigh);
			slotRefs.WinPrizeLabel.text = (10 * cSlot.betFactor).ToString () + "\nCoins";
			UpdateWinningStates (10 * cSlot.betFactor, PrizeType.Coins);
			if (slotPrize_1 == cSlot.kTagGrapes) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_1, true);
			} else if (slotPrize_2 == cSlot.kTagGrapes) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_2, true);
			} else if (slotPrize_3 == cSlot.kTagGrapes) {
				NGUITools.SetActive (slotRefs.winningSlotAnimation_3, true);
			}
			currentPrizeType = PrizeType.Coins;
			prizeWon = "10 coins";
		} else {
			isWin = false;
		}

		// Refreshes the balances after cData has added the prize, then swaps the normal title for
		// the win title and boxes.
		if (isWin) {
			cSlot.RefreshLabels ();
			NGUITools.SetActive (slotRefs.normalTitle, false);
			NGUITools.SetActive (slotRefs.winTitle, true);
			NGUITools.SetActive (slotRefs.winningBoxes, true);
		}
	}

	/// <summary>
	/// Writes the amount to the win label and routes it to the cData adder and the icons for its
	/// type. PrizeType.prize has no branch, so only the label and the pixel-perfect resize apply to
	/// it.
	/// </summary>
	private static void UpdateWinningStates (int amount, PrizeType type)
	{
		DebugUtility.Debug.Log ("I m updating winning states");
		slotRefs.winningLabel.text = amount.ToString ();

		if (type == PrizeType.bucks) {
			cData.AddDollars (amount);
			UpdateWinHeaderSprite ("win_bucks");
			slotRefs.winningSmallSprite.spriteName = "Icon_buck_small";
		} else if (type == PrizeType.Coins) {
			cData.AddCoins (amount);
			UpdateWinHeaderSprite ("win_Coins");
			slotRefs.winningSmallSprite.spriteName = "Icon_coin_small";
		} else if (type == PrizeType.goldbars) {
			cData.AddGoldbars (amount);
			UpdateWinHeaderSprite ("win_goldbars");
			slotRefs.winningSmallSprite.spriteName = "Icon_goldBar_Small";
		} else if (type == PrizeType.potions) {
			cData.AddPotions (amount);
			UpdateWinHeaderSprite ("win_potions");
			slotRefs.winningSmallSprite.spriteName = "Icon_potion_small";
		} else if (type == PrizeType.spinTokens) {
			cData.AddSpinTokens (amount);
			UpdateWinHeaderSprite ("win_spinTokens");
			slotRefs.winningSmallSprite.spriteName = "Icon_spintoken_small";
		} else if (type == PrizeType.diamonds) {
			cData.AddDiamond (amount);
			UpdateWinHeaderSprite ("win_Diamond");
			slotRefs.winningSmallSprite.spriteName = "Icon_diamond_small";
		}
		slotRefs.winningSmallSprite.MakePixelPerfect ();
	}

	/// <summary>
	/// Both side boxes of the win title get the same sprite and are resized to its native size.
	/// </summary>
	private static void UpdateWinHeaderSprite (string sprite)
	{
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.spriteName = sprite;
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.spriteName = sprite;
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.MakePixelPerfect ();
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.MakePixelPerfect ();
	}

	/// <summary>
	/// Restores the idle header: it resets the win animation, hides every win highlight and box,
	/// and sets the win label back to "00". OnOpen and each spin attempt call it.
	/// </summary>
	private static void SetNormalHeader ()
	{
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().resetStates ();
		NGUITools.SetActive (slotRefs.winningBoxes, false);
		NGUITools.SetActive (slotRefs.winningSlotAnimation_1, false);
		NGUITools.SetActive (slotRefs.winningSlotAnimation_2, false);
		NGUITools.SetActive (slotRefs.winningSlotAnimation_3, false);
		NGUITools.SetActive (slotRefs.normalTitle, true);
		NGUITools.SetActive (slotRefs.winTitle, false);
		slotRefs.winningLabel.text = "00";
	}

	/// <summary>
	/// Locks the bet, spin and pay-table buttons for the spin; GiveSpinReward unlocks them.
	/// </summary>
	private static void DisableButtons ()
	{
		slotRefs.betGoldBarsButton.isEnabled = false;
		slotRefs.betBucksButton.isEnabled = false;
		slotRefs.spinButton.isEnabled = false;
		slotRefs.payTableBtn.isEnabled = false;
	}

	private static void EnableButtons ()
	{
		slotRefs.betGoldBarsButton.isEnabled = true;
		slotRefs.betBucksButton.isEnabled = true;
		slotRefs.spinButton.isEnabled = true;
		slotRefs.payTableBtn.isEnabled = true;
	}

	/// <summary>
	/// Skips the update unless the slot screen is the active UI and its references exist, so it can
	/// be called from elsewhere without touching missing labels.
	/// </summary>
	public static void RefreshLabels ()
	{
		if (cUI.activeId == cUI.UI.slotMachine && slotRefs != null && slotRefs.lblDiamonds != null) {
			slotRefs.lblDiamonds.text = cMasterPrefs.Instance.Diamonds.ToString ();
			slotRefs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString ();
			slotRefs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString ();
			slotRefs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString ();
			slotRefs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString ();
			slotRefs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString ();
			slotRefs.lblBetFactorCountMachine.text = cSlot.betFactor.ToString ();
			slotRefs.lblBetAmount.text = cSlot.betAmount.ToString ();
		}
	}

	/// <summary>
	/// Maps the gold-bar tier to factor and stake: 1 or lower gives 1 and 10, 2 gives 2 and 20, 3
	/// gives 4 and 40. Any value above 3 resets the index to 1 with 1 and 10.
	/// </summary>
	public static void UpdateBet ()
	{
		if (cSlot.betGoldFactorIndex > 3) {
			cSlot.betGoldFactorIndex = 1;
			cSlot.betFactor = 1;
			cSlot.betAmount = 10;
		} else if (cSlot.betGoldFactorIndex == 3) {
			cSlot.betFactor = 4;
			cSlot.betAmount = 40;
		} else if (cSlot.betGoldFactorIndex == 2) {
			cSlot.betFactor = 2;
			cSlot.betAmount = 20;
		} else if (cSlot.betGoldFactorIndex <= 1) {
			cSlot.betFactor = 1; 
			cSlot.betAmount = 10;
		}
		slotRefs.lblBetFactorCountMachine.text = cSlot.betFactor.ToString ();
		slotRefs.lblBetAmount.text = cSlot.betAmount.ToString ();
		slotRefs.betMode.spriteName = "Icon_goldBar_Small";
		slotRefs.betModeTotal.spriteName = "Icon_goldBar_Small";
		// The bet labels are already written above; RefreshLabels runs only when the currency
		// actually switches, to update the rest of the display.
		if (cSlot.isGoldBarSelected == false) {
			cSlot.isGoldBarSelected = true;
			cSlot.RefreshLabels ();
		}
	}

	/// <summary>
	/// Same tier mapping as UpdateBet but for bucks, at half the stake: 1 gives 1 and 5, 2 gives 2
	/// and 10, 3 gives 4 and 20, and above 3 resets to 1 and 5.
	/// </summary>
	public static void UpdateBetBucks ()
	{
		if (cSlot.betBucksFactorIndex > 3) {
			cSlot.betBucksFactorIndex = 1;
			cSlot.betFactor = 1;
			cSlot.betAmount = 5;
		} else if (cSlot.betBucksFactorIndex == 3) {
			cSlot.betFactor = 4;
			cSlot.betAmount = 20;
		} else if (cSlot.betBucksFactorIndex == 2) {
			cSlot.betFactor = 2;
			cSlot.betAmount = 10;
		} else if (cSlot.betBucksFactorIndex <= 1) {
			cSlot.betFactor = 1; 
			cSlot.betAmount = 5;
		}
		slotRefs.lblBetFactorCountMachine.text = cSlot.betFactor.ToString ();
		slotRefs.lblBetAmount.text = cSlot.betAmount.ToString ();
		slotRefs.betMode.spriteName = "Icon_buck_small";
		slotRefs.betModeTotal.spriteName = "Icon_buck_small";
		if (cSlot.isGoldBarSelected == true) {
			cSlot.isGoldBarSelected = false;
			cSlot.RefreshLabels ();
		}
	}
	static void UpdateTableSpecificTextures ()
	{
	}

	/// <summary>
	/// Blocked during a spin, while hiding the pay table is always allowed.
	/// </summary>
	public static void ShowPayTableDlg ()
	{
		if (isSpinning == false) {
			slotRefs.payTableDlgController.ShowPayTableDlg ();
		}
	}

	public static void HidePayTableDlg ()
	{
		slotRefs.payTableDlgController.HidePayTableDlg ();
	}

	/// <summary>
	/// Reset rewinds the animation before it is enabled and played forward, so each call restarts
	/// it from the beginning.
	/// </summary>
	public static void HighlightComingSoon ()
	{
		slotRefs.comingSoonAnim.Reset ();
		slotRefs.comingSoonAnim.enabled = true;
		slotRefs.comingSoonAnim.Play (true);
	}

	/// <summary>
	/// Runs one spin of a logging loop and appends one comma-separated line per spin: counter, the
	/// win flag, the prize and the three symbol names.
	/// </summary>
	private static void StartSimulation (bool isWin, string prize, string prizeSlot1Name, string prizeSlot2Name, string prizeSlot3Name)
	{

		// Adds the stake back to both currencies before the spin, so the deduction in SpinSlots
		// leaves the selected balance unchanged and the balance check never stops the loop.
		cMasterPrefs.Instance.GoldBars = cMasterPrefs.Instance.GoldBars + betAmount;
		cMasterPrefs.Instance.Dollars = cMasterPrefs.Instance.Dollars + cSlot.betAmount;

		string logString = counter + "," + isWin + "," + prize + "," + prizeSlot1Name + "," + prizeSlot2Name + "," + prizeSlot3Name;
		using (System.IO.StreamWriter sw = new System.IO.StreamWriter("/Users/sample.user/Desktop/SlotMachineSimulation.txt", true))
		{
			sw.WriteLine(logString);
		}
		counter++;
		// Each call starts another spin through SpinSlots; if a spin is already running, SpinSlots
		// returns without doing anything.
		SpinSlots ();
	}

	#endregion
}
