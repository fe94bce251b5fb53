/*
 * Holds the one GameData that other scripts reach through the static Instance set in Awake.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour {

	public static GameDataManager Instance;

	public GameData gameData = new GameData();

	void Awake() {
		Instance = this;
	}
}
