using UnityEngine;

public class ObjectCollectionManager : MonoBehaviour {

	public GameObject objectToCollect;
	public Transform[] spawnPoints;

	public void spawnObject(bool isNewGame) {
		if(isNewGame) {
			GameDataManager.Instance.gameData.currentObjectCollected = 0;
		}

		objectToCollect.transform.position = spawnPoints[Random.Range(0, spawnPoints.Length)].position;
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
