/*
 * Rocks the object about its local up axis. Each physics step turns it by 0.3 times deltaTime, and
 * the direction flips once the running total passes 2 or -2. Because the total starts at 1, the
 * first forward leg is shorter than later legs. OnEnable snaps the Y angle back to defaultY.
 */
using UnityEngine;

public class eCabinetRotate : MonoBehaviour {

	private float amountRotated = 1.0f;
	private bool rotateForward = true;
    public float defaultY = 180;

    void OnEnable () {
        // reset back to original if disabled and enabled
        Vector3 yeuler = this.transform.localRotation.eulerAngles; 
        yeuler.y = defaultY;
        transform.localRotation = Quaternion.Euler(yeuler);
    }

	void FixedUpdate () {
		float angles = 0.3f * Time.deltaTime;
		
		if(rotateForward) {
			if(amountRotated > 2f) {
				rotateForward = false;
				amountRotated = 0;
			}
		} else {
			angles *= -1f;
			if(amountRotated < -2f) {
				rotateForward = true;
				amountRotated = 0;
			}
		}
		
		amountRotated += angles;

		transform.RotateAroundLocal(Vector3.up, angles);
	}
}
