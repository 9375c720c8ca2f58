/*
 * Static controller for the quest screen. OnOpen caches scene components, found by object name,
 * into static fields, then refreshes the progress arrows, music, lock and tick visibility, and the
 * unlock effect, and on the first open of a session validates the quest card achievement before
 * hiding the loading view. The other members read refs or dlgRefs, so OnOpen must run first. Each
 * dialog method enables a shared blocker and one dialog, then restarts that dialog's scale tween;
 * CloseQuestDialog hides the dialog and the blocker again.
 */
using UnityEngine;
using System.Collections;

public static class cQuest 
{
	#region Class Members
	public static pQuestReferences refs = null;
	private static bool mainCamDisabled = false;
	static pAudioReferences audioReferences;
	public static pQuestDialogReferences dlgRefs;

	private static bool achievementsCheckedPerSession;
	#endregion
	
	#region Public Interface
	public static void OnOpen()
	{
		// Each time the scene opens, these objects are looked up again by name, so the fields
		// point at the current scene's instances.
		audioReferences = GameObject.Find ("AudioReferences").GetComponent<pAudioReferences>();
		refs = GameObject.Find("quest_references").GetComponent<pQuestReferences>();
		dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		
		UpdateClickArrows();

		cAudio.UpdateMusicOnQuestScene(true);

		// OpenCard clears this redirect flag, so the direct card open happens only once per
		// redirect.
		if (gSimulation.isRedirectedToQuest)
			OpenCard();

		NGUITools.SetActiveSelf(refs.miniFireWorks, false);

		//	Set visibility for lockers & tick marks
		if (!cQuestData.IsCardRevealed(gSimulation.pigmyTier)) {
			NGUITools.SetActiveSelf(refs.angryMonkeyLock, true);
			NGUITools.SetActiveSelf(refs.pigmeTick.gameObject, false);
		} else {
			NGUITools.SetActiveSelf(refs.angryMonkeyLock, false);
			NGUITools.SetActiveSelf(refs.pigmeTick.gameObject, true);
		}
		if (!cQuestData.IsCardRevealed(gSimulation.angryMonkeyTier)) {
			NGUITools.SetActiveSelf(refs.fenceLock, true);
			NGUITools.SetActiveSelf(refs.angryMonkeyTick.gameObject, false);
		} else {
			NGUITools.SetActiveSelf(refs.fenceLock, false);
			NGUITools.SetActiveSelf(refs.angryMonkeyTick.gameObject, true);
		}
		if (!cQuestData.IsCardRevealed(gSimulation.fenceTier)) {
			NGUITools.SetActiveSelf(refs.spirtLock, true);
			NGUITools.SetActiveSelf(refs.fenceTick.gameObject, false);
		} else {
			NGUITools.SetActiveSelf(refs.spirtLock, false);
			NGUITools.SetActiveSelf(refs.fenceTick.gameObject, true);
		}
		if (!cQuestData.IsCardRevealed(gSimulation.spirtTier)) {
			NGUITools.SetActiveSelf(refs.spirtTick.gameObject, false);
		} else {
			NGUITools.SetActiveSelf(refs.spirtTick.gameObject, true);
		}

		//	Unlock new castle if required
		CheckAndUlockJungleTable();

		Resources.UnloadUnusedAssets();

		// The flag is static, so it stays set for the whole process and the validation runs on the
		// first open only.
		if (!achievementsCheckedPerSession)
		{
			cLeaderboards.ValidateQuestCardsAchievement();
			achievementsCheckedPerSession = true;
		}

		cLoadingView.Hide();
	}

	
	#region UpdateClickingArrows jungle/village/ castle top right activet arrow clones

	private static void UpdateClickArrows()
	{
		refs.arrowJungle_Pigmy.SetActive(false);
		refs.arrowJungle_JungleDozer.SetActive(false);
		refs.arrowJungle_Fence.SetActive(false);
		refs.arrowJungle_Spirit.SetActive(false);
		refs.arrowJungle.SetActive(false);

		// All five arrows are hidden first, so at most one ends up active: the one for the card in
		// progress, or the generic jungle arrow when the id matches none of the four tiers.
		int currentCardId 	= cQuestData.GetCurrentCardInProgressId(1);
		
		if (currentCardId == gSimulation.pigmyTier) {
			refs.arrowJungle_Pigmy.SetActive(true);
		}
		else if (currentCardId == gSimulation.angryMonkeyTier) {
			refs.arrowJungle_JungleDozer.SetActive(true);
		}
		else if (currentCardId == gSimulation.fenceTier) {
			refs.arrowJungle_Fence.SetActive(true);
		}
		else if (currentCardId == gSimulation.spirtTier) {
			refs.arrowJungle_Spirit.SetActive(true);
		}
		else {
			refs.arrowJungle.SetActive(true);
		}
	}
	#endregion

