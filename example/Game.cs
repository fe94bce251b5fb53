// Does the engine's part: builds the scene in code, runs its frames and hands on the clicks typed on standard input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Game {

	/// <summary>
	/// The step length passed to each Engine.frame call: 1/30 s, about 0.033.
	/// </summary>
	public const float FRAME = 1 / 30f;

	/// <summary>
	/// Creates a GameObject with the given name, puts it under the parent's transform when a parent
	/// is given, and returns the new component of type T; callers reach the object through its
	/// gameObject.
	/// </summary>
	static T add<T>(string name, GameObject parent = null) where T : Component {
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	// the scene as the Unity scene held it
	public static void buildScene() {
		Application.platform = RuntimePlatform.WindowsEditor;

		GameObject managersObject = new GameObject("Managers");
		// Added ahead of DatabaseManager, whose Awake stores any loaded save through
		// GameDataManager.Instance, so that instance must already exist.
		managersObject.AddComponent<GameDataManager>();
		managersObject.AddComponent<DatabaseManager>();
		managersObject.AddComponent<GameStateManager>();
		UIManager uiManager = managersObject.AddComponent<UIManager>();
		// Every reference in Managers is assigned by hand here; the other scripts reach them
		// through Managers.Instance.
		Managers managers = managersObject.AddComponent<Managers>();
		managers.levelManager = managersObject.AddComponent<LevelManager>();
		managers.gameStartManager = managersObject.AddComponent<GameStartManager>();
		managers.gameEndManager = managersObject.AddComponent<GameEndManager>();
		managers.gpsManager = managersObject.AddComponent<GpsManager>();
		managers.objectCollectionManager = managersObject.AddComponent<ObjectCollectionManager>();
		managers.timeManager = managersObject.AddComponent<TimeManager>();
		managersObject.AddComponent<AdManager>();

		GameObject car = new GameObject("Car");
		car.AddComponent<Rigidbody>();
		// Added before PlayerCarSettings, whose Awake finds CarControl with GetComponent on this
		// same object.
		car.AddComponent<CarControl>();
		managers.carControlInput = car.AddComponent<CarControlInput>();
		managers.playerManager = car.AddComponent<PlayerManager>();
		managers.playerCarSettings = car.AddComponent<PlayerCarSettings>();
		// colorCar writes into carMaterial.color, so a material must be in place before the
		// settings are applied.
		managers.playerCarSettings.carMaterial = new Material();
		// Four colours: red, blue, yellow and white. setCarColor wraps the index by this length,
		// and a saved carColorIndex must stay below it.
		managers.playerCarSettings.carColors = new Color[] {new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 1, 1)};
		managers.turret = car.AddComponent<Turret>();

		// the flag, and its spawn points on a circle of 100 m round the start
		ObjectCollectionManager collection = managers.objectCollectionManager;
		collection.objectToCollect = new GameObject("Flag");
		collection.objectToCollect.SetActive(false);
		collection.spawnPoints = new Transform[4];
		for(int i = 0; i < 4; i++) {
			collection.spawnPoints[i] = new GameObject("SPAWN_POINT_" + (i + 1)).transform;
			// Each point is i quarter turns round: i=0 gives (0,0,100), i=1 gives (100,0,0), i=2
			// gives (0,0,-100) and i=3 gives (-100,0,0), up to float rounding in the near-zero
			// terms.
			collection.spawnPoints[i].position = new Vector3(MathF.Sin(i * MathF.PI / 2), 0, MathF.Cos(i * MathF.PI / 2)) * 100;
		}

		// GpsManager.Update reads arrow.activeSelf every frame, so the arrow must be assigned
		// here; it stays hidden until setActiveArrow(true).
		managers.gpsManager.arrow = new GameObject("Arrow");
		managers.gpsManager.arrow.SetActive(false);

		// add returns the Camera component; CamSmoothFollow goes on the same object and follows
		// the car's transform.
		managers.camera = add<Camera>("Camera");
		CamSmoothFollow camSmoothFollow = managers.camera.gameObject.AddComponent<CamSmoothFollow>();
		camSmoothFollow.target = car.transform;

		// panels start hidden: UIManager shows the home panel
		Type[] scripts = {typeof(UI_Home), null, null, null, typeof(UI_GamePlay), typeof(UI_GameOver), typeof(UI_GameWin)};
		// One slot per UIType value, seven in all. The null entries at 1 to 3 (pause, settings and
		// map) become plain panels with no script.
		uiManager.panels = new GameObject[scripts.Length];
		for(int i = 0; i < scripts.Length; i++) {
			// Casting the index names each panel after its enum value; index 4, for example,
			// becomes GAME_PLAY, the name that print lists.
			GameObject panel = uiManager.panels[i] = new GameObject(((UIManager.UIType) i).ToString());
			panel.SetActive(false);
			if(scripts[i] == null) continue;

			Component script = panel.AddComponent(scripts[i]);
			// Each public UILabel field of the panel script gets a child object named after the
			// field, holding a new UILabel, and the field is pointed at it.
			foreach(FieldInfo field in scripts[i].GetFields()) {
				if(field.FieldType != typeof(UILabel)) continue;
				field.SetValue(script, add<UILabel>(field.Name, panel));
			}
		}
		// lblDriftExtraTime is filled only by the field loop above, so this lookup must come after
		// it.
		UI_GamePlay gamePlay = uiManager.panels[(int) UIManager.UIType.GAME_PLAY].GetComponent<UI_GamePlay>();
		gamePlay.driftExtraTimeHud = gamePlay.lblDriftExtraTime.gameObject;

		// Adds buttons LEVEL_1 to LEVEL_5 under panel 0, the home panel, so they can be found only
		// while that panel is shown.
		for(int level = 1; level <= 5; level++) {
			GameObject levelButton = add<UIButton>("LEVEL_" + level, uiManager.panels[0]).gameObject;
			levelButton.AddComponent<UISprite>();
			levelButton.AddComponent<BtnLevel>().levelNumber = level;
		}

		// Each menu button is a root object named after its enum value, which is the NAME a click
		// command uses.
		foreach(BtnMenu.Type type in Enum.GetValues<BtnMenu.Type>()) {
			add<BtnMenu>(type.ToString()).type = type;
		}
		// The vehicle buttons are also gathered into an array so that restartGame can reset each
		// one.
		List<BtnVehicle> vehicleButtons = new List<BtnVehicle>();
		foreach(BtnVehicle.Type type in Enum.GetValues<BtnVehicle.Type>()) {
			BtnVehicle vehicleButton = add<BtnVehicle>(type.ToString());
			vehicleButton.type = type;
			vehicleButtons.Add(vehicleButton);
		}
		managers.gameStartManager.vehicleButtons = vehicleButtons.ToArray();
		foreach(BtnCarSettings.Type type in Enum.GetValues<BtnCarSettings.Type>()) {
			GameObject settingsButton = new GameObject(type.ToString());
			// Names starting with HAS_ get a toggle, COLOR_INDEX and SPOILER_INDEX get no control,
			// and every other type gets a UISlider, which is the only thing the slide command can
			// set.
			if(type.ToString().StartsWith("HAS_")) {
				settingsButton.AddComponent<UIToggle>();
			} else if(type != BtnCarSettings.Type.COLOR_INDEX && type != BtnCarSettings.Type.SPOILER_INDEX) {
				settingsButton.AddComponent<UISlider>();
			}
			settingsButton.AddComponent<BtnCarSettings>().type = type;
		}
		// The camera button holds the follower, whose distance and height print reports after each
		// command.
		add<BtnCamera>("CAMERA").camera = camSmoothFollow;
		add<BtnShoot>("SHOOT");
		add<BtnBuyCrashAllowance>("BUY_CRASH_ALLOWANCE");
		add<BtnTryNewGame>("TRY_NEW_GAME");
	}

	static void Main() {
		buildScene();
		Engine.frame(FRAME);
		Console.WriteLine("Commands: click NAME, press NAME, release NAME, slide NAME VALUE, key KEY, frames N");

		string line;
		// Reads until standard input ends, when ReadLine returns null.
		while((line = Console.ReadLine()) != null) {
			// RemoveEmptyEntries absorbs extra spaces and turns a blank line into zero words,
			// which is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;

			// With fewer than two words the target stays null, so a command that needs a target
			// throws and is caught below.
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			// Every accepted command advances one frame unless 'frames N' sets N; 'frames 0' or a
			// negative N runs no frame but still prints.
			int frames = 1;
			try {
				switch(words[0]) {
					case "click": target.SendMessage("OnClick"); break;
					case "press": target.SendMessage("OnPress", true); break;
					case "release": target.SendMessage("OnPress", false); break;
					case "slide": target.GetComponent<UISlider>().value = float.Parse(words[2]); break;
					case "key": Input.pressKey(words[1]); break;
					case "frames": frames = int.Parse(words[1]); break;
					// continue skips both the frames and the print, so an unknown command leaves
					// the game unchanged.
					default: Console.WriteLine("Unknown command: " + line); continue;
				}
			} catch(Exception) {
				Console.WriteLine("Could not do '" + line + "': no such button shown, or a value missing");
				continue;
			}

			for(int i = 0; i < frames; i++) Engine.frame(FRAME);
			print();
		}
	}

	/// <summary>
	/// Prints the state and mode, the names of the active panels, the camera's distance/height and
	/// then every visible label. With only the home panel shown and the default camera, the first
	/// line reads 'HOME NONE | MAIN_MENU_HOME | camera 6/3'.
	/// </summary>
	static void print() {
		string panels = "";
		foreach(GameObject panel in UIManager.Instance.panels) {
			if(panel.activeSelf) panels += panel.name + " ";
		}
		CamSmoothFollow camera = Managers.Instance.camera.GetComponent<CamSmoothFollow>();
		Console.WriteLine(GameStateManager.Instance.currentGameState + " " + GameStateManager.Instance.gamePlayMode + " | " + panels + "| camera " + camera.distance + "/" + camera.height);
		// activeInHierarchy leaves out labels whose panel is inactive, even though the label
		// objects themselves were never deactivated.
		foreach(GameObject go in Engine.objects) {
			UILabel label = go.GetComponent<UILabel>();
			if(label != null && go.activeInHierarchy) Console.WriteLine("  " + go.name + ": " + label.text);
		}
	}
}
