/*
 * Links one car-settings widget to a field of the shared game data; type picks both the field and
 * how the widget is read. Start loads the stored value into an attached slider or toggle and hooks
 * slider changes. Slider moves become integer levels, and toggle clicks copy the toggle's state.
 * After any click or slider change, the static onCarSettingsChanged event fires so listeners can
 * reapply the settings.
 */
using UnityEngine;

public class BtnCarSettings : MonoBehaviour {

	/// <summary>
	/// Static, so one subscriber list covers every instance and hears about a change from any
	/// settings widget.
	/// </summary>
	public delegate void BtnCarSettingsEventHandler();	// Declare event files
	public static event BtnCarSettingsEventHandler onCarSettingsChanged;

	public enum Type {COLOR_INDEX, SPOILER_INDEX, STEERING_WHEEL, DRIFT, MOTOR_PEAK_PERFORMANCE, BRAKE_MAX, ESP,
					  HAS_ABS, HAS_TC, HAS_ESP, HAS_SKIDMARKS, HAS_DAMAGE, HEIGHT, HAS_SMOKE};

	/// <summary>
	/// Slider types are DRIFT, STEERING_WHEEL, MOTOR_PEAK_PERFORMANCE, BRAKE_MAX, ESP and HEIGHT;
	/// the HAS_ types are toggles; COLOR_INDEX acts on click.
	/// </summary>
	public Type type;

	void Awake() {
	}

	// Use this for initialization
	void Start () {

		UISlider uiSlider = gameObject.GetComponent<UISlider>();

		if(uiSlider != null) {
			EventDelegate.Add(uiSlider.onChange, doSliderUpdate);
		}

		setValuesFromDb();
	}

	void OnClick() {

		// Slider types fall through to default here, yet the event is still broadcast for them.
		switch(type) {
			case Type.COLOR_INDEX:
				doColorIndex();
				break;

			case Type.HAS_ABS:
				doHasAbs();
				break;
			
			case Type.HAS_TC:
				doHasTc();
				break;
			
			case Type.HAS_ESP:
				doHasEsp();
				break;
			
			case Type.HAS_SKIDMARKS:
				doHasSkidmarks();
				break;
			
			case Type.HAS_DAMAGE:
				doHasDamage();
				break;
			
			case Type.HAS_SMOKE:
				doHasSmoke();
				break;

			default:
				break;
		}

		broadcast();
	}

	private void doColorIndex() {
		Managers.Instance.playerCarSettings.setCarColor(true);
	}

	private void doSliderUpdate() {
		UISlider uiSlider = gameObject.GetComponent<UISlider>();
		int value = 0;
		
		if(uiSlider != null) {
			// UIProgressBar.current is the widget that raised the change, and the cast truncates,
			// so a slider at 0.47 gives level 4.
			value = (int)(UIProgressBar.current.value*10);
			
			//clamp values
			if(value<=0) {
				// A slider at 0.05 gives 0, which is raised to level 1 with the slider snapped to
				// 0.10; a full slider gives 10, which is stored as 11.
				value = 1;
				UIProgressBar.current.value = 0.10f;
				
			} else if(value>=10) {
				value=11;
			}
		}
		
		switch(type) {
			
			case Type.DRIFT:
				GameDataManager.Instance.gameData.carDriftLevel = value;
				break;
			
			case Type.STEERING_WHEEL:
				GameDataManager.Instance.gameData.carSteeringWheelLevel = value;
				break;
			
			case Type.MOTOR_PEAK_PERFORMANCE:
				GameDataManager.Instance.gameData.carMotorPeakPerformanceLevel = value;
				break;
			
			case Type.BRAKE_MAX:
				GameDataManager.Instance.gameData.carBrakeMaxLevel = value;
				break;

			case Type.ESP:
				GameDataManager.Instance.gameData.carEspLevel = value;
				break;

			case Type.HEIGHT:
				GameDataManager.Instance.gameData.carHeightLevel = value;
				break;
			
			default:
				break;
		}
		
		broadcast();
	}

	private void doHasAbs() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();

		// Nothing is written when the object has no UIToggle, but OnClick still broadcasts
		// afterward.
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasAbs = uiToggle.value;
		}
	}

	private void doHasTc() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();
		
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasTc = uiToggle.value;
		}
	}

	private void doHasEsp() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();
		
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasEsp = uiToggle.value;
		}
	}

	private void doHasSkidmarks() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();
		
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasSkidmarks = uiToggle.value;
		}
	}

	private void doHasDamage() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();
		
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasDamanage = uiToggle.value;
		}
	}

	private void doHasSmoke() {
		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();
		
		if(uiToggle != null) {
			GameDataManager.Instance.gameData.carHasSmoke = uiToggle.value;
		}
	}

	/**
	 * Communication 
	 */
	private void broadcast() {

		// The null test is needed because invoking an event with no subscribers would throw.
		if (onCarSettingsChanged != null) {	// Has event subscribers?
			onCarSettingsChanged();			// Call all the subscribers

		} else {
			Debug.Log("BtnCarSettings: No subscribers");
		}
	}

	/// <summary>
	/// Reverses doSliderUpdate's scaling: a stored level of 4 puts the slider at 0.4. A widget
	/// carrying both a slider and a toggle gets both set.
	/// </summary>
	private void setValuesFromDb() {
		UISlider uiSlider = gameObject.GetComponent<UISlider>();

		if(uiSlider != null) {

			switch(type) {
				case Type.DRIFT:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carDriftLevel;
					break;

				case Type.STEERING_WHEEL:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carSteeringWheelLevel;
					break;
				
				case Type.MOTOR_PEAK_PERFORMANCE:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carMotorPeakPerformanceLevel;
					break;
				
				case Type.BRAKE_MAX:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carBrakeMaxLevel;
					break;

				case Type.ESP:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carEspLevel;
					break;

				case Type.HEIGHT:
					uiSlider.value = 0.1f*GameDataManager.Instance.gameData.carHeightLevel;
					break;
				
				default:
					break;
			}	
			
			// Refreshes the slider's visuals for the value just assigned.
			uiSlider.ForceUpdate();
		}

		UIToggle uiToggle = gameObject.GetComponent<UIToggle>();

		if(uiToggle != null) {
			
			switch(type) {
				case Type.HAS_ABS:
					uiToggle.value = GameDataManager.Instance.gameData.carHasAbs;
					break;
				
				case Type.HAS_TC:
					uiToggle.value = GameDataManager.Instance.gameData.carHasTc;
					break;
				
				case Type.HAS_ESP:
					uiToggle.value = GameDataManager.Instance.gameData.carHasEsp;
					break;
				
				case Type.HAS_SKIDMARKS:
					uiToggle.value = GameDataManager.Instance.gameData.carHasSkidmarks;
					break;
				
				case Type.HAS_DAMAGE:
					uiToggle.value = GameDataManager.Instance.gameData.carHasDamanage;
					break;
				
				case Type.HAS_SMOKE:
					uiToggle.value = GameDataManager.Instance.gameData.carHasSmoke;
					break;
				
				default:
					break;
			}
		}
	}
}
