/*
 * On-screen driving button that acts as long as it is held. OnPress stores the press state, and
 * while pressed, Update raises this type's flag on carControlInput each frame. It also sends its
 * input: motor +1 or -1, hand brake 1, or steering -1 or +1. After release, each frame lowers that
 * flag again, and reset clears the flags of all five buttons.
 */
using UnityEngine;

public class BtnVehicle : MonoBehaviour {

	public enum Type {GAS, REVERSE, BREAK, LEFT, RIGHT};

	public Type type;

	private bool isPressing = false;
	/// <summary>
	/// Stays true until the first press, so a button never touched leaves carControlInput alone;
	/// only reset sets it back.
	/// </summary>
	private bool isNoAction = true;

	void OnPress (bool isPressed) {

		// NGUI calls this with true on press and false on release.
		isPressing = isPressed;
	}

	void Update() {

		if(isPressing) {

			isNoAction = false;

			switch(type) {
				case Type.GAS:
					performGas();
					break;

				case Type.REVERSE:
					performReverse();
					break;

				case Type.BREAK:
					performBrake();
					break;

				case Type.LEFT:
					performLeft();
					break;

				case Type.RIGHT:
					performRight();
					break;

				default:
					break;
			}

		} else {
			noAction();
		}
	}

	//PERFORM

	void performGas() {
		Managers.Instance.carControlInput.isSteerButtonGasPressing = true;
		Managers.Instance.carControlInput.setMotorEngine(1);

		// Runs every frame while gas is held, so the shake is requested again each frame.
		Managers.Instance.camera.gameObject.GetComponent<CamSmoothFollow>().startShake(2.8f);
	}

	void performReverse() {
		Managers.Instance.carControlInput.isSteerButtonReversePressing = true;
		Managers.Instance.carControlInput.setMotorEngine(-1);
	}

	void performBrake() {
		Managers.Instance.carControlInput.isBrakeButtonPressing = true;
		Managers.Instance.carControlInput.setHandBrake(1);
	}

	void performLeft() {
		Managers.Instance.carControlInput.isSteerButtonLeftPressing = true;
		Managers.Instance.carControlInput.setSteerWheel(-1);
	}

	void performRight() {
		Managers.Instance.carControlInput.isSteerButtonRightPressing = true;
		Managers.Instance.carControlInput.setSteerWheel(1);
	}

	void noAction() {

		// Only the flag is cleared here; no zero motor, brake or steer value is sent on release.
		if(isNoAction == false) {
			if(type == Type.LEFT) {
				Managers.Instance.carControlInput.isSteerButtonLeftPressing = false;

			} else if(type == Type.RIGHT) {
				Managers.Instance.carControlInput.isSteerButtonRightPressing = false;

			} else if(type == Type.GAS) {
				Managers.Instance.carControlInput.isSteerButtonGasPressing = false;

			} else if(type == Type.REVERSE) {
				Managers.Instance.carControlInput.isSteerButtonReversePressing = false;

			} else if(type == Type.BREAK) {
				Managers.Instance.carControlInput.isBrakeButtonPressing = false;
			}
		}

	}

	//RESET

	public void reset() {

		isPressing = false;
		isNoAction = true;

		Managers.Instance.carControlInput.isSteerButtonLeftPressing = false;
		Managers.Instance.carControlInput.isSteerButtonRightPressing = false;
		Managers.Instance.carControlInput.isSteerButtonGasPressing = false;
		Managers.Instance.carControlInput.isSteerButtonReversePressing = false;
		Managers.Instance.carControlInput.isBrakeButtonPressing = false;
	}
}
