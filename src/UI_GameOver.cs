/*
 * Refreshes the game-over labels every frame from the shared game data, showing the current run
 * beside the best values. Speed rounds to whole kph and distance and drift time to one decimal, so
 * 87.6 shows "88 kph" and 12.34 shows "12.3 km". Collected objects show as a plain count.
 */
using UnityEngine;

//Menu Main Panel
//Score
//Total Distance
//Top Speed
public class UI_GameOver : MonoBehaviour {

	public UILabel lblCurrentBestSpeed;
	public UILabel lblCurrentDistance;
	public UILabel lblCurrentBestDrift;
	public UILabel lblCurrentFlag;

	public UILabel lblBestSpeed;
	public UILabel lblBestDistane;
	public UILabel lblBestFlag;
	public UILabel lblBestDrift;

	void Update() {
		lblCurrentBestSpeed.text = GameDataManager.Instance.gameData.currentBestSpeed.ToString("0") + " kph";
		lblCurrentDistance.text = GameDataManager.Instance.gameData.currentDistance.ToString("0.0") + " km";
		lblCurrentBestDrift.text = GameDataManager.Instance.gameData.curretnBestDriftTime.ToString("0.0") + " sec";
		lblCurrentFlag.text = GameDataManager.Instance.gameData.currentObjectCollected.ToString() ;

		lblBestSpeed.text = GameDataManager.Instance.gameData.bestSpeed.ToString("0") + " kph";
		lblBestDistane.text = GameDataManager.Instance.gameData.bestDistance.ToString("0.0") + " km";
		lblBestFlag.text = GameDataManager.Instance.gameData.bestObjectCollected.ToString();
		lblBestDrift.text = GameDataManager.Instance.gameData.bestDriftTime.ToString("0.0") + " sec";
	}
}
