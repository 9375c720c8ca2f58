using UnityEngine;

// References holder: the scene fills its fields.
public class pQuestCardBottomBarReferences : MonoBehaviour
{
	public UILabel currentBonusCoins;
	public UILabel currentPartyBucks;
}
