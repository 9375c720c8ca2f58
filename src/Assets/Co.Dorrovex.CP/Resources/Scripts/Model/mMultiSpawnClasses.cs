/*
 * Holds spawn state for three kinds of multi-spawn. The first is a count with a timestamp. The
 * second is a prize prefab list filled from ids. The third is a special-coin id list whose entries
 * are turned into prefabs one id at a time. The prize and special classes read prefabs from a
 * pInactiveReferences instance, which the caller must assign before using them.
 */
using UnityEngine;
using System.Collections.Generic;

//For Blitz
public class mMultiSpawnBlitz
{
	public int count;
	public float lastStamp;

	public mMultiSpawnBlitz()
	{

	}
}

//For Prizes
public class mMultiSpawnPrize
{
	public List<GameObject> prizePrefabs = new List<GameObject>();
	public float lastStamp;
	public int index;
	public pInactiveReferences prefabs;
	public mMultiSpawnPrize()
	{
	}

	/// <summary>
	/// Appends one prefab per id, in order, for ids 1 to 10; any other id is skipped without error.
	/// Existing entries are kept, so a second call adds more entries rather than replacing them.
	/// Example: ids {2, 2, 7} add three prefabs, and each is picked independently.
	/// </summary>
	public void loadPrefabs(List<int> prizeIds)
	{
		foreach(int prizeId in prizeIds)
		{
			// The int overload excludes the upper bound, so rand is 0, 1 or 2, and every prize
			// array needs at least three entries.
			int rand = Random.Range(0, 3);
			if(prizeId == 1)
			{
				prizePrefabs.Add(prefabs.prizeOne[rand]);
			}
			else if(prizeId == 2)
			{
				prizePrefabs.Add(prefabs.prizeTwo[rand]);
			}
			else if(prizeId == 3)
			{
				prizePrefabs.Add(prefabs.prizeThree[rand]);
			}
			else if(prizeId == 4)
			{
				prizePrefabs.Add(prefabs.prizeFour[rand]);
			}
			else if(prizeId == 5)
			{
				prizePrefabs.Add(prefabs.prizeFive[rand]);
			}
			else if(prizeId == 6)
			{
				prizePrefabs.Add(prefabs.prizeSix[rand]);
			}
			else if(prizeId == 7)
			{
				prizePrefabs.Add(prefabs.prizeSeven[rand]);
			}
			else if(prizeId == 8)
			{
				prizePrefabs.Add(prefabs.prizeEight[rand]);
			}
			else if(prizeId == 9)
			{
				prizePrefabs.Add(prefabs.prizeNine[rand]);
			}
			else if(prizeId == 10)
			{
				prizePrefabs.Add(prefabs.prizeTen[rand]);
			}
		}
	}
}

//For Special Coins
public class mMultiSpawnSpecial
{
	public List<int> coinIds;
	public float lastStamp;
	public int index;
	public pInactiveReferences prefabs;
	public mMultiSpawnSpecial()
	{
	}

	/// <summary>
	/// Ids 1 to 9 map to fixed coin prefabs; every other id, including 0 and negative values, falls
	/// through to the joker prefab.
	/// </summary>
	public GameObject GetPrefab(int id)
	{
		if(id==1)
			return prefabs.coinSmall;
		if(id==2)
			return prefabs.coinTypeXP;
		else if(id==3)
			return prefabs.coinTypeMagnet;
		else if(id==4)
			return prefabs.coinTypeKarma;
		else if(id==5)
			return prefabs.coinTypeBlitz;
		else if(id==6)
			return prefabs.coinTypeComet;
		else if(id==7)
			return prefabs.coinTypeSidePortal;
		else if(id==8)
			return prefabs.coinTypePrize;
		else if(id==9)
			return prefabs.coinTypePremium;
		else return prefabs.coinTypeJoker;
	}
}
