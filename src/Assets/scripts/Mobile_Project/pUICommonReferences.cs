using UnityEngine;

// References holder: the scene fills its fields.
public class pUICommonReferences : MonoBehaviour
{
	public GameObject uiMainHud;
}
