/*
 * Plays the game through the Engine loop under xUnit. Each test starts from a new temporary save
 * folder and a newly built scene, clicks or presses named UI objects, steps frames of Game.FRAME
 * seconds and checks labels, game state and saved data. Each helper sends its message to the named
 * active object and then runs one frame, so the game has reacted before the next check. Parallel
 * runs are off because the engine, the time and the singletons are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	static GameData data { get { return GameDataManager.Instance.gameData; } }
	static PlayerManager player { get { return Managers.Instance.playerManager; } }
	static GameStateManager.GameStates state { get { return GameStateManager.Instance.currentGameState; } }

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own save folder and a
	/// freshly loaded scene.
	/// </summary>
	public GameTests() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// Reset because gamePlayHud sets iPad2Gen, and the static would otherwise carry into later
		// tests.
		iPhoneSettings.generation = iPhoneGeneration.Unknown;
		load();
	}

	/// <summary>
	/// Engine.clear sends OnDisable and empties the object list before the rebuild, and the one
	/// frame then runs Start on the new objects.
	/// </summary>
	static void load() {
		Engine.clear();
		Game.buildScene();
		frames(1);
	}

	static void frames(int count) {
		for(int i = 0; i < count; i++) Engine.frame(Game.FRAME);
	}

	/// <summary>
	/// Find sees only objects active in the hierarchy, so clicking a hidden or absent button throws
	/// NullReferenceException rather than doing nothing.
	/// </summary>
	static void click(string name) {
		GameObject.Find(name).SendMessage("OnClick");
		frames(1);
	}

	static void press(string name, bool isPressed) {
		GameObject.Find(name).SendMessage("OnPress", isPressed);
		frames(1);
	}

	static T find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static string label(string name) {
		return find<UILabel>(name).text;
	}

	static bool shown(UIManager.UIType type) {
		return UIManager.Instance.panels[(int) type].activeSelf;
	}

	// at speed, hand brake and steering until the car slides, then let go
	static void drift() {
		press("GAS", true);
		frames(60);
		press("BREAK", true);
		press("LEFT", true);
		frames(30);
		press("BREAK", false);
		press("LEFT", false);
		frames(2);
	}

	[Fact]
	public void buyCrashAllowance() {
		click("BUY_CRASH_ALLOWANCE");
		Assert.Equal("400 1 200", label("lblTotalMoney") + " " + label("lblPlayerCrashAllowance") + " " + label("lblPlayerCrashAllowanceCost"));
		// The first buy left 400, with the next costing 200. The second spends that, leaving 200
		// against a cost of 300, so the third changes nothing, and the reload shows the saved 200,
		// 2 and 300.
		click("BUY_CRASH_ALLOWANCE");
		click("BUY_CRASH_ALLOWANCE");
		load();
		Assert.Equal("200 2 300", label("lblTotalMoney") + " " + label("lblPlayerCrashAllowance") + " " + label("lblPlayerCrashAllowanceCost"));
	}

	[Fact]
	public void cameraCyclesItsSets() {
		CamSmoothFollow camera = Managers.Instance.camera.GetComponent<CamSmoothFollow>();
		string sets = "";
		// Each click reads the set it picked: 10/12, 16/16, 7/4, 6/3. The c key then gives 10/12
		// again, wrapping the cycle of four.
		for(int i = 0; i < 4; i++) {
			click("CAMERA");
			sets += camera.distance + "/" + camera.height + " ";
		}
		Input.pressKey("c");
		frames(1);
		Assert.Equal("10/12 16/16 7/4 6/3 10/12", sets + camera.distance + "/" + camera.height);

		click("START_FREE");
		frames(60);
		Assert.Equal(-10, camera.transform.position.z, 1);
		Assert.Equal(12, camera.transform.position.y, 1);
	}

	[Fact]
	public void carSettingsReachTheCarAndLast() {
		CarControl car = player.GetComponent<CarControl>();
		// A drift slider at 0 gives driftLevel 1 and a motor slider at 1 gives 11, yet after the
		// reload the drift slider reads 0.1.
		find<UISlider>("DRIFT").value = 0;
		find<UISlider>("MOTOR_PEAK_PERFORMANCE").value = 1;
		click("HAS_ABS");
		click("COLOR_INDEX");
		Assert.Equal("1 11 False 1", car.driftLevel + " " + car.motorPeakPerformanceLevel + " " + car.hasAbs + " " + data.carColorIndex);

		load();
		PlayerCarSettings settings = Managers.Instance.playerCarSettings;
		Assert.Equal(0.1f, find<UISlider>("DRIFT").value);
		Assert.Equal(1f, find<UISlider>("MOTOR_PEAK_PERFORMANCE").value);
		Assert.False(find<UIToggle>("HAS_ABS").value);
		Assert.Equal(settings.carColors[1], settings.carMaterial.color);
	}

	[Fact]
	public void levelsUnlockAndWin() {
		// The locked level shows at alpha 0.5, and clicking it leaves the game at HOME.
		Assert.Equal(0.5f, find<UISprite>("LEVEL_2").alpha);
		click("LEVEL_2");
		Assert.Equal(GameStateManager.GameStates.HOME, state);

		click("LEVEL_1");
		press("GAS", true);
		frames(1200);
		Assert.True(shown(UIManager.UIType.GAME_WIN));
		Assert.Equal("1.0 km", label("lblCurrentDistance"));
		Assert.Equal(2, data.playerLastAcheivedLevel);

		click("NEXT");
		Assert.Equal(2, Managers.Instance.levelManager.currentLevel);
		Assert.Equal(GameStateManager.GameStates.RUNNING, state);
		click("HOME");
		Assert.Equal(1f, find<UISprite>("LEVEL_2").alpha);
	}

	[Fact]
	public void menuAndModes() {
		click("START_CHALLENGE");
		press("GAS", true);
		Assert.Equal("True True 3", Managers.Instance.objectCollectionManager.objectToCollect.activeSelf + " " + (GameObject.Find("Arrow") != null) + " " + Managers.Instance.turret.bulletCount);

		string seen = "";
		foreach(string name in new string[] {"PAUSE", "RESUME", "SETTINGS_FROM_GAMEPLAY", "BACK", "MAP", "HOME", "SETTINGS", "BACK"}) {
			float countDown = Managers.Instance.timeManager.countDown;
			click(name);
			frames(10);
			// "moves" marks a step in which the countdown fell over the click and its 10 frames,
			// and the panel named is the first active one.
			seen += state + (Managers.Instance.timeManager.countDown < countDown ? " moves " : " ") + Array.Find(UIManager.Instance.panels, p => p.activeSelf).name + ", ";
		}
		Assert.Equal("PAUSED MAIN_MENU_PAUSE, RUNNING moves GAME_PLAY, PAUSED MAIN_MENU_SETTINGS, RUNNING moves GAME_PLAY, PAUSED MAIN_MENU_MAP, " +
					 "HOME MAIN_MENU_HOME, HOME MAIN_MENU_SETTINGS, HOME MAIN_MENU_HOME, ", seen);
		// Of eight clicks, three of which pause the game, just one is counted as a pause click.
		Assert.Equal(1, AdManager.Instance.adStrategies.pauseClickCount);
		Assert.Equal(player.distance, data.currentDistance);

		click("START_FREE");
		Assert.False(Managers.Instance.objectCollectionManager.objectToCollect.activeSelf);
		Assert.Null(GameObject.Find("Arrow"));
		frames(30);
		click("REPLAY");
		Assert.True(Managers.Instance.timeManager.timer < 0.1f);

		click("RATE");
		Assert.Equal(App.APP_STORE_URL, Application.openedURL);
	}

	[Fact]
	public void shooting() {
		click("START_FREE");
		// The challenge holds 3 bullets (see menuAndModes), so four Bullet objects mean the
		// free-mode shot fired too and the fourth challenge shot did not.
		click("SHOOT");
		click("START_CHALLENGE");
		for(int i = 0; i < 4; i++) click("SHOOT");
		Assert.Equal(0, Managers.Instance.turret.bulletCount);
		Assert.Equal(4, Engine.objects.Count(o => o.name == "Bullet"));
		frames(90);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Bullet");
	}

	[Fact]
	public void tryNewGame() {
		click("TRY_NEW_GAME");
		Assert.Equal(BtnTryNewGame.TRY_GAME_URL, Application.openedURL);

		Engine.clear();
		Game.buildScene();
		// The platform is set after buildScene, so only code from the first frame on, such as
		// Start, reads it. Find then sees no active button.
		Application.platform = RuntimePlatform.LinuxPlayer;
		frames(1);
		Assert.Null(GameObject.Find("TRY_NEW_GAME"));
	}

	[Fact]
	public void driving() {
		click("START_FREE");
		press("GAS", true);
		frames(90);
		Assert.True(player.transform.position.z > 50);
		// 108 km/h is 30 m/s, and the distance shows 0.1 km.
		Assert.Equal("108", label("lblSpeed"));
		Assert.Equal("0.1", label("lblDistance"));

		press("GAS", false);
		frames(1);
		Assert.Equal(0, player.GetComponent<CarControl>().motorInput);

		press("BREAK", true);
		press("LEFT", true);
		frames(30);
		Assert.True(player.driftTime > 0.3f);
	}

	[Fact]
	public void gamePlayHud() {
		click("START_FREE");
		frames(65);
		Assert.Equal("Time: 0:02 N", label("lblTime") + " " + label("lblBulletCount"));

		click("START_CHALLENGE");
		// The countdown starts at 60 and one frame has passed, so getGameTime, dropping the
		// fraction, shows 0:59.
		Assert.Equal("Countdown: 0:59 +0", label("lblTime") + " " + label("lblCollectedItems"));
		drift();
		Assert.Equal("+4", label("lblBulletCount"));
		Assert.Equal(player.bestDriftTime.ToString("0.0"), label("lblDriftExtraTime"));
		// Countdown plus timer equals 60 plus three times the best drift, to two decimals: a 1.2 s
		// drift adds 3.6 s.
		Assert.Equal(60 + 3 * player.bestDriftTime, Managers.Instance.timeManager.countDown + Managers.Instance.timeManager.timer, 2);
		Assert.Equal(1, find<UILabel>("lblDriftExtraTime").alpha);
		frames(150);
		Assert.Equal(0, find<UILabel>("lblDriftExtraTime").alpha);

		iPhoneSettings.generation = iPhoneGeneration.iPad2Gen;
		load();
		click("START_FREE");
		Assert.Equal(0.65f, UIManager.Instance.panels[(int) UIManager.UIType.GAME_PLAY].transform.localScale.x);
	}

	[Fact]
	public void gameOverWhenTheCountdownRunsOut() {
		click("START_CHALLENGE");
		press("GAS", true);
		frames(1800);
		Assert.Equal(GameStateManager.GameStates.GAME_OVER, state);
		Assert.True(shown(UIManager.UIType.GAME_OVER));
		Assert.Equal(player.distance.ToString("0.0") + " km", label("lblCurrentDistance"));
		Assert.Equal("108 kph", label("lblBestSpeed"));
	}

	[Fact]
	public void homeShowsTheBestFigures() {
		// 500 is above anything the car reaches, so the label must show the saved best rather than
		// this run's.
		data.bestSpeed = 500;
		click("START_FREE");
		drift();
		click("HOME");
		float best = player.bestDriftTime;
		click("HOME");
		load();
		Assert.Equal("500 kph " + best.ToString("0.0") + " sec", label("lblBestSpeed") + " " + label("lblBestDrift"));
	}

	[Fact]
	public void gameTimeFormat() {
		// The fraction is dropped, so 65.9 gives 1:05, and seconds take two digits while minutes
		// take none extra.
		Assert.Equal("0:00 1:05 10:00", TimeManager.getGameTime(0) + " " + TimeManager.getGameTime(65.9f) + " " + TimeManager.getGameTime(600));
	}

	[Fact]
	public void flagIsCollectedWithinFiveMetresAndRespawns() {
		click("START_CHALLENGE");
		Transform flag = Managers.Instance.objectCollectionManager.objectToCollect.transform;
		player.transform.position = flag.position + new Vector3(6, 0, 0);
		frames(1);
		Assert.Equal(0, data.currentObjectCollected);
		// one flag a collection: it never comes back under the car
		for(int i = 1; i <= 20; i++) {
			player.transform.position = flag.position + new Vector3(4, 0, 0);
			frames(2);
			Assert.Equal(i, data.currentObjectCollected);
		}
		Assert.Contains(flag.position, Managers.Instance.objectCollectionManager.spawnPoints.Select(p => p.position));

		click("START_CHALLENGE");
		Assert.Equal(0, data.currentObjectCollected);
	}

	[Fact]
	public void driftAndGearThresholds() {
		click("START_FREE");
		// Disabled so that its Update stops rewriting the velocity set below: Engine.run skips
		// disabled behaviours, while PlayerManager still reads the velocity.
		player.GetComponent<CarControl>().enabled = false;
		string seen = "";
		// km/h and degrees from the forward
		float[] moves = {0.5f, 0, 10, 180, 30, 180, 40, 0, 200, 0, 15, 30, 30, 10, 30, 30, 30, 30, 30, 0};
		// Traced through PlayerManager: 0.5 km/h is under 1, giving N. 10 and 30 at 180 degrees
		// run against the forward, giving R. 40 gives 1 + 1 = 2, and 200 caps at 5. 15 gives 1 and
		// is too slow to drift. 30 at 10 degrees stays inside the angle. 30 at 30 degrees drifts
		// for two frames, and the final 30 at 0 ends the drift.
		for(int i = 0; i < moves.Length; i += 2) {
			float angle = moves[i + 1] * MathF.PI / 180;
			player.GetComponent<Rigidbody>().velocity = new Vector3(MathF.Sin(angle), 0, MathF.Cos(angle)) * (moves[i] / 3.6f);
			frames(1);
			seen += player.gear + (player.driftTime > 0 ? "d " : " ");
		}
		Assert.Equal("N R R 2 5 1 2 2d 2d 2 ", seen);
		// The two drifting frames, recorded when the straight move closes the drift, give a best
		// of 2 * Game.FRAME to four decimals.
		Assert.Equal(2 * Game.FRAME, player.bestDriftTime, 4);
	}
}
