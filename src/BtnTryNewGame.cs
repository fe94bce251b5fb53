/*
 * Opens a fixed store page on click. Start deactivates the button on every platform except
 * IPhonePlayer and the Windows or macOS editor.
 */
using UnityEngine;

public class BtnTryNewGame : MonoBehaviour {

	public const string TRY_GAME_URL = "https://play.google.com/store/apps/details?id=com.example.forkliftsimulator";

	void Start() {
		//hides this button in desktop
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXEditor &&
		   Application.platform != RuntimePlatform.WindowsEditor) {

			gameObject.SetActive(false);
		}
	}

	void OnClick() {
		Application.OpenURL(TRY_GAME_URL);
	}


}
