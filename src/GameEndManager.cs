/*
 * Ends a run. gameEndedByUser copies the player's best speed, distance and best drift time into
 * GameData, raises each record to the larger value and saves. gameOver does the same, then freezes
 * play in GAME_OVER and shows the win or lose panel alone.
 */
using UnityEngine;

public class GameEndManager : MonoBehaviour {

	//records the run
	public void gameEndedByUser() {
		GameData gameData = GameDataManager.Instance.gameData;
		PlayerManager playerManager = Managers.Instance.playerManager;

		gameData.currentBestSpeed = playerManager.bestSpeed;
		gameData.currentDistance = playerManager.distance;
		gameData.curretnBestDriftTime = playerManager.bestDriftTime;

		// A stored best of 80 and a run of 95 leave 95; a slower run leaves 80.
		gameData.bestSpeed = System.Math.Max(gameData.bestSpeed, gameData.currentBestSpeed);
		gameData.bestDistance = System.Math.Max(gameData.bestDistance, gameData.currentDistance);
		gameData.bestDriftTime = System.Math.Max(gameData.bestDriftTime, gameData.curretnBestDriftTime);
		gameData.bestObjectCollected = System.Math.Max(gameData.bestObjectCollected, gameData.currentObjectCollected);

		DatabaseManager.Instance.saveGame();
	}

	public void gameOver(bool isWin) {
		gameEndedByUser();

		GameStateManager.Instance.setGameState(GameStateManager.GameStates.GAME_OVER);
		UIManager.Instance.setUI(isWin ? UIManager.UIType.GAME_WIN : UIManager.UIType.GAME_OVER, true);
	}
}
