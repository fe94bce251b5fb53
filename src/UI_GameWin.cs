using UnityEngine;

//Menu Main Panel
//Score
//Total Distance
//Top Speed
public class UI_GameWin : MonoBehaviour {

	public UILabel lblCurrentBestSpeed;
	public UILabel lblCurrentDistance;

	/// <summary>
	/// Refreshed every frame from gameData, with the same formats as the game-over panel.
	/// </summary>
	void Update() {
		lblCurrentBestSpeed.text = GameDataManager.Instance.gameData.currentBestSpeed.ToString("0") + " kph";
		lblCurrentDistance.text = GameDataManager.Instance.gameData.currentDistance.ToString("0.0") + " km";
	}
}
