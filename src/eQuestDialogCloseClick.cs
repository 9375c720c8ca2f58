using UnityEngine;

public class eQuestDialogCloseClick : MonoBehaviour
{
	private void OnClick()
	{
		pQuestDialogReferences component = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		this.gameObject.transform.parent.gameObject.SetActive(false);
		component.blocker.SetActive(false);
		cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
	}
}
