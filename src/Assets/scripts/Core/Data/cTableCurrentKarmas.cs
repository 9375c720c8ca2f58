/*
 * Reads and writes the karma type and fill arrays of cMasterPrefs by table id, with current-table
 * forms that pass cMasterPrefs.TableId. Fills are clamped when set; nothing here saves to disk.
 */
using UnityEngine;

// The karma power (type) and karma fill of each table, in cMasterPrefs.
public static class cTableCurrentKarmas
{
	public static int GetKarmaTypeForTable( int tableId ) { return cMasterPrefs.Instance.KarmaTypes[tableId]; }
	public static void SetKarmaTypeForTable( int tableId, int type ) { cMasterPrefs.Instance.KarmaTypes[tableId] = type; }
	public static float GetKarmaFillForTable( int tableId ) { return cMasterPrefs.Instance.KarmaFills[tableId]; }

	public static int GetKarmaTypeForCurrentTable() { return GetKarmaTypeForTable( cMasterPrefs.Instance.TableId ); }
	public static void SetKarmaTypeForCurrentTable( int type ) { SetKarmaTypeForTable( cMasterPrefs.Instance.TableId, type ); }
	public static float GetKarmaFillForCurrentTable() { return GetKarmaFillForTable( cMasterPrefs.Instance.TableId ); }

	public static void SetKarmaFillForCurrentTable( float fill )
	{
		// Clamped to 0 through maxKarma; if maxKarma were 100, a fill of 95 plus a delta of 10
		// would store 100.
		cMasterPrefs.Instance.KarmaFills[cMasterPrefs.Instance.TableId] = Mathf.Clamp( fill, 0f, gEconomy.generalSettings.maxKarma );
	}

	public static void UpdateKarmaFillForCurrentTable( float delta )
	{
		// The delta may be negative; the clamp then keeps the stored fill at 0 or above.
		SetKarmaFillForCurrentTable( GetKarmaFillForCurrentTable() + delta );
	}
}
