using UnityEngine;

// References holder: the scene fills its fields.
public class pButtonIndex : MonoBehaviour
{
	public int index;
}
