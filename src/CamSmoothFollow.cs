/*
 * Eases the camera toward a point distance units behind and height units above its target, closing
 * min(1, 5·deltaTime) of the gap each late update (a sixth at 1/30 s, a full snap at 0.2 s or
 * more), adds a fading vertical shake, then aims at the target.
 */
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 6;
	public float height = 3;

	private float shake = 0;

	void LateUpdate() {
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position += (wantedPosition - transform.position) * System.Math.Min(1, 5 * Time.deltaTime);

		//the shake dies away
		if(shake > 0) {
			transform.position += Vector3.up * Random.Range(-shake, shake) * Time.deltaTime;
			// Falls by 4 per second, so startShake(2) dies out after half a second.
			shake = System.Math.Max(0, shake - 4 * Time.deltaTime);
		}

		transform.LookAt(target.position);
	}

	public void startShake(float amount) {
		shake = amount;
	}
}
