/*
 * Records where the car stood and which way it faced at Start. restartGame puts it back there at
 * rest, resets the player, the timer, the 60-second countdown and each vehicle button, so it
 * relies on Start having already run.
 */
using UnityEngine;

public class GameStartManager : MonoBehaviour {

	public BtnVehicle[] vehicleButtons;

	private Vector3 startPosition;
	private Vector3 startForward;

	void Start() {
		Transform car = Managers.Instance.playerManager.transform;
		startPosition = car.position;
		startForward = car.forward;
	}

	public void restartGame() {
		Transform car = Managers.Instance.playerManager.transform;
		car.position = startPosition;
		car.forward = startForward;
		car.GetComponent<Rigidbody>().velocity = Vector3.zero;

		Managers.Instance.playerManager.reset();
		Managers.Instance.timeManager.timer = 0;
		Managers.Instance.timeManager.countDown = TimeManager.COUNT_DOWN_START;

		foreach(BtnVehicle vehicleButton in vehicleButtons) {
			vehicleButton.reset();
		}
	}
}
