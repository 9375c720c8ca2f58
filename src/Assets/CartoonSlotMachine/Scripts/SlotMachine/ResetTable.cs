/*
 * On click, calls cDevSpawner.ResetTable to reset the table.
 */
using UnityEngine;
public class ResetTable : MonoBehaviour
{



	public void OnClick () 
	{
		cDevSpawner.ResetTable ();
	}
	

}
