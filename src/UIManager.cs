/*
 * Switches between the panels, one per UIType, each found at the index of its value. Start shows
 * the home menu alone.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public static UIManager Instance;

	public enum UIType {MAIN_MENU_HOME, MAIN_MENU_PAUSE, MAIN_MENU_SETTINGS, MAIN_MENU_MAP, GAME_PLAY, GAME_OVER, GAME_WIN};

	//one panel for each UIType, in its order
	public GameObject[] panels;

	void Awake() {
		Instance = this;
	}

	void Start() {
		setUI(UIType.MAIN_MENU_HOME, true);
	}

	public void setUI(UIType uiType, bool hideOthers) {
		for(int i = 0; i < panels.Length; i++) {
			if(i == (int) uiType) {
				panels[i].SetActive(true);
			} else if(hideOthers) {
				panels[i].SetActive(false);
			}
		}
	}
}
