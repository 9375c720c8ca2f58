using UnityEngine;

/// <summary>
/// Links a spawned scene object to its prefab name and tag.
/// </summary>
public class mTableInstance {
	//prefab name == instance name						// we want name of the prefab we have to compare
	public string prefabName;
	public GameObject instance;
	// when ejecting from one table to another copy the game object and tag will be changed
	public string tag;
}

// A table item as the old prefs saved it (kTableItems_Jungle): the same record as mTableItemState.
public class mTableItem : mTableItemState
{
}
