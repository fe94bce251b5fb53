/*
 * While running, counts the elapsed time. In challenge mode it also runs a countdown from 60
 * seconds whose end loses the game. getGameTime formats seconds as minutes:seconds.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	public const float COUNT_DOWN_START = 60;

	public float timer = 0;
	public float countDown = COUNT_DOWN_START;

	void Update() {
		if(GameStateManager.Instance.currentGameState != GameStateManager.GameStates.RUNNING) {
			return;
		}

		timer += Time.deltaTime;

		if(GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.CHALLENGE_MODE) {
			countDown = System.Math.Max(0, countDown - Time.deltaTime);

			if(countDown == 0) {
				Managers.Instance.gameEndManager.gameOver(false);
			}
		}
	}

	public static string getGameTime(float seconds) {
		int time = (int) seconds;
		// 125.7 s truncates to 125, which gives 2:05.
		return time / 60 + ":" + (time % 60).ToString("00");
	}
}
