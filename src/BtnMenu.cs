/*
 * One click handler serves many menu buttons, with type picking the action, and each action drives
 * the GameStateManager, UIManager and Managers singletons. The four start actions share one order:
 * set the play mode, restart the game, enter RUNNING, show the gameplay UI, then call the player
 * car settings' drift-level update. Pause, map and in-game settings record PAUSED, while menu
 * settings records HOME, so BACK later knows whether to resume or go home.
 */
using UnityEngine;

public class BtnMenu : MonoBehaviour {

	public enum Type {HOME, START_FREE, START_CHALLENGE, START_LEVELS, START_SPECIAL, REPLAY, RESUME, PAUSE, RATE, NEXT, SETTINGS, SETTINGS_FROM_GAMEPLAY, BACK, MAP};

	public Type type;
	
	void OnClick() {

		switch(type) {
			case Type.HOME:
				doHome();
				break;
			
			case Type.START_FREE:
				doStartFree();
				break;
			
			case Type.START_CHALLENGE:
				doStartChallenge();
				break;

            case Type.START_LEVELS:
                doStartLevels();
                break;

            case Type.START_SPECIAL:
                doStartSpecial();
                break;

			case Type.REPLAY:
				doReplay();
				break;

			case Type.RESUME:
				doResume();
				break;

			case Type.PAUSE:
				doPause();
				break;


			case Type.RATE:
				doRate();
				break;

			case Type.NEXT:
				doNext();
				break;
			
			case Type.SETTINGS:
				doSettings();
				break;
			
			case Type.SETTINGS_FROM_GAMEPLAY:
				doSettingsFromGamePlay();
				break;
			
			case Type.BACK:
				doBack();
				break;

			case Type.MAP:
				doMap();
				break;
			
			default:
				break;
		}
	}

	private void doHome() {
		// The play mode is cleared before the state moves to HOME and the current run is ended.
		GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.NONE;

		GameStateManager.Instance.setGameState(GameStateManager.GameStates.HOME);
		Managers.Instance.gameEndManager.gameEndedByUser();
		UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_HOME, true);
	}

	private void doStartFree() {
		// The mode is set before restartGame, so it is already in place when the restart runs.
		GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.FREE_MODE;

		Managers.Instance.gameStartManager.restartGame();
		// Free mode has no target, so the GPS arrow and the collectible object are hidden;
		// challenge mode instead spawns one and shows the arrow.
		Managers.Instance.gpsManager.setActiveArrow(false);
		Managers.Instance.objectCollectionManager.objectToCollect.SetActive(false);

		GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
		UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
		
		//Bug Fix for Drifting!
		Managers.Instance.playerCarSettings.updateDriftLevelForStartBugFix();
	}

	private void doStartChallenge() {
		GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.CHALLENGE_MODE;

		Managers.Instance.gameStartManager.restartGame();

		GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);

		Managers.Instance.objectCollectionManager.spawnObject(true);
		Managers.Instance.gpsManager.setActiveArrow(true);
		UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
		// Every challenge start, including a replay, resets the turret to three bullets.
		Managers.Instance.turret.bulletCount = 3;
		
		//Bug Fix for Drifting!
		Managers.Instance.playerCarSettings.updateDriftLevelForStartBugFix();
	}

    private void doStartLevels() {
        GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.LEVEL_MODE;

        Managers.Instance.gameStartManager.restartGame();

        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);

        //Bug Fix for Drifting!
        Managers.Instance.playerCarSettings.updateDriftLevelForStartBugFix();
    }

    private void doStartSpecial() {
        GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.SPECIAL_MODE;

        Managers.Instance.gameStartManager.restartGame();

        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);

        //Bug Fix for Drifting!
        Managers.Instance.playerCarSettings.updateDriftLevelForStartBugFix();
    }

	private void doReplay() {
		// The current run is ended first, and then only free and challenge modes restart; in level
		// or special mode this button just ends the run.
		Managers.Instance.gameEndManager.gameEndedByUser();

        if (GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.FREE_MODE)
        {
            doStartFree();
        }
        else if (GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.CHALLENGE_MODE)
        {
            doStartChallenge();
        }
	}

	private void doResume() {
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
		UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
	}

	private void doPause() {
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.PAUSED);
		UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_PAUSE, true);

		// Each pause click is counted by the ad strategies.
		AdManager.Instance.adStrategies.increaseCountForPauseClick();
	}

	private void doNext() {
		// Starts the level after levelManager.currentLevel, so 2 leads to 3, then restarts the
		// same way a level button does.
		Managers.Instance.levelManager.startLevel(Managers.Instance.levelManager.currentLevel + 1);
		Managers.Instance.gameStartManager.restartGame();
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
		UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
	}

	private void doBack() {
		// A PAUSED state (pause, map or in-game settings) resumes play, and any other state goes
		// home, which also ends the run. The drift-level call runs in both cases.
		if(GameStateManager.Instance.currentGameState == GameStateManager.GameStates.PAUSED) {
			doResume();
		}  else {
			doHome();
		}
		
		//Bug Fix for Drifting!
		Managers.Instance.playerCarSettings.updateDriftLevelForStartBugFix();
	}

	private void doRate() {
		App.openAppStore();
	}

	private void doSettings() {
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.HOME);
		UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_SETTINGS, true);
	}

	private void doSettingsFromGamePlay() {
		// Unlike doSettings, this records PAUSED, so BACK from here resumes the run instead of
		// going home.
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.PAUSED);
		UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_SETTINGS, true);
	}

	private void doMap() {
		GameStateManager.Instance.setGameState(GameStateManager.GameStates.PAUSED);
		UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_MAP, true);
	}
}
