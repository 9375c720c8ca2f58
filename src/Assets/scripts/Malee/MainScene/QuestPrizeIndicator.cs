using UnityEngine;

// The marker over a prize on the table that the quest in progress needs: follows the prize until it is gone.
public class QuestPrizeIndicator : MonoBehaviour
{
	public float height = 1f;
	private Transform prize;

	public void Initialize( Transform target )
	{
		prize = target;
		transform.position = prize.position + Vector3.up * height;
	}

	void Update()
	{
		if ( prize == null ) { Destroy( gameObject ); return; }
		transform.position = prize.position + Vector3.up * height;
	}
}
