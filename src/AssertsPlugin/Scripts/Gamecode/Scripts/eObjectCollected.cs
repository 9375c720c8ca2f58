/*
 * Collects whatever enters this trigger. Each object is scored by where it crossed the trigger,
 * then routed by tag to the matching banker call with sounds and HUD updates, and then destroyed.
 * Potions, prizes and event prefabs also leave a floating display copy spawned from the inactive
 * references. Prizes return early, so they skip the special-coin count and the shared destroy at
 * the end.
 */
using UnityEngine;

public class eObjectCollected : MonoBehaviour {
	pInactiveReferences inactiveRefs;
	void Awake()
	{
		// The references object is looked up once here, so it must exist in the scene when this
		// component wakes.
		inactiveRefs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject == null)
			return;
		
		Vector3 collisionPoint = collider.ClosestPointOnBounds(other.transform.position);
		// Points fall linearly from 1 at the trigger's minimum x edge to 0 at its maximum. For
		// example, with bounds min.x -2 and size.x 4, a crossing at x 1 gives 1 - 3/4 = 0.25.
		float points = 1.0f - ((collisionPoint.x - collider.bounds.min.x) /collider.bounds.size.x);
		
		if(other.gameObject.tag == "smallCoin" || other.gameObject.tag == "burntCoin")
		{
			cBanker.CollectCoin(points);
			cAudio.PlaySound(cAudio.Sound.coinCollect);
		}
		else if(other.gameObject.tag == "coin25")
		{
			cBanker.CollectCoin25(points);
			cAudio.PlaySound(cAudio.Sound.applause);
		}
		else if(other.gameObject.tag == "potion")
		{
			// The display potion is placed at a fixed height and keeps the original's local x and
			// z.
			Vector3 position = new Vector3(other.transform.localPosition.x,-1.69f,other.transform.localPosition.z);
			GameObject potion = (GameObject) Instantiate( inactiveRefs.potion, position, other.transform.rotation);	
			potion.gameObject.GetComponent<PrizeFloatAway>().enabled = true;		
			cBanker.CollectPotion(points);
			cAudio.PlaySound(cAudio.Sound.applause);
			cLeaderboards.ValidateInstantKarmaBankedAchievement();
		}
		else if(other.gameObject.tag == "bonusCoin")
		{
			cBanker.CollectBonusCoin(points);
			cHud.UpdateQuestBtnCounter();
		}
		else if(other.gameObject.tag == "premiumCoin")
		{
			cBanker.CollectPremiumCoin(points);
			cHud.UpdateQuestBtnCounter();
		}
		else if(other.gameObject.tag == "xpCoin") {
			cBanker.CollectXPCoin(points);
		}
		else if(other.gameObject.tag == "karmaCoin") {
			cBanker.CollectKarmaCoin(points);
		}
		else if(other.gameObject.tag == "prizeCoin") {
			cBanker.CollectPrizeCoin(points);
		}
		else if(other.gameObject.tag == "blitzCoin") {
			cBanker.CollectBlitzCoin(points);
		}
		else if(other.gameObject.tag == "jokerCoin") {
			cBanker.CollectJokerCoin(points);
		}		
		else if(other.gameObject.tag == "prize")
		{
			pOriginalPrizeState state = other.gameObject.GetComponent<pOriginalPrizeState>();
			// This flag stops a prize from being counted twice if it triggers again before it is
			// destroyed.
			if(state.ignoreTrigger) return;
			state.ignoreTrigger = true;
			
			mPoolPrize prize;
			prize.id = state.id;
			prize.color = state.color;
			prize.requiredCount = 1;
			
			cAudio.PlaySound(cAudio.Sound.applause);
			other.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
			cBanker.CollectPrize(state.id, state.color, points);
			
			Vector3 position = new Vector3(other.transform.localPosition.x,-1.6f,other.transform.localPosition.z);
			SpawnDummyPrize(state.id, state.color, position, other.transform.rotation);
			Destroy(other.gameObject);
			
			if(cTable.IsOceanTable()){
				cMasterPrefs.Instance.TotalPrizesOceanTable++;
			}
			
			cLeaderboards.ValidatePrizeAchievement();
			cHud.UpdateQuestBtnCounter();
			// Returning here skips the special-coin decrement and the destroy below.
			return;
		}
		else if(other.gameObject.tag == "portalCoin"){
			cBanker.CollectPortalCoin(points);
		}
		else if(other.gameObject.tag == "cometCoin"){
			cBanker.CollectCometCoin(points);
		}
		else if(other.gameObject.tag == "spinToken"){
			cBanker.CollectSpinToken(points);
			// Lowers the spin token counter as each token is collected.
			gSimulation.spinTokenCount--;
		}
		else if(other.gameObject.tag == "EventPrefab")
        {
            cHud.HideEventParticlesInScene();
            pOriginalPrizeState state = other.gameObject.GetComponent<pOriginalPrizeState>();
            // These two calls run before the guard, so they repeat on every entry of the same
            // prefab.
            cAudio.UpdateMusic();
            if (state.ignoreTrigger) return;
            state.ignoreTrigger = true;
            Vector3 position = new Vector3(other.transform.localPosition.x, -1.6f, other.transform.localPosition.z);
            GameObject bigPrize = (GameObject)Instantiate(inactiveRefs.eventPrefab, position, other.transform.rotation);
            bigPrize.GetComponent<PrizeFloatAway>().enabled = true;            
            cHudDialogs.ShowEventRewardsCollectDialog();                        
		}
        
		// Keeps the table's special-coin count in step with the coins collected; prizes never
		// reach this point.
		if(cSpawner.isSpecialCoin(other.gameObject.tag)){
			gSimulation.tableSpecialCoinCount--;
		}
		
		// this is so that the fence screen falls down but not the object
		if(other.gameObject.tag != "jungleFence"){
			Destroy(other.gameObject);
		}
		
	}
	
	/// <summary>
	/// Spawns the floating copy of a collected prize. prizeId picks one of ten prefab arrays and
	/// color indexes into it. An id outside 1 to 10 leaves prize null, so the last line throws a
	/// NullReferenceException; a color outside the array throws an index error.
	/// </summary>
	void SpawnDummyPrize(int prizeId, int color, Vector3 position, Quaternion rotation)
	{
		GameObject prize = null;
		if(prizeId == 1){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeOne[color], position, rotation);
		}
		else if(prizeId == 2){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeTwo[color], position, rotation);
		}
		else if(prizeId == 3){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeThree[color], position, rotation);
		}
		else if(prizeId == 4){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeFour[color], position, rotation);
		}
		else if(prizeId == 5){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeFive[color], position, rotation);
		}
		else if(prizeId == 6){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeSix[color], position, rotation);
		}
		else if(prizeId == 7){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeSeven[color], position, rotation);
		}
		else if(prizeId == 8){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeEight[color], position, rotation);
		}
		else if(prizeId == 9){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeNine[color], position, rotation);
		}
		else if(prizeId == 10){			
			prize = (GameObject) Instantiate( inactiveRefs.prizeTen[color], position, rotation);
		}
		prize.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
	}
		
}
