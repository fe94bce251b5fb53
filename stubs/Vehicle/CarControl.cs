// Stand-in for the vehicle physics package the car drove on: a plain motion from the inputs; no ABS, TC or ESP logic.
using System;
using UnityEngine;

public class CarControl : MonoBehaviour {

	// inputs, -1..1
	public float motorInput;
	public float steerInput;
	public float handBrakeInput;

	// car settings, only held but for drift, steering, motor peak and brake
	public int driftLevel, steeringWheelLevel, motorPeakPerformanceLevel, brakeMaxLevel, espLevel, heightLevel;
	public bool hasAbs, hasTc, hasEsp, hasSkidmarks, hasDamage, hasSmoke;

	void Update() {
		float deltaTime = Time.deltaTime;
		Rigidbody body = GetComponent<Rigidbody>();
		Vector3 forward = transform.forward;

		// signed speed along the car, in m/s
		float speed = body.velocity.magnitude * (Vector3.Dot(body.velocity, forward) < 0 ? -1 : 1);
		float topSpeed = 10 + 4 * motorPeakPerformanceLevel;
		speed = Math.Clamp(speed + motorInput * topSpeed / 2 * deltaTime, -topSpeed / 3, topSpeed);
		speed -= Math.Sign(speed) * Math.Min(Math.Abs(speed), handBrakeInput * (2 + brakeMaxLevel) * deltaTime);

		// steering turns the forward, the more the faster up to 5 m/s
		float turn = steerInput * (20 + 8 * steeringWheelLevel) * Math.Clamp(speed / 5, -1, 1) * deltaTime * MathF.PI / 180;
		forward = new Vector3(forward.x * MathF.Cos(turn) + forward.z * MathF.Sin(turn), 0, forward.z * MathF.Cos(turn) - forward.x * MathF.Sin(turn));
		transform.forward = forward;

		// the hand brake lets the velocity keep its old direction: the car slides
		float grip = Math.Min(1, deltaTime * (handBrakeInput > 0 ? 10f / (1 + driftLevel) : 30));
		body.velocity = body.velocity.normalized * Math.Abs(speed) * (1 - grip) + forward * speed * grip;
	}
}
