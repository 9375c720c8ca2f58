/*
 * Instantiates coin, spin-token and prize prefabs into the scene and records every spawn through
 * RegisterSpawn in the current table's item list (ocean or jungle), keeping the spin-token and
 * special-coin counters that cap later spawns. TickSpawns is meant to be called repeatedly. It
 * drains three queues of batched spawns one item at a time with a minimum gap. Then, at most once
 * a second and only soon after a tap drop, it rolls for special coins and spin tokens and runs the
 * zombie conversion. Initialize must run before ticking, since it resolves coinRefData and the
 * zombie helper. Saved tables are rebuilt through LoadSavedSpawns, and GetPrefab maps stored names
 * back to prefabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Malee;
using Malee.Stuff;
using DebugUtility;
using Debug = DebugUtility.Debug;

public static class cSpawner {

	/// <summary>
	/// Holder of every prefab reference used here, taken from the scene object named
	/// "InactiveReferences". It is null until Initialize, SpawnDefaultTable or GetPrefab looks it
	/// up.
	/// </summary>
	public static pInactiveReferences coinRefData;

	/// <summary>
	/// Time of the last tap drop. TickSpawns only runs idle spawns while less than
	/// gSimulation.spawnIdleWindow has passed since this stamp.
	/// </summary>
	public static float lastDropStamp = 0;
	public static float lastPrizeSpawnStamp = 0;

	/// <summary>
	/// Each queue is served front first. The matching current* field holds the batch being worked
	/// on, and a batch leaves its queue only after it is used up.
	/// </summary>
	public static List<mMultiSpawnBlitz> multiSpawnBlitzQ = new List<mMultiSpawnBlitz>();
	public static List<mMultiSpawnPrize> multiSpawnPrizeQ = new List<mMultiSpawnPrize>();
	public static List<mMultiSpawnSpecial> multiSpawnSpecialQ = new List<mMultiSpawnSpecial>();
	public static mMultiSpawnBlitz currentMultiSpawnBlitz;
	public static mMultiSpawnPrize currentMultiSpawnPrize;
	public static mMultiSpawnSpecial currentMultiSpawnSpecial;
	public static float lastMultiBlitzStamp;
	public static int maxMultiBlitz;
	public static int multiBlitzCount;
	public static bool doMultiBlitz;

	public static void Initialize () {
		// Backdating by the whole window blocks idle spawns until the first tap drop. With a
		// window of 10 and Time.time 50, the stamp becomes 40. At 50.1 the gap is 10.1, which is
		// greater than 10, so TickSpawns returns before the idle section until DropTapCoin
		// refreshes the stamp.
		lastDropStamp = Time.time - gSimulation.spawnIdleWindow;
		lastPrizeSpawnStamp = Time.time;

		if (coinRefData == null) {
			coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		}
		// TickZombies and the zombie warning methods use helper, so they fail if Initialize has
		// not run.
		helper = coinRefData.zombieHelper.GetComponent<ZombieHelper>();
	}

	public static void TickSpawns () {
		
		float timeNow = Time.time;

		// Coin drop spawns.
		if (multiSpawnBlitzQ.Count > 0) {
			// The head is latched only when empty, so one batch carries over across calls. It is
			// the same object as the queue entry, so count and lastStamp changes persist.
			if (currentMultiSpawnBlitz == null) {
				currentMultiSpawnBlitz = multiSpawnBlitzQ[0];
			}
			// A new batch has lastStamp 0, so its first coin drops at once. With count 3, coins
			// drop at t, about t+0.25 and about t+0.5. The next eligible call finds count 0 and
			// dequeues the batch, so removal also waits out the gap.
			if ((timeNow - currentMultiSpawnBlitz.lastStamp) > 0.25f) {
				if (currentMultiSpawnBlitz.count > 0) {
					DropSpawn(coinRefData.coinSmall);
					currentMultiSpawnBlitz.count--;
					currentMultiSpawnBlitz.lastStamp = timeNow;
				}
				else {
					// Clearing the head before RemoveAt lets the next call latch the new front
					// entry.
					currentMultiSpawnBlitz = null;
					multiSpawnBlitzQ.RemoveAt(0);
				}
			}
		}

		// Prize table spawns.		
		if (multiSpawnPrizeQ.Count > 0) {
			if (currentMultiSpawnPrize == null) {
				currentMultiSpawnPrize = multiSpawnPrizeQ[0];
			}

			// Prize batches are spaced more than 0.3 s apart. Passing true to DoPrizeSpawn
			// instantiates each prize directly through AddPrize instead of spawning a prize box.
			if ((timeNow - currentMultiSpawnPrize.lastStamp) > 0.3f) {
				if (currentMultiSpawnPrize.index < currentMultiSpawnPrize.prizePrefabs.Count) {
					GameObject prefab = currentMultiSpawnPrize.prizePrefabs[currentMultiSpawnPrize.index];
					currentMultiSpawnPrize.index++;
					cAudio.PlaySound(cAudio.Sound.prizeDrop);
					currentMultiSpawnPrize.lastStamp = timeNow;
					DoPrizeSpawn(prefab, true);
					
				}			
				else {
					currentMultiSpawnPrize = null;
					multiSpawnPrizeQ.RemoveAt(0);
				}
			}
		}

		// Special coin spawns
		if (multiSpawnSpecialQ.Count > 0) {
			if (currentMultiSpawnSpecial == null) {
				currentMultiSpawnSpecial = multiSpawnSpecialQ[0];
			}
			if ((timeNow - currentMultiSpawnSpecial.lastStamp) > 0.25f) {
				// Special coin ids are walked by index and turned into prefabs by the batch's own
				// GetPrefab. The batch's prefabs field is set to coinRefData in MultiSpecialSpawn.
				if (currentMultiSpawnSpecial.index < currentMultiSpawnSpecial.coinIds.Count) {
					int coinId = currentMultiSpawnSpecial.coinIds[currentMultiSpawnSpecial.index];
					currentMultiSpawnSpecial.index++;
					currentMultiSpawnSpecial.lastStamp = timeNow;
					DropSpawn(currentMultiSpawnSpecial.GetPrefab(coinId));
				}
				else {
					currentMultiSpawnSpecial = null;
					multiSpawnSpecialQ.RemoveAt(0);
				}
			}
		}

		// Player idle spawns.
		if ((timeNow - gSimulation.spawnSecondStamp) < 1) {
			return;
		}			
		if ((timeNow - lastDropStamp) > gSimulation.spawnIdleWindow) {
			return;
		}
		gSimulation.spawnSecondStamp = timeNow;
		// The one-second stamp has already advanced at this point, so calls made on another screen
		// still use up that second without spawning.
		if (cUI.activeId == cUI.UI.mainMenu) {
			TickSpecialCoins();
			TickSpinTokens();
			TickZombies();
		}
	}

	/// <summary>
	/// The batch keeps a reference to the caller's list, not a copy, so changing the list later
	/// changes what is dropped. lastStamp 0 makes the first coin drop on the next tick.
	/// </summary>
	public static void MultiSpecialSpawn (List<int> pCoinIds) {
		mMultiSpawnSpecial mss = new mMultiSpawnSpecial ();
		mss.index = 0;
		mss.lastStamp = 0;
		mss.coinIds = pCoinIds;
		mss.prefabs = coinRefData;
		multiSpawnSpecialQ.Add(mss);		
	}

	public static void MultiPrizeSpawn (List<int> pPrizeIds) {
		mMultiSpawnPrize msl = new mMultiSpawnPrize ();
		msl.index = 0;
		msl.lastStamp = 0;
		msl.prefabs = coinRefData;
		msl.loadPrefabs(pPrizeIds);
		multiSpawnPrizeQ.Add(msl);		
	}

	/// <summary>
	/// Queues count drops of coinSmall. A count of 0 still enqueues a batch, which is removed on
	/// its first eligible tick without dropping anything.
	/// </summary>
	public static void MultiBlitzSpawn (int count) {
		mMultiSpawnBlitz msl = new mMultiSpawnBlitz ();
		msl.count = count;
		msl.lastStamp = 0;
		multiSpawnBlitzQ.Add(msl);		
	}

	/// <summary>
	/// Takes the next prize from cNextBarPrize, reports it to analytics and resolves its prefab.
	/// Passing false spawns a PrizeBox instead of the prize itself. The prize prefab is only kept
	/// in currentPrize for a later AddPrize call. The next random prize is picked afterwards, so
	/// the one spawned here is the one that was pending.
	/// </summary>
	public static void SpawnPrize () {

		mNextPrize next = cNextBarPrize.GetNextPrize();
		
		cAnalyticsInterface.PlayAreaPrize(next.prizeId, next.prizeColor);
		
		GameObject prizePrefabGO = GetPrizePrefabObject(next.prizeId, next.prizeColor);
		bool isPrizeBoxSpawn = false;
		GameObject prize = DoPrizeSpawn(prizePrefabGO, isPrizeBoxSpawn);
		
		cNextBarPrize.DecideNextRandomPrize();
	}
	
	/// <summary>
	/// prizeId 1 to 10 selects the prize set, and color indexes into it. Any other id falls back to
	/// prizeOne. An out-of-range color is not checked here.
	/// </summary>
	public static GameObject GetPrizePrefabObject(int prizeId, int color)
	{
		GameObject prizePrefab = null;
		
		switch (prizeId) {
		case 1:
			prizePrefab = coinRefData.prizeOne[color];
			break;
		case 2:
			prizePrefab = coinRefData.prizeTwo[color];
			break;
		case 3:
			prizePrefab = coinRefData.prizeThree[color];
			break;
		case 4:
			prizePrefab = coinRefData.prizeFour[color];
			break;
		case 5:
			prizePrefab = coinRefData.prizeFive[color];
			break;
		case 6:
			prizePrefab = coinRefData.prizeSix[color];
			break;
		case 7:
			prizePrefab = coinRefData.prizeSeven[color];
			break;
		case 8:
			prizePrefab = coinRefData.prizeEight[color];
			break;
		case 9:
			prizePrefab = coinRefData.prizeNine[color];
			break;
		case 10:
			prizePrefab = coinRefData.prizeTen[color];
			break;
		default:
			prizePrefab = coinRefData.prizeOne[color];
			break;
		}
		
		return prizePrefab;
	}
	
	public static void TickSpinTokens () {
		// spinTokenCount is raised by RegisterSpawn for each spawn tagged "spinToken", so this cap
		// counts tokens from every spawn path. Random.value lies in 0..1, so a prob of 0.05 spawns
		// on about 5% of idle ticks.
		if (gSimulation.spinTokenCount >= gSimulation.maxSpinToken) {
			return;
		}
		float prob = gEconomy.wheelSettings.spinTokenSpawnProb;
		if (UnityEngine.Random.value < prob) {
			GameObject spawn = cSpawner.TableSpawn(coinRefData.spinToken);
			cAudio.PlaySound(cAudio.Sound.specialAppear);
			
			Quaternion quaternion = Quaternion.Euler(0,0,0);
			
			// Parenting the effect to the token makes it follow the token and get destroyed with
			// it.
			GameObject particleObject = (GameObject)GameObject.Instantiate(coinRefData.pfx_special_spawn, spawn.transform.position, quaternion);
			particleObject.transform.parent = spawn.transform;
		}
	}

	/// <summary>
	/// The spawn chance is the level's base probability plus the value1 of special upgrade 4 at the
	/// player's level. With a base of 0.1 and upgrade level 2, the key is "4_2". If value1 is 0.05,
	/// a special coin is attempted when the roll is below 0.15.
	/// </summary>
	public static void TickSpecialCoins () {
		if (gSimulation.tableSpecialCoinCount >= gSimulation.maxSpecialCoinSpawn) {
			return;
		}

		int upgradeLevel = cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 4);
		float prob = gEconomy.levels[cMasterPrefs.Instance.Level].specialSpawnProbability;
		string key = 4 + "_" + upgradeLevel;
		prob += gEconomy.upgradesSpecial[key].value1;

		float random = UnityEngine.Random.value;

		if (random < prob) {
			// roll for the special
			string chip1 = GetLevelBasedKey(1);
			float spawnRate1 = gEconomy.upgradesChip[chip1].spawnRate;

			string chip2 = 2 + "_1";
			float spawnRate2 = gEconomy.upgradesChip[chip2].spawnRate + spawnRate1;

			string chip3 = 3 + "_1";
			float spawnRate3 = gEconomy.upgradesChip[chip3].spawnRate + spawnRate2;

			string chip4 = 4 + "_1";
			float spawnRate4 = gEconomy.upgradesChip[chip4].spawnRate + spawnRate3;

			string chip5 = 5 + "_1";
			float spawnRate5 = gEconomy.upgradesChip[chip5].spawnRate + spawnRate4;

			string chip6 = 6 + "_1";
			float spawnRate6 = gEconomy.upgradesChip[chip6].spawnRate + spawnRate5;

			string chip7 = 7 + "_1";
			float spawnRate7 = gEconomy.upgradesChip[chip7].spawnRate + spawnRate6;

			string chip8 = 8 + "_1";
			float spawnRate8 = gEconomy.upgradesChip[chip8].spawnRate + spawnRate7;

			string chip9 = GetLevelBasedKey(9);
			float spawnRate9 = gEconomy.upgradesChip[chip9].spawnRate + spawnRate8;

			string chip10 = 10 + "_1";
			float spawnRate10 = gEconomy.upgradesChip[chip10].spawnRate + spawnRate9;


			float r = UnityEngine.Random.value;

			GameObject coin = null;

			if (r < spawnRate1) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeBonus);
			}
			else if (r < spawnRate2) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeXP);
			}
			else if (r < spawnRate3) {
				// disabled
				coin = null;
			}
			else if (r < spawnRate4) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeKarma);
			}
			else if (r < spawnRate5) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeBlitz);
			}
			else if (r < spawnRate6) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeComet);
			}
			else if (r < spawnRate7) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeSidePortal);
			}
			else if (r < spawnRate8) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypePrize);
			}
			else if (r < spawnRate9) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypePremium);
			}
			else if (r < spawnRate10) {
				coin = cSpawner.MorphSpawn(coinRefData.coinTypeJoker);
			}
			else {
				coin = null;
			}

			// coin is also null when MorphSpawn finds no eligible basic coin, in which case no
			// sound or effect plays.
			if (coin == null) {
				return;
			}

			cAudio.PlaySound(cAudio.Sound.specialAppear);
			
			Quaternion quaternion = Quaternion.Euler(0,0,0);
			
			GameObject particleObject = (GameObject)GameObject.Instantiate(coinRefData.pfx_special_spawn, coin.transform.position, quaternion);
			particleObject.transform.parent = coin.transform;
			GameObject.Destroy(coin.GetComponent<eCoinLand>()); // prevent chip spawn while falling		
		}
	}

	/// <summary>
	/// Builds the upgrade key "&lt;chipId&gt;_&lt;upgrade level&gt;". For example, chip 9 at
	/// upgrade level 3 gives "9_3".
	/// </summary>
	public static string GetLevelBasedKey (int chipId) {
		return chipId + "_" + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, chipId); 
	}

	public static void SpawnBonusCoin () {
		cAudio.PlaySound(cAudio.Sound.bonusSpawn);
		cSpawner.DropSpawn(coinRefData.coinTypeBonus);
	}

	/// <summary>
	/// Places the prefab at the fixed height dropSpawnY and at a uniformly random point inside the
	/// drop rectangle. With dropMinX -4, dropMaxX -1 and f2 0.5, x is -2.5. The prefab must carry a
	/// pCoinState and a rigidbody, which is given a downward velocity of 2.
	/// </summary>
	public static void DropSpawn (GameObject prefab) {
		Vector3 pos = new Vector3();
		pos.y = gSimulation.dropSpawnY;

		float f1 = UnityEngine.Random.value;
		pos.z = gSimulation.dropMinZ + f1 * (gSimulation.dropMaxZ - gSimulation.dropMinZ);

		float f2 = UnityEngine.Random.value;
		pos.x = gSimulation.dropMinX + f2 * (gSimulation.dropMaxX - gSimulation.dropMinX);

		Quaternion quaternion = Quaternion.Euler(0,0,0);
		GameObject coin = (GameObject)GameObject.Instantiate(prefab, pos, quaternion);
		pCoinState state = coin.GetComponent<pCoinState>();
		state.canPlaySound = true;
		coin.rigidbody.velocity = new Vector3(0,-2,0);

		RegisterSpawn(prefab, coin);
	}

	/// <summary>
	/// Three prize drop zones share one index. Zone 0 spans x -3.341257 to -2.2795 at z -2.2035.
	/// GetPrizeDropPosition uses the current zone and then advances, wrapping after index 2, so
	/// successive prizes go to zones 0, 1, 2, 0 and so on.
	/// </summary>
	private static float[] pdzMinX = new float[] {-3.341257f, -3.341257f, -4.299432f};
	private static float[] pdzMaxX = new float[] {-2.2795f, -2.2795f, -1.347226f};

	private static float[] pdzZ = new float[] {-2.2035f, -0.02818966f, 2.095326f};

	const int maxPrizeDropZoneIndex = 2;
	static int lastPrizeDropZoneIndex = 0;
	private static Vector3 GetPrizeDropPosition() {
		Vector3 pos = new Vector3();
		pos.x = pdzMinX[lastPrizeDropZoneIndex] + UnityEngine.Random.value * (pdzMaxX[lastPrizeDropZoneIndex] - pdzMinX[lastPrizeDropZoneIndex]);
		// Prizes start higher than table coins (1.2 in TableSpawn) and fall onto the table.
		pos.y = 4.0f;
		pos.z = pdzZ[lastPrizeDropZoneIndex];
		lastPrizeDropZoneIndex++;
		if (lastPrizeDropZoneIndex > maxPrizeDropZoneIndex)
			lastPrizeDropZoneIndex = 0;
		return pos;
	}

	/// <summary>
	/// A random yaw between -30 and 30 degrees, with no pitch or roll.
	/// </summary>
	private static Vector3 GetPrizeDropRotation() {
		return new Vector3(0, UnityEngine.Random.Range(-30f, 30f), 0);
	}

	/// <summary>
	/// State shared between DoPrizeSpawn and AddPrize. Each DoPrizeSpawn overwrites it, so any
	/// later AddPrize without an explicit prefab uses the most recently chosen prize and rotation.
	/// </summary>
	static GameObject currentPrize;
	static Vector3 currentPrizePos;
	static Vector3 currentPrizeRot;
	public static GameObject DoPrizeSpawn (GameObject objPrefab, bool isPrizeBoxSpawn) {

		currentPrize = objPrefab;

		//************
		// Table Area
		//************
		currentPrizePos = GetPrizeDropPosition();
		currentPrizeRot = GetPrizeDropRotation();
		
		GameObject PB = null;
		// true instantiates the prize itself at the drop position. false instantiates the PrizeBox
		// prefab and returns the box, leaving the prize in currentPrize.
		if (isPrizeBoxSpawn) {
			PB = AddPrize(currentPrizePos, true);
		} else {
			PB = ExecPrizeBoxSpawn(currentPrizePos, currentPrizeRot);
		}
		return PB;
	}

	public static GameObject ExecPrizeBoxSpawn(Vector3 pos, Vector3 rot) {
		Quaternion q = Quaternion.Euler(rot);
		
		GameObject prefab = coinRefData.PrizeBox;
		return (GameObject)GameObject.Instantiate(prefab, pos, q);
	}

	/// <summary>
	/// There are three cases. With isPrizeBoxSpawn, currentPrize goes at pos unchanged. Without it
	/// and with no prefab, currentPrize goes at pos with y forced to 0.2. With an explicit prefab,
	/// that prefab goes at pos. Every case uses currentPrizeRot for rotation.
	/// </summary>
	public static GameObject AddPrize(Vector3 pos, bool isPrizeBoxSpawn = false, GameObject prizePrefab = null) {
		Quaternion q = Quaternion.Euler(currentPrizeRot);

		// check if we are spawning with prizeboxspawn or from animate prize
		GameObject prizeToUse;
		Vector3 position;
		if (isPrizeBoxSpawn)
		{
			prizeToUse = currentPrize;
			position = pos;
		} else {
			if (prizePrefab == null) {
				prizeToUse = currentPrize;
				position = new Vector3(pos.x, 0.2f, pos.z);
			} else {
				prizeToUse = prizePrefab;
				position = pos;
				
			}
		}
		
		GameObject obj = (GameObject)GameObject.Instantiate(prizeToUse, position, q);
		GameObject particleObject = null;

		if (prizeToUse != coinRefData.eventPrefab)
		{
			CreateQuestIndicatorIfQuestPrize(obj);
		}


		// Assumes the prize's first child has a renderer. The spawn effect is placed at the top of
		// that child's bounds (center.y + extents.y) at the child's x and z.
		GameObject celebrationParticles = obj.transform.GetChild(0).gameObject;
		Vector3 particlesPosition = new Vector3(celebrationParticles.transform.position.x,
		                                        celebrationParticles.renderer.bounds.center.y + celebrationParticles.renderer.bounds.extents.y,
		                                        celebrationParticles.transform.position.z);
		particleObject = (GameObject)GameObject.Instantiate(coinRefData.pfx_prizeSpawn, particlesPosition, q);
		particleObject.transform.parent = obj.transform;
		
		//Add the spawned prize to the cSpawner
		RegisterSpawn(prizeToUse, obj);
		
		cAudio.PlaySound(cAudio.Sound.prizeDrop);
		return obj;
	}

	private static void CreateQuestIndicatorIfQuestPrize(GameObject prizeGO)
	{
		pOriginalPrizeState prizeState = prizeGO.GetComponent<pOriginalPrizeState>();
		// Logs and returns when the component is missing, so such prizes get no quest indicator.
		if (prizeState == null) { Debug.LogError("pOriginalPrizeState is not added on object"); return;}

		bool isImportantPrize = cPrizeData.IsImportantPrize(cMasterPrefs.Instance.TableId, prizeState.id, prizeState.color);
		if (isImportantPrize)
		{
			// Loads the indicator from Resources, clones it, and lets it attach to the prize's
			// transform.
			GameObject prizeIndicatorPrefab = UnityEngine.Object.Instantiate(Resources.Load("QuestPrizeIndicatorPrefab")) as GameObject;
			prizeIndicatorPrefab.GetComponent<QuestPrizeIndicator>().Initialize(prizeGO.transform);
		}
	}

	/// <summary>
	/// Replaces a random live basic coin with coinPrefab at the same position, with zero rotation.
	/// Candidates are entries from a prefab named "Basic" whose x is within the edge spawn limits
	/// and whose z is at least edgeSpawnMinZ. edgeSpawn also requires z at or above edgeSpawnZ.
	/// Otherwise magnetSpawn limits x to -4..-1.8 and z to 4.1..5.3. Returns null when no coin
	/// qualifies.
	/// </summary>
	public static GameObject MorphSpawn (GameObject coinPrefab, bool edgeSpawn = false, bool magnetSpawn = false) {
		
		List<mTableInstance> list = new List<mTableInstance>();
		List<mTableInstance> tableSpawnItems = null;
		if(cTable.IsOceanTable()){
			tableSpawnItems = gSimulation.tableItems_Ocean;
		}else if(cTable.IsJungleTable()){
			tableSpawnItems = gSimulation.tableItems_Jungle;
		}
		
		foreach (mTableInstance tableItem in tableSpawnItems) {
			// Unity objects compare equal to null once destroyed, so morphed or removed coins stay
			// in the lists as dead entries and are skipped here.
			if (tableItem.instance == null) {
				continue;
			}
			// check for outside of b point
			Vector3 tip = tableItem.instance.transform.position;
			if (tip.x < gSimulation.edgeSpawnMinX || tip.x > gSimulation.edgeSpawnMaxX) {
				continue;
			}
			if (tip.z < gSimulation.edgeSpawnMinZ) {
				continue;
			}

			// only morph basic
			if (tableItem.prefabName == "Basic") {
				if (edgeSpawn) {
					if (tip.z < gSimulation.edgeSpawnZ) {
						continue;
					}
				}
				else if (magnetSpawn) {
					if (tip.x < -4.0f || tip.x > -1.8f) {
						continue;
					}
					if (tip.z > 5.3f || tip.z < 4.1f) {
						continue;
					}
				}

				list.Add(tableItem);
			}
		}

		if (list.Count == 0) {
			return null;
		}
		
		// morph the data.
		int indice = UnityEngine.Random.Range(0, list.Count);
		GameObject coin = list[indice].instance;
		Vector3 pos = coin.transform.position;
		// The old entry stays in the table list and reads as null once destroyed. The new coin is
		// registered by DoSpawn.
		GameObject.Destroy(coin);
		
		// spawn new.
		Quaternion quaternion = Quaternion.Euler(0,0,0);
		return DoSpawn(coinPrefab, pos, quaternion);
	}

	/// <summary>
	/// Spawns count spin tokens through TableSpawn. Unlike TickSpinTokens, it does not check
	/// maxSpinToken, although each spawn still raises spinTokenCount.
	/// </summary>
	public static void SpawnWellcomeBackAward (int count) {
		for (int i=0; i<count; i++) { // spawn spin tokens
			TableSpawn(coinRefData.spinToken);
		}
	}


	/// <summary>
	/// Picks a random point at height 1.2, with x in -4.4..-1.3 and z in -0.1..4.3. For example, f1
	/// 0.5 gives x -2.85 and f2 0.5 gives z 2.1.
	/// </summary>
	public static GameObject TableSpawn (GameObject coinPrefab) {
		
		Vector3 pos = new Vector3();
		pos.y = 1.2f;
		
		float f1 = UnityEngine.Random.value;
		pos.x = -4.4f + f1 * 3.1f;
		
		float f2 = UnityEngine.Random.value;
		pos.z = -0.1f + f2 * 4.4f;
		
		Quaternion quaternion = Quaternion.Euler(0,0,0);
		
		return DoSpawn(coinPrefab, pos, quaternion);
	}

	public static GameObject DoSpawn (GameObject prefab, Vector3 pos, Quaternion rot, bool removeAudio = false) {
		GameObject obj = (GameObject)GameObject.Instantiate(prefab, pos, rot);
		// When removeAudio is set, the eCoinLand component is destroyed if present, as on every
		// restored or default-layout coin.
		if (removeAudio) {
			eCoinLand coinLand =  obj.GetComponent<eCoinLand>();
			if(coinLand != null ){
				GameObject.Destroy(obj.GetComponent<eCoinLand>());
			}
		}
		RegisterSpawn(prefab, obj);
		return obj;
	}

	/// <summary>
	/// Records the prefab's name and tag, not the instance's, so GetPrefab can map saved names
	/// back. On neither table the entry is not stored, but the counters below still change. These
	/// counters only ever increase in this code.
	/// </summary>
	public static void RegisterSpawn (GameObject prefab, GameObject instance) {
		mTableInstance tableInstance = new mTableInstance();
		tableInstance.prefabName = prefab.name;
		tableInstance.instance = instance;			
		tableInstance.tag = prefab.tag;

		if(cTable.IsOceanTable()){
			gSimulation.tableItems_Ocean.Add(tableInstance);
		}else if(cTable.IsJungleTable()){
			gSimulation.tableItems_Jungle.Add(tableInstance);
		}

		if (tableInstance.tag == "magnetCoin") {
			magnetSpawned = true;
		}
		else if (tableInstance.tag == "spinToken") {
			gSimulation.spinTokenCount++;
		}
		else if (isSpecialCoin(tableInstance.tag)) {
			gSimulation.tableSpecialCoinCount++;
		}		
	}

	public static void LoadSavedSpawns () {
		List<mTableItemState> tableItemsList = null;
		
		if(cTable.IsOceanTable()){
			tableItemsList = cMasterPrefs.Instance.OceanTableItems;
		}else if(cTable.IsJungleTable()){			
			tableItemsList = cMasterPrefs.Instance.JungleTableItems;
		}
		
		if (tableItemsList != null) {
			// An empty save lays out the default coins first. Those are registered by DoSpawn, and
			// the empty loop that follows adds nothing.
			if (tableItemsList.Count == 0) SpawnDefaultTable();
			LoadSpawnsOnTable(tableItemsList);
			cAudio.UpdateMusic();
		} else {
			Debug.LogError("Table items not found for tableId : " + cMasterPrefs.Instance.TableId);
		}
	}

	/// <summary>
	/// Inactive clone of coinSmall parked at (100,100,100) and used as the template for basic
	/// coins. It is rebuilt if destroyed, and coinRefData must already be set.
	/// </summary>
	private static GameObject cachedCoinObject = null;
	public static GameObject GetCacheCoinGO() {
		if (cachedCoinObject == null) {
			cachedCoinObject = (GameObject)GameObject.Instantiate(coinRefData.coinSmall);
			cachedCoinObject.transform.position = Vector3.one * 100;
			cachedCoinObject.SetActive(false);
		}
		return cachedCoinObject;
	}

	
	/// <summary>
	/// Entries whose name GetPrefab does not know are skipped. Every restored object has eCoinLand
	/// removed and is registered under its prefab, so its saved name survives the next save.
	/// </summary>
	private static void LoadSpawnsOnTable(List<mTableItemState> tableItemsList) {
		foreach (mTableItemState state in tableItemsList) {
			GameObject prefab = GetPrefab(state.prefabName);
			if (prefab == null) continue;

			GameObject obj = null;
			if (state.prefabName == "Basic") {
				// basic coins are cloned from the cached inactive coin
				obj = (GameObject) GameObject.Instantiate(GetCacheCoinGO(), state.GetPosition(), state.GetRotation());
				// A clone of an inactive template starts inactive, so it must be switched on.
				obj.SetActive(true);
			} else {
				obj = (GameObject) GameObject.Instantiate(prefab, state.GetPosition(), state.GetRotation());
			}

			eCoinLand coinLand =  obj.GetComponent<eCoinLand>();
			if(coinLand != null ){
				GameObject.Destroy(obj.GetComponent<eCoinLand>());
			}

			// Restoring the "Mexican" event prefab also brings back the event particles.
			if(prefab.name == "Mexican")
			{
				cHud.ShowEventParticlesInScene();
			}
			RegisterSpawn(prefab, obj);
		}
	}

	/// <summary>
	/// Clones the cached template at the tap point with a 22.5 degree yaw and gives it a vertical
	/// velocity of gSimulation.dropVelcotityY. It is registered as coinSmall so it counts as a
	/// basic coin. Refreshing lastDropStamp opens the idle-spawn window checked in TickSpawns.
	/// </summary>
	public static void DropTapCoin (Vector3 dropPoint) {

		Quaternion quaternion = Quaternion.Euler(0,22.5f,0);

		GameObject coin = (GameObject)GameObject.Instantiate(GetCacheCoinGO(), dropPoint, quaternion);
		coin.SetActive(true);
		pCoinState state = coin.GetComponent<pCoinState>();
		state.canPlaySound = true;
		coin.rigidbody.velocity = new Vector3(0, gSimulation.dropVelcotityY, 0);
		
		RegisterSpawn(coinRefData.coinSmall, coin);
		
		cBanker.DoTapCoinDropCalculations();

		lastDropStamp = Time.time;
	}


	/// <summary>
	/// Lays out 50 basic coins with a 22.5 degree yaw. A 6 by 6 grid runs from x -1.1 to -4.6 and z
	/// 5 to 1.5 in steps of 0.7. Below it are rows at z 0.8 (5 coins from x -1.45), z 0.1 (5 from
	/// -1.45) and z -0.6 (4 from -1.8). DoSpawn with true strips eCoinLand from each coin.
	/// </summary>
	public static void SpawnDefaultTable() {
		if (coinRefData == null) {
			coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		}
		Quaternion quaternion = Quaternion.Euler(0,22.5f,0);
		
		float y = -0.6859702f;
		
		// A5
		float x = -1.1f;
		float z = 5f;
		
		float dropStep = 0.7f;
		float startX = x;
		float startZ = z;
		GameObject coinPrefab = coinRefData.coinSmall;
		
		// large squares
		for(int i=0; i<6; i++) {
			for(int j=0; j<6; j++) {
				Vector3 pos = new Vector3(startX, y, startZ);
				DoSpawn(coinPrefab, pos, quaternion, true);
				startX -= dropStep;
			}
			startZ -= dropStep;
			startX = x;
		}
		
		// bottom rows
		startX -= dropStep/2.0f;
		for (int i=0; i<5; i++) {
			Vector3 pos = new Vector3(startX, y, startZ);
			DoSpawn(coinPrefab, pos, quaternion, true);
			startX -= dropStep;
		}
		
		startZ -= dropStep;
		startX = x - dropStep/2.0f;
		for (int i=0; i<5; i++) {
			Vector3 pos = new Vector3(startX, y, startZ);
			DoSpawn(coinPrefab, pos, quaternion, true);
			startX -= dropStep;
		}
		
		startZ -= dropStep;
		startX = x - dropStep;
		for (int i=0; i<4; i++) {
			Vector3 pos = new Vector3(startX, y, startZ);
			DoSpawn(coinPrefab, pos, quaternion, true);
			startX -= dropStep;
		}
	}

	/// <summary>
	/// Maps saved prefab names to prefabs. The suffixes a, b and c, as in "3_boomBox_b" or
	/// "3_b_vodo", select color index 0, 1 or 2 of the numbered prize set. Unknown names are logged
	/// and return null.
	/// </summary>
	public static GameObject GetPrefab (string prefabName) {
		if (coinRefData == null) {
			coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		}
		
		GameObject prefab = null;
		switch (prefabName) {
		case "Basic":
			prefab = coinRefData.coinSmall; 
			break;
		case "Bonus":
			prefab = coinRefData.coinTypeBonus; 
			break;
		case "XP":
			prefab = coinRefData.coinTypeXP;
			break;
		case "Magnet":
			prefab = coinRefData.coinTypeMagnet;
			break;
		case "Karma":
			prefab = coinRefData.coinTypeKarma;
			break;
		case "Blitz":
			prefab = coinRefData.coinTypeBlitz;
			break;
		case "Comet":
			prefab = coinRefData.coinTypeComet;
			break;
		case "Portal":
			prefab = coinRefData.coinTypeSidePortal;
			break;
		case "Prize":
			prefab = coinRefData.coinTypePrize;
			break;
		case "Premium":
			prefab = coinRefData.coinTypePremium;
			break;
		case "Jester":
			prefab = coinRefData.coinTypeJoker;
			break;
		case "Burnt":
			prefab = coinRefData.coinTypeBurnt;
			break;
		case "SpinToken":
			prefab = coinRefData.spinToken;
			break;
		case "1_candy_a":
			prefab = coinRefData.prizeOne[0];
			break;
		case "2_puppy_a":
			prefab = coinRefData.prizeTwo[0];
			break;
		case "3_boomBox_a":
			prefab = coinRefData.prizeThree[0];
			break;
		case "4_chocolates_a":
			prefab = coinRefData.prizeFour[0];
			break;
		case "5_penguin_a":
			prefab = coinRefData.prizeFive[0];
			break;
			
		case "6_clock_a":
			prefab = coinRefData.prizeSix[0];
			break;
		case "7_panda_a":
			prefab = coinRefData.prizeSeven[0];
			break;
		case "8_car_a":
			prefab = coinRefData.prizeEight[0];
			break;
		case "9_monkey_a":
			prefab = coinRefData.prizeNine[0];
			break;
		case "10_jester_a":
			prefab = coinRefData.prizeTen[0];
			break;
			
		case "1_candy_b":
			prefab = coinRefData.prizeOne[1];
			break;
		case "2_puppy_b":
			prefab = coinRefData.prizeTwo[1];
			break;
		case "3_boomBox_b":
			prefab = coinRefData.prizeThree[1];
			break;
		case "4_chocolates_b":
			prefab = coinRefData.prizeFour[1];
			break;
		case "5_penguin_b":
			prefab = coinRefData.prizeFive[1];
			break;
			
		case "6_clock_b":
			prefab = coinRefData.prizeSix[1];
			break;
		case "7_panda_b":
			prefab = coinRefData.prizeSeven[1];
			break;
		case "8_car_b":
			prefab = coinRefData.prizeEight[1];
			break;
		case "9_monkey_b":
			prefab = coinRefData.prizeNine[1];
			break;
		case "10_jester_b":
			prefab = coinRefData.prizeTen[1];
			break;
			
		case "1_candy_c":
			prefab = coinRefData.prizeOne[2];
			break;
		case "2_puppy_c":
			prefab = coinRefData.prizeTwo[2];
			break;
		case "3_boomBox_c":
			prefab = coinRefData.prizeThree[2];
			break;
		case "4_chocolates_c":
			prefab = coinRefData.prizeFour[2];
			break;
		case "5_penguin_c":
			prefab = coinRefData.prizeFive[2];
			break;
			
		case "6_clock_c":
			prefab = coinRefData.prizeSix[2];
			break;
		case "7_panda_c":
			prefab = coinRefData.prizeSeven[2];
			break;
		case "8_car_c":
			prefab = coinRefData.prizeEight[2];
			break;
		case "9_monkey_c":
			prefab = coinRefData.prizeNine[2];
			break;
		case "10_jester_c":
			prefab = coinRefData.prizeTen[2];
			break;
			
			
		case "1_a_vodo":
			prefab = coinRefData.prizeOne[0];
			break;
		case "2_a_vodo":
			prefab = coinRefData.prizeTwo[0];
			break;
		case "3_a_vodo":
			prefab = coinRefData.prizeThree[0];
			break;
		case "4_a_vodo":
			prefab = coinRefData.prizeFour[0];
			break;
		case "5_a_vodo":
			prefab = coinRefData.prizeFive[0];
			break;
			
		case "6_a_vodo":
			prefab = coinRefData.prizeSix[0];
			break;
		case "7_a_vodo":
			prefab = coinRefData.prizeSeven[0];
			break;
		case "8_a_vodo":
			prefab = coinRefData.prizeEight[0];
			break;
		case "9_a_vodo":
			prefab = coinRefData.prizeNine[0];
			break;
		case "10_a_vodo":
			prefab = coinRefData.prizeTen[0];
			break;
			
		case "1_b_vodo":
			prefab = coinRefData.prizeOne[1];
			break;
		case "2_b_vodo":
			prefab = coinRefData.prizeTwo[1];
			break;
		case "3_b_vodo":
			prefab = coinRefData.prizeThree[1];
			break;
		case "4_b_vodo":
			prefab = coinRefData.prizeFour[1];
			break;
		case "5_b_vodo":
			prefab = coinRefData.prizeFive[1];
			break;
			
		case "6_b_vodo":
			prefab = coinRefData.prizeSix[1];
			break;
		case "7_b_vodo":
			prefab = coinRefData.prizeSeven[1];
			break;
		case "8_b_vodo":
			prefab = coinRefData.prizeEight[1];
			break;
		case "9_b_vodo":
			prefab = coinRefData.prizeNine[1];
			break;
		case "10_b_vodo":
			prefab = coinRefData.prizeTen[1];
			break;
			
		case "1_c_vodo":
			prefab = coinRefData.prizeOne[2];
			break;
		case "2_c_vodo":
			prefab = coinRefData.prizeTwo[2];
			break;
		case "3_c_vodo":
			prefab = coinRefData.prizeThree[2];
			break;
		case "4_c_vodo":
			prefab = coinRefData.prizeFour[2];
			break;
		case "5_c_vodo":
			prefab = coinRefData.prizeFive[2];
			break;
			
		case "6_c_vodo":
			prefab = coinRefData.prizeSix[2];
			break;
		case "7_c_vodo":
			prefab = coinRefData.prizeSeven[2];
			break;
		case "8_c_vodo":
			prefab = coinRefData.prizeEight[2];
			break;
		case "9_c_vodo":
			prefab = coinRefData.prizeNine[2];
			break;
		case "10_c_vodo":
			prefab = coinRefData.prizeTen[2];
			break;
		case "potion":
			prefab = coinRefData.potion;
			break;
		case "coins_25":
			prefab = coinRefData.coin25;
			break;
		case "Mexican":
			prefab = coinRefData.eventPrefab;
			break;
		default:
			Debug.Log("Attempt to load unknown prefab name:" + prefabName);
			break;
		}
		
		return prefab;
	}
	
	/// <summary>
	/// Spawns a registered coin at an exact pose, attaches the special-spawn effect and plays the
	/// appear sound.
	/// </summary>
	public static void TutorialSpecialSpawn (GameObject prefab, Vector3 position, Vector3 rotation) {
		GameObject coin = DoSpawn(prefab, position, Quaternion.Euler(rotation));
		
		GameObject pfx_ref = (GameObject)GameObject.Instantiate(coinRefData.pfx_special_spawn, coin.transform.position, Quaternion.Euler(0,0,0));
		pfx_ref.transform.parent = coin.transform;
		
		cAudio.PlaySound(cAudio.Sound.specialAppear);
	}
	
	public static void MagnetSpawn () {
	}

	public static bool magnetSpawned = false;
	/// <summary>
	/// Time of the last zombie check, which limits TickZombies to once per
	/// gSimulation.zombieCheckInterval.
	/// </summary>
	public static float zombieCheckStamp = 0;
	public static bool zombieWarningShown = false;
	static ZombieHelper helper = null;

	/// <summary>
	/// Counts the live entries on the current table and collects those tagged "smallCoin". Once the
	/// total reaches zombieTrigger, random basic coins are handed to Zombify until zombieLeaveCoins
	/// remain. With a trigger of 100, a floor of 60 and 120 live items including 90 basic coins, 30
	/// distinct coins are chosen.
	/// </summary>
	public static void TickZombies () {
		// timed check
		if ((Time.time - zombieCheckStamp) < gSimulation.zombieCheckInterval) {
			return;
		}
		zombieCheckStamp = Time.time;

		List<mTableInstance> basicCoinsOnTable = new List<mTableInstance>();
		int onTableCount = 0;
		// Any table that is not the ocean table reads the jungle list here.
		foreach(mTableInstance mti in cTable.IsOceanTable() ? gSimulation.tableItems_Ocean : gSimulation.tableItems_Jungle) {
			if (mti.instance == null) {
				continue;
			}
			
			if (mti.tag == "smallCoin") {
				basicCoinsOnTable.Add(mti);
			}
			onTableCount++;
		}
		// theshold.
		if (onTableCount < gSimulation.zombieTrigger) {
			return;
		}

		// remove down to threshold
		int amount = basicCoinsOnTable.Count - gSimulation.zombieLeaveCoins;
		if (amount <= 0) {
			return;
		}

		
		List<GameObject> morphCoins = new List<GameObject>();
		for (int i=0; i<amount; i++) {
			// roll to determine the coin to morph
			int indice = UnityEngine.Random.Range(0, basicCoinsOnTable.Count);
			morphCoins.Add(basicCoinsOnTable[indice].instance);
			// Removing the picked entry keeps a coin from being chosen twice.
			basicCoinsOnTable.RemoveAt(indice);
		}
		
		helper.Zombify(morphCoins);
		HideZombieWarning();
	}

	/// <summary>
	/// Only these eight tags raise tableSpecialCoinCount. "magnetCoin" and "spinToken" are handled
	/// separately in RegisterSpawn.
	/// </summary>
	public static bool isSpecialCoin (string tag) {
		return tag == "premiumCoin"
			|| tag == "xpCoin" 
				|| tag == "karmaCoin"
				|| tag == "prizeCoin"
				|| tag == "blitzCoin"
				|| tag == "jokerCoin"
				|| tag == "portalCoin"
				|| tag == "cometCoin";
	}

	/// <summary>
	/// The flag stops a second warning and coroutine while one is showing. The coroutine runs on
	/// cHud.refs because a static class cannot start coroutines, and it hides the warning after 3 s
	/// unless TickZombies has hidden it already.
	/// </summary>
	public static void ShowZombieWarning() {
		if (!zombieWarningShown) {
			zombieWarningShown = true;
			NGUITools.SetActiveSelf(helper.zombieWarning, true);
			cHud.refs.StartCoroutine(waitAndHideZombieWarning());
		}
	}

	private static void HideZombieWarning() {
		if (zombieWarningShown) {
			zombieWarningShown = false;
			NGUITools.SetActiveSelf(helper.zombieWarning, false);
		}
	}

	private static IEnumerator waitAndHideZombieWarning() {
		yield return new WaitForSeconds(3.0f);
		HideZombieWarning();
	}

	/// <summary>
	/// The event prefab is instantiated directly through AddPrize, which skips the quest indicator
	/// for it.
	/// </summary>
	public static void SpawnEventReward()
	{
		cHud.ShowEventParticlesInScene();
		cAudio.UpdateMusic();
		cSpawner.DoPrizeSpawn(coinRefData.eventPrefab, true);
	}
}