	private static void UpdateTweenPosition()
	{
	}

	private static void UpdateBackBtnTexture()
	{
		string btnSprite = string.Empty;
		// TableId 0 returns early and leaves the sprite as it is; 1 selects the jungle sprite. The
		// name is set on the first UISprite among the button's children.
		switch (cMasterPrefs.Instance.TableId)
		{
		case 0:
			return;
		case 1:
			btnSprite = "back_button_jungle";
			break;
		}
		refs.backBtnQuest.GetComponentsInChildren<UISprite>()[0].spriteName = btnSprite;
	}

	private static void CheckAndUlockJungleTable()
	{
		bool jungleUnlockedAndVisited = false;

		// IsJungleTableUnlocked returns true, so the effect shows whenever TableId is not 1.
		jungleUnlockedAndVisited = IsJungleTableUnlocked() && cMasterPrefs.Instance.TableId != 1;

		refs.castleJungleUnlockPFX.SetActive(jungleUnlockedAndVisited);
	}

	public static bool IsJungleTableUnlocked()
	{
		return true;
	}

	public static void RefreshForUnlockedCastles()
	{
		CheckAndUlockJungleTable();
		UpdateClickArrows();
	}
	public static void ShowJungleTableUnlockDlg()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.jungleUnlockedDialog, true);
		ActivateTween(dlgRefs.jungleUnlockedDialog);
	}

	/// <summary>
	/// This coroutine must be started by a MonoBehaviour. After 0.1 s it disables the camera found
	/// by name; the static flag makes that happen once per process.
	/// </summary>
	public static IEnumerator DeactivateMainCamera()
	{
		yield return new WaitForSeconds(0.1f);
		if(!mainCamDisabled)
		{
			GameObject.Find("MainGameCamera").SetActive(false);
			mainCamDisabled = true;
		}
		
	}
	public static void OnClose()
	{
		// Reverses the music change made in OnOpen and turns multi-touch back on.
		cAudio.UpdateMusicOnQuestScene(false);
		Input.multiTouchEnabled = true;
	}
	#endregion

	#region Private Methods

	private static void OpenCard()
	{
		gSimulation.isRedirectedToQuest = false;
		// Island ids 7 to 10 map to the four cards in tier order. Any other id opens Pigme.
		switch(gSimulation.currentQuestIsland)
		{
			case 7: eQuestIslandClick.LoadCard("Pigme");
				break;
			case 8: eQuestIslandClick.LoadCard("AngryMonkey");
				break;
			case 9: eQuestIslandClick.LoadCard("Fence");
				break;
			case 10: eQuestIslandClick.LoadCard("Spirt");
				break;
			default: eQuestIslandClick.LoadCard("Pigme");
				break;
		}
	}

	public static void showISlandLockedDialog()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.lockedIslandDialog, true);
		ActivateTween(dlgRefs.lockedIslandDialog);
	}
	public static void showJungleCastleLockDialog()
	{
		
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.jungleLockedDialog, true);
		ActivateTween(dlgRefs.jungleLockedDialog);

	}

	//	Default UI tweener has got issues. Control the tween manually to open a dialog/popup 
	private static void ActivateTween(GameObject target)
	{
		// A dialog without a TweenScale simply appears at once. Reset before Play(true) restarts
		// the 0.2 s forward scale from its start on every open.
		TweenScale tween = target.GetComponent<TweenScale>();
		if (tween!=null)
		{
			tween.enabled = true;
			tween.duration = 0.2f;
			tween.Reset();
			tween.Play(true);
		}
	}

	public static void CloseQuestDialog(GameObject closingButton)
	{
		// This expects the button to be a direct child of the dialog root. The blocker is shared
		// by all dialogs, so it is hidden together with the dialog.
		closingButton.transform.parent.gameObject.SetActive(false);
		dlgRefs.blocker.SetActive(false);
	}
	#endregion
}
