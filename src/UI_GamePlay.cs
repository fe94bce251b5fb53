/*
 * Drives the gameplay HUD, copying speed, distance, gear and drift figures from the player manager
 * each frame, with a mode-dependent timer. While enabled, it listens for completed drifts, which
 * in challenge mode earn a bullet and extra countdown time shown in a fading popup. When
 * isDeviceIpad is true, the HUD is scaled by ipadRatio.
 */
using UnityEngine;

public class UI_GamePlay : MonoBehaviour {

	public UILabel lblSpeed;
	public UILabel lblDistance;
	public UILabel lblTime;
	public UILabel lblGear;
	public UILabel lblDrift;
	public UILabel lblBestSpeed;
	public UILabel lblBestDrift;
	public UILabel lblCollectedItems;
	public UILabel lblBulletCount;

	public GameObject driftExtraTimeHud;
	public UILabel lblDriftExtraTime;

    public GameObject boxLevelMode;

	public float ipadRatio = 0.65f;

	void OnEnable () {

        // The scale is set absolutely, so repeated enables do not shrink it further.
        if (UI_GamePlay.isDeviceIpad() == true) {
			transform.localScale = new Vector3(ipadRatio, ipadRatio, ipadRatio);
		}

		// Subscribing here and unsubscribing in OnDisable keeps one handler per enable and none
		// while disabled.
		PlayerManager.onDriftCompleted += driftCompleted;
		NGUITools.SetActiveSelf(driftExtraTimeHud, true);
		// Duration 0 makes the popup invisible at once while it stays active.
		TweenAlpha.Begin(driftExtraTimeHud, 0, 0);
	}

	void OnDisable() {
		PlayerManager.onDriftCompleted -= driftCompleted;
	}

	private void driftCompleted(float seconds) {

        if (GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.CHALLENGE_MODE) {
            Managers.Instance.turret.bulletCount++;
            // Each drift adds one bullet plus three times its length to the countdown: a 2.5
            // second drift adds 7.5 seconds.
            Managers.Instance.timeManager.countDown += seconds * 3;

            lblDriftExtraTime.text = "" + seconds.ToString("0.0");
            NGUITools.SetActiveSelf(driftExtraTimeHud, true);

            // Alpha jumps to 1, then fades to 0 over one second after a three-second delay.
            TweenAlpha.Begin(driftExtraTimeHud, 0, 1);
            TweenAlpha tween = TweenAlpha.Begin(driftExtraTimeHud, 1, 0);
            tween.delay = 3;
        }
	}

	void Update () {

		lblSpeed.text = Managers.Instance.playerManager.speed.ToString("0");
		lblDistance.text = Managers.Instance.playerManager.distance.ToString("0.0");

        // In level and special modes the time, item and bullet labels keep their last text.
        if (GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.FREE_MODE) {
			lblTime.text = "Time: " + TimeManager.getGameTime(Managers.Instance.timeManager.timer);
			lblCollectedItems.text = "N";
			lblBulletCount.text = "N";
			
		} else if (GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.CHALLENGE_MODE) {
			lblTime.text = "Countdown: " + TimeManager.getGameTime(Managers.Instance.timeManager.countDown);
			lblCollectedItems.text = "+" + GameDataManager.Instance.gameData.currentObjectCollected;
			lblBulletCount.text = "+" + Managers.Instance.turret.bulletCount;
        }

		lblGear.text = Managers.Instance.playerManager.gear;
		lblBestSpeed.text = Managers.Instance.playerManager.bestSpeed.ToString("0") + " kph";
		lblBestDrift.text = Managers.Instance.playerManager.bestDriftTime.ToString("0.0") + " sec";
		lblDrift.text = Managers.Instance.playerManager.driftTime.ToString("0.0");
	}

	public static bool isDeviceIpad() {

		bool state = false;
			
		// Only the listed iPhoneGeneration values, including iPadUnknown, return true; any other
		// generation returns false.
		if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPad2Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPad3Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPad4Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPad5Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPadMini2Gen ||
		    iPhoneSettings.generation == iPhoneGeneration.iPadUnknown) {
			
			state = true;
		}
		
		return state;
	}
}
