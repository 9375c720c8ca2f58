using UnityEngine;

// An object left on a table, as saved: its prefab and where it lies.
public class mTableItemState
{
	public string prefabName;
	public float px, py, pz;
	public float rx, ry, rz, rw = 1f;

	public mTableItemState() { }

	public mTableItemState( string prefabName, Transform t )
	{
		this.prefabName = prefabName;
		px = t.position.x; py = t.position.y; pz = t.position.z;
		rx = t.rotation.x; ry = t.rotation.y; rz = t.rotation.z; rw = t.rotation.w;
	}

	public Vector3 GetPosition() { return new Vector3( px, py, pz ); }
	public Quaternion GetRotation() { return new Quaternion( rx, ry, rz, rw ); }
}
