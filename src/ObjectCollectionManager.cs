/*
 * Places the flag at a spawn point and, in a running challenge, counts it once the player is
 * within 5 units, then moves it on.
 */
using UnityEngine;

public class ObjectCollectionManager : MonoBehaviour {

	public GameObject objectToCollect;
	public Transform[] spawnPoints;
	private int spawnIndex;

	/// <summary>
	/// A new game steps 0..n-1 points and a respawn 1..n-1: with 5 points at index 3, a step of 4
	/// gives (3 + 4) % 5 = 2.
	/// </summary>
	public void spawnObject(bool isNewGame) {
		if(isNewGame) {
			GameDataManager.Instance.gameData.currentObjectCollected = 0;
		}

		//a respawn never takes the point just collected
		spawnIndex = (spawnIndex + Random.Range(isNewGame ? 0 : 1, spawnPoints.Length)) % spawnPoints.Length;
		objectToCollect.transform.position = spawnPoints[spawnIndex].position;
		objectToCollect.SetActive(true);
	}

	void Update() {
		if(GameStateManager.Instance.currentGameState != GameStateManager.GameStates.RUNNING ||
		   GameStateManager.Instance.gamePlayMode != GameStateManager.GamePlayMode.CHALLENGE_MODE || !objectToCollect.activeSelf) {
			return;
		}

		if(Vector3.Distance(Managers.Instance.playerManager.transform.position, objectToCollect.transform.position) < 5) {
			GameDataManager.Instance.gameData.currentObjectCollected++;
			spawnObject(false);
		}
	}
}
