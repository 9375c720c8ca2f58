/*
 * Hides the parent dialog and the blocker, then limits jigsaw camera events to the UIQuest layer.
 * The mask is built as 1 shifted by the layer's index.
 */
using UnityEngine;

public class eQuestDialogCloseClick : MonoBehaviour
{
	private void OnClick()
	{
		pQuestDialogReferences dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		this.gameObject.transform.parent.gameObject.SetActive(false);
		dlgRefs.blocker.SetActive(false);
		cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
	}
}
