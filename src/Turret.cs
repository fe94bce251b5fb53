/*
 * Fires a bullet along the turret's forward at 60 units per second, and it lasts 3 seconds. Unless
 * unlimited, each shot spends one of bulletCount, and at 0 none fires.
 */
using UnityEngine;

public class Turret : MonoBehaviour {

	public int bulletCount = 0;

	public void shoot(bool isUnlimited) {
		if(!isUnlimited) {
			if(bulletCount <= 0) {
				Debug.Log("Turret: no bullets left");
				return;
			}
			bulletCount--;
		}

		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = transform.position;
		bullet.transform.forward = transform.forward;
		bullet.AddComponent<Rigidbody>().velocity = transform.forward * 60;
		Destroy(bullet, 3);
	}
}
