/*
 * Nine firework references: purple, red and yellow, each in a plain, Quest and Slot variant. This
 * class has no behaviour, so an unassigned one reads as null.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pFireworksReferences : MonoBehaviour
{
	public GameObject purpleFireworks;
	public GameObject redFireworks;
	public GameObject yellowFireworks;
	public GameObject purpleFireworksQuest;
	public GameObject redFireworksQuest;
	public GameObject yellowFireworksQuest;
	public GameObject purpleFireworksSlot;
	public GameObject redFireworksSlot;
	public GameObject yellowFireworksSlot;
}
