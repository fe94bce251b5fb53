/*
 * Refreshes the home-screen labels every frame from the shared game data. It shows total money,
 * crash allowances owned, the current allowance cost, and the best speed, distance, collected
 * objects and drift time.
 */
using UnityEngine;

//Menu Main Panel
//Score
//Total Distance
//Top Speed
public class UI_Home : MonoBehaviour {

	public UILabel lblTotalMoney;
	public UILabel lblTotalScore;
	public UILabel lblTotalDistance;
	
	public UILabel lblBestSpeed;
	public UILabel lblBestDistane;
	public UILabel lblBestFlag;
	public UILabel lblBestDrift;

	public UILabel lblPlayerCrashAllowance;
	public UILabel lblPlayerCrashAllowanceCost;

	public UILabel lblChaseStage;

	void Update() {

		lblTotalMoney.text = GameDataManager.Instance.gameData.totalMoney.ToString();
		lblPlayerCrashAllowance.text = GameDataManager.Instance.gameData.playerCrashAllowance.ToString();
		// Read every frame, so the label shows the new cost once a purchase updates it.
		lblPlayerCrashAllowanceCost.text = GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST.ToString();

		lblBestSpeed.text = GameDataManager.Instance.gameData.bestSpeed.ToString("0") + " kph";
		lblBestDistane.text = GameDataManager.Instance.gameData.bestDistance.ToString("0.0") + " km";
		lblBestFlag.text = GameDataManager.Instance.gameData.bestObjectCollected.ToString();
		lblBestDrift.text = GameDataManager.Instance.gameData.bestDriftTime.ToString("0.0") + " sec";
	}
}
