/*
 * Fires the turret on click, passing true in free mode and false in challenge mode; other play
 * modes ignore the click.
 */
using UnityEngine;

public class BtnShoot : MonoBehaviour {

	void OnClick() {

		if(GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.FREE_MODE) {
			Managers.Instance.turret.shoot(true);

		} else if(GameStateManager.Instance.gamePlayMode == GameStateManager.GamePlayMode.CHALLENGE_MODE) {
			Managers.Instance.turret.shoot(false);
		}
	}
}
