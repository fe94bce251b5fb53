/*
 * Passes button states to the CarControl on the same object. The setters write inputs straight
 * into it, and each frame Update puts back to 0 any input none of whose buttons is held.
 */
using UnityEngine;

public class CarControlInput : MonoBehaviour {

	public bool isSteerButtonGasPressing = false;
	public bool isSteerButtonReversePressing = false;
	public bool isBrakeButtonPressing = false;
	public bool isSteerButtonLeftPressing = false;
	public bool isSteerButtonRightPressing = false;

	private CarControl carControl;

	void Awake() {
		carControl = GetComponent<CarControl>();
	}

	/// <summary>
	/// A held input is left at whatever value was last set.
	/// </summary>
	void Update() {
		//released inputs go back to 0
		if(!isSteerButtonGasPressing && !isSteerButtonReversePressing) {
			setMotorEngine(0);
		}
		if(!isSteerButtonLeftPressing && !isSteerButtonRightPressing) {
			setSteerWheel(0);
		}
		if(!isBrakeButtonPressing) {
			setHandBrake(0);
		}
	}

	public void setMotorEngine(float value) {
		carControl.motorInput = value;
	}

	public void setHandBrake(float value) {
		carControl.handBrakeInput = value;
	}

	public void setSteerWheel(float value) {
		carControl.steerInput = value;
	}
}
