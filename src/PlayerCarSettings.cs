/*
 * Copies the car setup from GameData onto the CarControl on the same object, once at Start and
 * again whenever BtnCarSettings raises onCarSettingsChanged while this component is enabled. After
 * each copy it repaints the shared material and saves.
 */
using UnityEngine;

public class PlayerCarSettings : MonoBehaviour {

	public Material carMaterial;
	public Color[] carColors;

	private CarControl carControl;

	void Awake() {
		carControl = GetComponent<CarControl>();
	}

	/// <summary>
	/// Subscribed only while enabled; the matching removal in OnDisable keeps a disabled component
	/// off the static event.
	/// </summary>
	void OnEnable() {
		BtnCarSettings.onCarSettingsChanged += carSettingsChanged;
	}

	void OnDisable() {
		BtnCarSettings.onCarSettingsChanged -= carSettingsChanged;
	}

	void Start() {
		carSettingsChanged();
	}

	private void carSettingsChanged() {
		GameData gameData = GameDataManager.Instance.gameData;

		carControl.driftLevel = gameData.carDriftLevel;
		carControl.steeringWheelLevel = gameData.carSteeringWheelLevel;
		carControl.motorPeakPerformanceLevel = gameData.carMotorPeakPerformanceLevel;
		carControl.brakeMaxLevel = gameData.carBrakeMaxLevel;
		carControl.espLevel = gameData.carEspLevel;
		carControl.heightLevel = gameData.carHeightLevel;
		carControl.hasAbs = gameData.carHasAbs;
		carControl.hasTc = gameData.carHasTc;
		carControl.hasEsp = gameData.carHasEsp;
		carControl.hasSkidmarks = gameData.carHasSkidmarks;
		carControl.hasDamage = gameData.carHasDamanage;
		carControl.hasSmoke = gameData.carHasSmoke;

		colorCar();
		DatabaseManager.Instance.saveGame();
	}

	/// <summary>
	/// Only recolours the car; the new index reaches the file at the next saveGame.
	/// </summary>
	public void setCarColor(bool isNext) {
		GameData gameData = GameDataManager.Instance.gameData;
		// Adding Length keeps the sum non-negative: with four colours, stepping back from 0 gives
		// (0 - 1 + 4) % 4 = 3, and stepping forward from 3 gives 0.
		gameData.carColorIndex = (gameData.carColorIndex + (isNext ? 1 : -1) + carColors.Length) % carColors.Length;
		colorCar();
	}

	/// <summary>
	/// Copies only the drift level; the other settings on CarControl keep their current values.
	/// </summary>
	public void updateDriftLevelForStartBugFix() {
		carControl.driftLevel = GameDataManager.Instance.gameData.carDriftLevel;
	}

	private void colorCar() {
		carMaterial.color = carColors[GameDataManager.Instance.gameData.carColorIndex];
	}
}
