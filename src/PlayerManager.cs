/*
 * Each frame, derives from the Rigidbody's velocity the speed in km/h, the distance in km, a gear
 * label and the running drift time, and keeps the bests. When a drift ends, it raises
 * onDriftCompleted with the drift's length. reset zeroes every figure.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {

	public delegate void PlayerManagerEventHandler(float seconds);
	public static event PlayerManagerEventHandler onDriftCompleted;

	public float speed;			//km/h
	public float distance;		//km
	public float bestSpeed;
	public string gear = "N";
	public float driftTime;
	public float bestDriftTime;

	void Update() {
		Vector3 velocity = GetComponent<Rigidbody>().velocity;

		// Converts m/s to km/h: 10 m/s is 36 km/h.
		speed = velocity.magnitude * 3.6f;
		distance += speed / 3600 * Time.deltaTime;
		if(speed > bestSpeed) {
			bestSpeed = speed;
		}

		if(speed < 1) {
			gear = "N";
		} else if(Vector3.Dot(velocity, transform.forward) < 0) {
			gear = "R";
		} else {
			// One gear per 30 km/h, up to 5: 45 km/h gives 1 + 1 = 2.
			gear = "" + System.Math.Min(5, 1 + (int) (speed / 30));
		}

		//drifting: fast, and sliding away from the way the car drives, forward or in reverse
		if(speed > 20 && Vector3.Angle(velocity, gear == "R" ? transform.forward * -1 : transform.forward) > 20) {
			driftTime += Time.deltaTime;

		} else if(driftTime > 0) {
			if(driftTime > bestDriftTime) {
				bestDriftTime = driftTime;
			}
			if(onDriftCompleted != null) {
				onDriftCompleted(driftTime);
			}
			driftTime = 0;
		}
	}

	public void reset() {
		speed = 0;
		distance = 0;
		bestSpeed = 0;
		gear = "N";
		driftTime = 0;
		bestDriftTime = 0;
	}
}
