/*
 * Loads and saves the single GameData as XML in gameData.xml under the persistent data path. Awake
 * replaces GameDataManager's data with the file's contents when the file exists, and saveGame
 * overwrites the whole file.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class DatabaseManager : MonoBehaviour {

	public static DatabaseManager Instance;

	private XmlSerializer serializer = new XmlSerializer(typeof(GameData));

	void Awake() {
		Instance = this;

		if(File.Exists(getFilePath())) {
			using(FileStream stream = File.OpenRead(getFilePath())) {
				GameDataManager.Instance.gameData = (GameData) serializer.Deserialize(stream);
			}
		}
	}

	public void saveGame() {
		using(FileStream stream = File.Create(getFilePath())) {
			serializer.Serialize(stream, GameDataManager.Instance.gameData);
		}
	}

	public void updateCrashAllowanceCost() {
		GameData gameData = GameDataManager.Instance.gameData;
		// The price is 100 for each allowance held plus one: with none held it costs 100, with two
		// held it costs 300.
		gameData.CRASH_ALLOWANCE_COST = 100 * (gameData.playerCrashAllowance + 1);
	}

	private string getFilePath() {
		return Path.Combine(Application.persistentDataPath, "gameData.xml");
	}
}
