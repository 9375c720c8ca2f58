/*
 * Debug spawner buttons. Most OnClick handlers only store a prefab in the static
 * cDevSpawner.nextSpawn. The drop, edge and random buttons then spawn whatever was chosen last.
 * eSpawnerSceneLoad calls OnOpen in Awake, which fills coinRefData; until that has run, every
 * handler that reads coinRefData throws a NullReferenceException. Some buttons act at once instead
 * of choosing a prefab: SpawnMagnet morphs straight away, and SpawnEventAward refreshes the HUD.
 */
using System;
using UnityEngine;
using DebugUtility;

public class eSpawnPrize : MonoBehaviour
{
    /// <summary>
    /// Index into the prize array chosen by prizeId; it must be below that array's length or the
    /// lookup throws.
    /// </summary>
    public int colorId;
    /// <summary>
    /// Values 1 to 10 choose prizeOne to prizeTen; any other value leaves nextSpawn unchanged.
    /// </summary>
    public int prizeId;

    public void OnClick()
    {
        if (prizeId == 1)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeOne[colorId];
        else if (prizeId == 2)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeTwo[colorId];
        else if (prizeId == 3)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeThree[colorId];
        else if (prizeId == 4)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeFour[colorId];
        else if (prizeId == 5)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeFive[colorId];
        else if (prizeId == 6)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeSix[colorId];
        else if (prizeId == 7)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeSeven[colorId];
        else if (prizeId == 8)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeEight[colorId];
        else if (prizeId == 9)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeNine[colorId];
        else if (prizeId == 10)
            cDevSpawner.nextSpawn =  cDevSpawner.coinRefData.prizeTen[colorId];
    }
}
public class SpawnSpinToken : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.spinToken;
    }
}

public class SpawnDollar : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypePremium;
    }
}

public class SpawnXP     : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeXP;
    }
}

public class SpawnJoker  : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeJoker;
    }
}

public class SpawnKarma  : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeKarma;
    }
}

public class SpawnKarmaPotion : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.potion;
    }
}

public class SpawnComet  : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeComet;
    }
}

public class SpawnMagnet : MonoBehaviour
{
    public void OnClick()
    {
		// Unlike the other buttons, this does not change nextSpawn; it morphs the magnet prefab
		// immediately, using coinRefData loaded by OnOpen.
		DebugUtility.Debug.Log ("Morphing magnet...");
		cSpawner.MorphSpawn(cDevSpawner.coinRefData.coinTypeMagnet, false, true);
    }
}

public class SpawnPortal : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeSidePortal;
    }
}

public class SpawnPrize  : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypePrize;
    }
}

public class SpawnEDGE   : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.EdgeSpawn();
    }
}

public class SpawnPuppy    : MonoBehaviour
{
    public void OnClick()
    {
        // Random.Range with integers excludes the upper bound, so this picks index 0, 1 or 2 of
        // the array. The other per-prize buttons below work the same way.
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeTwo[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnChocolates    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeFour[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnPenguin    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeFive[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnClock    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeSix[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnPanda    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeSeven[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnMonkey    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeNine[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnJester    : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeTen[UnityEngine.Random.Range(0,3)];
    }
}

public class SpawnRAND   : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.RandomSpawn();
    }
}

public class SpawnDROP   : MonoBehaviour
{
    public void OnClick()
    {
        cDevSpawner.PrizeSpawn();
    }
}

public class eSpawnerSceneLoad : MonoBehaviour {
    void Awake()
    {
            // Must run before any button is clicked, because every handler that reads coinRefData
            // depends on it.
            cDevSpawner.OnOpen();
    }
}

public class SpawnEventAward : MonoBehaviour
{
    private void OnClick()
    {
        // Setting the flag alone is not shown on screen; UpdateBottomRightBtns is what redraws the
        // HUD buttons from it.
        gSimulation.shuoldShowEventAwardBtn = true;
        cHud.UpdateBottomRightBtns();
    }
}

// The development build's spawner screen: the buttons above choose what to spawn next (nextSpawn), then drop
// it, spawn it at the table's edge or somewhere on the table; ResetTable clears the table.
public static class cDevSpawner
{
    /// <summary>
    /// Null until OnOpen assigns it from the InactiveReferences object in the scene.
    /// </summary>
    public static pInactiveReferences coinRefData;
    /// <summary>
    /// Shared by all selection buttons, so the last click wins. OnOpen resets it to coinSmall.
    /// </summary>
    public static GameObject nextSpawn;

    public static void OnOpen()
    {
        // GameObject.Find returns null when no active object has this name, and the GetComponent
        // call then throws.
        coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        nextSpawn = coinRefData.coinSmall;
        cUI.openingUI = false;
        cLoadingView.Hide();
    }

    public static void PrizeSpawn()
    {
        // Drops the current selection, using cSpawner.DropSpawn.
        cSpawner.DropSpawn(nextSpawn);
    }

    public static void EdgeSpawn()
    {
        // Same prefab as PrizeSpawn, but placed through MorphSpawn with true, which the edge
        // button relies on.
        cSpawner.MorphSpawn(nextSpawn, true);
    }

    public static void RandomSpawn()
    {
        // Places the current selection on the table through cSpawner.TableSpawn.
        cSpawner.TableSpawn(nextSpawn);
    }

    public static void ResetTable()
    {
        // Destroys instances only from the list of the table now shown. Both lists are cleared
        // below, so entries for the other table are dropped without their objects being destroyed
        // here.
        foreach (mTableInstance item in cTable.IsOceanTable() ? gSimulation.tableItems_Ocean : gSimulation.tableItems_Jungle)
        {
            // The null check skips entries whose object has already been destroyed.
            if (item.instance != null) GameObject.Destroy(item.instance);
        }
        gSimulation.tableItems_Ocean.Clear();
        gSimulation.tableItems_Jungle.Clear();
        gSimulation.tableSpecialCoinCount = 0;
        gSimulation.spinTokenCount = 0;
        // Runs after the lists and counters are cleared, so the default table is rebuilt from an
        // empty state.
        cSpawner.SpawnDefaultTable();
    }
}
