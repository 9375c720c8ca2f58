// Stand-in for NGUI's UIButtonMessage: a button that, clicked, sends its functionName to its target (the button
// itself when none is set), as the scene's buttons that call a controller's method by name rely on.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
