/*
 * Holds the game state and the play mode. Setting the state also sets Time.timeScale, and Awake
 * begins in HOME, so play starts frozen.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour {

	public static GameStateManager Instance;

	public enum GameStates {HOME, RUNNING, PAUSED, GAME_OVER};
	public enum GamePlayMode {NONE, FREE_MODE, CHALLENGE_MODE, LEVEL_MODE, SPECIAL_MODE};

	public GameStates currentGameState;
	public GamePlayMode gamePlayMode = GamePlayMode.NONE;

	void Awake() {
		Instance = this;
		setGameState(GameStates.HOME);
	}

	public void setGameState(GameStates state) {
		currentGameState = state;

		//the run moves on only while it is running
		Time.timeScale = state == GameStates.RUNNING ? 1 : 0;
	}
}
