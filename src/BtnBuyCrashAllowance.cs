/*
 * Buys one crash allowance per click if total money covers the current cost: it deducts the cost,
 * adds one allowance, refreshes the cost and saves. Otherwise it only logs.
 */
using UnityEngine;

public class BtnBuyCrashAllowance : MonoBehaviour {

	void OnClick() {

		int money = GameDataManager.Instance.gameData.totalMoney;

		if(money - GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST >= 0) {

			GameDataManager.Instance.gameData.totalMoney -= GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST;

			GameDataManager.Instance.gameData.playerCrashAllowance += 1;

			DatabaseManager.Instance.updateCrashAllowanceCost();

			DatabaseManager.Instance.saveGame();

		} else {
			Debug.Log("Not enough money!");
		}
	}
}
