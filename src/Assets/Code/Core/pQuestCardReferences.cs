/*
 * Holds the objects of one quest card view: its cells, a painting fader, and the hint and
 * congratulation texts.
 */
using System.Collections.Generic;
using UnityEngine;

// References holder: the scene fills its fields.
public class pQuestCardReferences : MonoBehaviour
{
	/// <summary>
	/// Starts as twelve null slots, one per card cell.
	/// </summary>
	public List<GameObject> cellsList = new List<GameObject>( new GameObject[12] );
	public GameObject paintingFader;
	public GameObject hintDescription;
	public GameObject congratsDescription;
	public UILabel hintText;
	public UILabel congratsTitle;
	public UILabel congratsText;
}
