/*
 * Keeps one karma type and one karma fill per table in five-slot arrays, plus a liked-on-Facebook
 * flag, all read from PlayerPrefs. Stored arrays are XML-deserialized. Otherwise only the slot at
 * gPlayer.dataExt.tableId is seeded from gPlayer.data, so mPlayerExt must already be loaded for
 * tableId to be current.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text;


using UnityEngine;
using DebugUtility;

using P31RestKit;

public class mPlayerExt2
{
	#region Variables
	#region Constants
	/// <summary>
	/// A stored string equal to this marker would be read as absent.
	/// </summary>
	private const string kStringNotFound = "kStringNotFound";
	private const int MaxTables = 5;
	
	private const string kKarmaTypes = "kKarmaTypes";
	private const string kKarmaFills = "kKarmaFills";
	private const string kUserLikedUsOnFb = "kUserLikedUsOnFb";
	#endregion
	
	public bool userLikedUsOnFb;
	public int[] karmaTypes = new int[MaxTables];
	public float[] karmaFills = new float[MaxTables];
	#endregion
	
	#region Interface
	public void Load()
	{
		LoadKarmaTypes();
		LoadKarmaFills();
		userLikedUsOnFb = cUtils.LoadBool(kUserLikedUsOnFb);
	}
	
	void LoadKarmaTypes()
	{
		string prefString = PlayerPrefs.GetString(kKarmaTypes, kStringNotFound);
        if (prefString == kStringNotFound)
        {
            karmaTypes = new int[MaxTables];
            // tableId must be 0 to 4 here, or the write throws IndexOutOfRangeException.
            karmaTypes[gPlayer.dataExt.tableId] = gPlayer.data.karmaType;
        }
        else
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(int[]));
            StringReader stringReader = new StringReader(prefString);

            // The stored array's length replaces MaxTables.
            karmaTypes = (int[])xmlSerializer.Deserialize(stringReader);
        } 
	}
	
	void LoadKarmaFills()
	{
		string prefString = PlayerPrefs.GetString(kKarmaFills, kStringNotFound);

        if (prefString == kStringNotFound)
        {
            karmaFills = new float[MaxTables];
            karmaFills[gPlayer.dataExt.tableId] = gPlayer.data.karma;
        }
        else
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(float[]));
            StringReader stringReader = new StringReader(prefString);
            karmaFills = (float[])xmlSerializer.Deserialize(stringReader);
        }
	}

	#region FB Invite Friends Support
    /// <summary>
    /// Ignores user_data: clears both arrays and seeds only the current table's slot from
    /// gPlayer.data.
    /// </summary>
    public void LoadExt2FromServerResponse(Dictionary<string, object> user_data)
    {
		SetDefaultData();
		
		karmaTypes[gPlayer.dataExt.tableId] = gPlayer.data.karmaType;
		karmaFills[gPlayer.dataExt.tableId] = gPlayer.data.karma;
    }
    #endregion
	
	public void SetDefaultData()
	{
		karmaTypes = new int[MaxTables];
		karmaFills = new float[MaxTables];
	}
	#endregion
}
