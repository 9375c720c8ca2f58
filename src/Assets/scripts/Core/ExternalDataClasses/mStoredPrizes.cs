/*
 * Stores ten prize grids of mPrizeStored entries, one grid per prize id, each indexed by table
 * 0..1 and quadrant 0..2. LoadPrizeData reallocates this instance's grids and then has LoadArray
 * read each of the 60 cells as XML from PlayerPrefs. LoadArray and LoadPrizesFrom2DArray write
 * into gPlayer.storedPrizes, though, so loaded data lands in this object only when it is that
 * global instance, as in mPlayerExt.LoadStoredPrizes. LoadPrizesFrom2DArray fills the same grids
 * from a 60-row server array instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using DebugUtility;

public class mStoredPrizes
{
	public mPrizeStored[,] prize1;
	public mPrizeStored[,] prize2;
	public mPrizeStored[,] prize3;
	public mPrizeStored[,] prize4;
	public mPrizeStored[,] prize5;
	public mPrizeStored[,] prize6;
	public mPrizeStored[,] prize7;
	public mPrizeStored[,] prize8;
	public mPrizeStored[,] prize9;
	public mPrizeStored[,] prize10;
	
	public mStoredPrizes(){
		
		// Cells stay null until LoadPrizeData or LoadPrizesFrom2DArray fills them.
		prize1 = new mPrizeStored[2, 3];
		prize2 = new mPrizeStored[2, 3];
		prize3 = new mPrizeStored[2, 3];
		prize4 = new mPrizeStored[2, 3];	
		prize5 = new mPrizeStored[2, 3];
		prize6 = new mPrizeStored[2, 3];
		prize7 = new mPrizeStored[2, 3];
		prize8 = new mPrizeStored[2, 3];
		prize9 = new mPrizeStored[2, 3];
		prize10 = new mPrizeStored[2, 3];
		
	}
	
	#region Save Load implementation
	public void LoadPrizeData(){
		// logic for loading data
		prize1 = new mPrizeStored[2, 3];
		prize2 = new mPrizeStored[2, 3];
		prize3 = new mPrizeStored[2, 3];
		prize4 = new mPrizeStored[2, 3];	
		prize5 = new mPrizeStored[2, 3];
		prize6 = new mPrizeStored[2, 3];
		prize7 = new mPrizeStored[2, 3];
		prize8 = new mPrizeStored[2, 3];
		prize9 = new mPrizeStored[2, 3];
		prize10 = new mPrizeStored[2, 3];
		for(int tab = 0; tab < 2; tab++){
			for(int quadrant = 0; quadrant< 3; quadrant++){
				for(int prizeId = 1; prizeId <11; prizeId++){
			
					LoadArray(tab, quadrant ,prizeId);
				}
			}
		}
	}
	
	public void LoadArray(int i, int j, int prizeId){
		// Integers append as decimal text: table 1, quadrant 2, prize 7 gives kStoredPrizes127.
		string key = mPlayerExt.kStoredPrizes+i+j+prizeId;
		mPrizeStored item;
		item = new mPrizeStored();
		string prefString = PlayerPrefs.GetString(key, string.Empty);
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(mPrizeStored));
		StringReader stringReader = new StringReader(prefString);
		
		// An absent key still stores a new default mPrizeStored, so each cell this method loads is
		// non-null.
		if(prefString != string.Empty)
		{
			item = (mPrizeStored)xmlSerializer.Deserialize(stringReader);
		}
		
		// A prizeId outside 1 to 10 assigns nothing.
		switch(prizeId){
		case 1:
			gPlayer.storedPrizes.prize1[i,j] = item;
			break;
		case 2:
			gPlayer.storedPrizes.prize2[i,j] = item;
			break;
		case 3:
			gPlayer.storedPrizes.prize3[i,j] = item;
			break;
		case 4:
			gPlayer.storedPrizes.prize4[i,j] = item;
			break;
		case 5:
			gPlayer.storedPrizes.prize5[i,j] = item;
			break;
		case 6:
			gPlayer.storedPrizes.prize6[i,j] = item;
			break;
		case 7:
			gPlayer.storedPrizes.prize7[i,j] = item;
			break;
		case 8:
			gPlayer.storedPrizes.prize8[i,j] = item;
			break;
		case 9:
			gPlayer.storedPrizes.prize9[i,j] = item;
			break;
		case 10:
			gPlayer.storedPrizes.prize10[i,j] = item;
			break;
		}
		 
	}
	#endregion
	
	
	#region ABC prime vs Ocean Table Outside Array
	/// <summary>
	/// Throws KeyNotFoundException if user_gifts is missing; the text goes to
	/// cUtils.StringTo2DIntArray with sizes 60 and 2.
	/// </summary>
	public void LoadPrizesFromServerResponse(Dictionary<string, object> user_data)
    {                                           
		string userGifts = user_data["user_gifts"].ToString();
		LoadPrizesFrom2DArray(cUtils.StringTo2DIntArray(userGifts,60,2));
	}
	
	/// <summary>
	/// Walks 60 rows as 10 prize ids per quadrant, 3 quadrants per table and 2 tables; for example,
	/// row 37 lands in table 1, quadrant index 0, prize 8. The array must have at least 60 rows and
	/// 2 columns.
	/// </summary>
	public static void LoadPrizesFrom2DArray(int[,] arr){
		// reads in all values and store it in array
		mPrizeStored item;
		int tableIndex = 0;
		int quadrant = 1;
		int  prizeId = 1;
		for(int prize = 0; prize < 60; prize++){
			
			item = new mPrizeStored();
			
			// Column 0 is the total count and column 1 the consumed count.
			item.totalCount = arr[prize,0];
			item.consumedCount = arr[prize,1];
					
			
			switch(prizeId){
			case 1:
				gPlayer.storedPrizes.prize1[tableIndex, quadrant-1] = item;
				break;
			case 2:
				gPlayer.storedPrizes.prize2[tableIndex, quadrant-1] = item;
				break;
			case 3:
				gPlayer.storedPrizes.prize3[tableIndex, quadrant-1] = item;
				break;
			case 4:
				gPlayer.storedPrizes.prize4[tableIndex, quadrant-1] = item;
				break;
			case 5:
				gPlayer.storedPrizes.prize5[tableIndex, quadrant-1] = item;
				break;
			case 6:
				gPlayer.storedPrizes.prize6[tableIndex, quadrant-1] = item;
				break;
			case 7:
				gPlayer.storedPrizes.prize7[tableIndex, quadrant-1] = item;
				break;
			case 8:
				gPlayer.storedPrizes.prize8[tableIndex, quadrant-1] = item;
				break;
			case 9:
				gPlayer.storedPrizes.prize9[tableIndex, quadrant-1] = item;
				break;
			case 10:
				gPlayer.storedPrizes.prize10[tableIndex, quadrant-1] = item;
				break;
			}
			
			// After prize 10 the counter resets and the quadrant advances; after quadrant 3 it
			// wraps to 1 and the table index moves on, reaching 2 only after the last row.
			if(prizeId % 10 == 0){
				prizeId = 0;
					
				if (quadrant%3 == 0){
					quadrant = 1;
					tableIndex++; 
				}
				else{
					quadrant++;
				} 
			}
			prizeId++;
			
			     
		}
		
	}
	
	
	#endregion
}
