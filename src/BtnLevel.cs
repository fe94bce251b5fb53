/*
 * Level-select button that is unlocked when the player's last achieved level is at least
 * levelNumber. This is rechecked on each enable, and a locked button is drawn at half alpha.
 * Clicking it starts the level and shows the gameplay UI; locked clicks do nothing.
 */
using UnityEngine;

public class BtnLevel : MonoBehaviour
{
    public int levelNumber = 1;

    private bool isLevelUnlocked = false;

    private UIButton uiButton;
    private UISprite uiSprite;

    void Awake()
    {
        this.uiButton = gameObject.GetComponent<UIButton>();
        this.uiSprite = gameObject.GetComponent<UISprite>();
    }

    void OnEnable()
    {
        Debug.Log("ENABLING>>> LEVEL BUTTON " + levelNumber);
        // With last achieved level 3, buttons 1 to 3 unlock and 4 stays dimmed.
        if (GameDataManager.Instance.gameData.playerLastAcheivedLevel >= levelNumber)
        {
            isLevelUnlocked = true;
            uiSprite.alpha = 1;
        }
        else
        {
            isLevelUnlocked = false;
            uiSprite.alpha = .5f;
        }
    }

    void OnClick()
    {
        if (isLevelUnlocked)
        {
            Managers.Instance.levelManager.startLevel(levelNumber);
            Managers.Instance.gameStartManager.restartGame();
            GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
            UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
        }
    }
}
