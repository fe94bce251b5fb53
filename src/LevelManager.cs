/*
 * Stores the chosen level. Each update while running in level mode, it wins that level once the
 * player's distance reaches the level number.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public int currentLevel = 1;

	public void startLevel(int levelNumber) {
		currentLevel = levelNumber;
		GameStateManager.Instance.gamePlayMode = GameStateManager.GamePlayMode.LEVEL_MODE;
	}

	void Update() {
		if(GameStateManager.Instance.currentGameState != GameStateManager.GameStates.RUNNING ||
		   GameStateManager.Instance.gamePlayMode != GameStateManager.GamePlayMode.LEVEL_MODE) {
			return;
		}

		//a level is won after its number in km
		if(Managers.Instance.playerManager.distance >= currentLevel) {
			GameData gameData = GameDataManager.Instance.gameData;
			// Winning level 3 with 2 unlocked raises playerLastAcheivedLevel to 4; replaying an
			// earlier level never lowers it.
			gameData.playerLastAcheivedLevel = System.Math.Max(gameData.playerLastAcheivedLevel, currentLevel + 1);

			// gameOver moves the state to GAME_OVER, so the guard above returns from then on and
			// the win fires only once.
			Managers.Instance.gameEndManager.gameOver(true);
		}
	}
}
