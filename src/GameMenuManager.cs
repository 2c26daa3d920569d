/*
 * Handles the in-game pause menu and the end-of-race high-score entry. Awake picks the ocean by
 * quality level and subscribes to TIME_BONUS_CALCULATED. When that event fires, time stops and the
 * score breakdown is shown. SaveHighScore then stores the entry through ApplicationManager and
 * either returns to the menu or replays the scene.
 */
using UnityEngine;
using KetosGames.SceneTransition;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GameMenuManager : MonoBehaviour {

    // active menu (timescale,...)
    public CanvasGroup gameModeMenu, controls;
    public ColorCorrectionCurves colorChangeScript;
    /// <summary>
    /// Time scale in effect before the pause menu opened, restored when it closes.
    /// </summary>
    private float lastTimeScale;

    /// ////////////////////////////////////////////////////////////
    /// ENTER HIGHSCORE
    /// 

    public CanvasGroup enterHighScoreUI;
    public Text EnterHighScorePointsText, EnterHighScorePointsCoreText, EnterHighScorePointsBonusText;

    private float playerScore;          // richtige Var
    public InputField nameInputField;   // save player name
    public GameObject oceanLQ, oceanHQ;

    // Value for the save post-level color grading
    public float menuModeSaturation = 0.4f;


    void Awake()
    {
        int index = QualitySettings.GetQualityLevel();
        // Quality levels 0 to 2 get the low-quality ocean, 3 and up the high-quality one.
        if (index < 3)
        {
            oceanLQ.SetActive(true);
        }
        else {
            oceanHQ.SetActive(true);
        }

        // Enter highscores
        EventManager.TIME_BONUS_CALCULATED.AddListener(ShowEnterHSUI);
    }

    void Update()
    {
        // Cancel is ignored while the high-score entry is open, so the pause menu cannot change
        // the time scale over it.
        if (Input.GetButtonDown("Cancel") && !enterHighScoreUI.interactable)
        {
            ToggleGameModeMenu();
        }
    }

    public void ToggleGameModeMenu()
    {
        if (gameModeMenu.interactable)
        {
            // HIDE
            TweenManager.Fade_UI_Out(gameModeMenu, Vector2.up);
            
            // TimeBehaviour
            Time.timeScale = lastTimeScale; // Reset
            controls.interactable = true;
            gameModeMenu.interactable = false;

            // Filter
            colorChangeScript.saturation = 1;
        }
        else
        {
            // SHOW
            TweenManager.Fade_UI_In(gameModeMenu, Vector2.up);

            // TimeBehaviour
            lastTimeScale = Time.timeScale;
            // The stored value is usually not 1, because game scenes run at a raised time scale,
            // which closing must bring back.
            Time.timeScale = 0;

            // Activate Canvas Group!
            TweenManager.ActivateCanvasGroup(gameModeMenu);
            controls.interactable = false;

            // Filter
            colorChangeScript.saturation = menuModeSaturation;
        }       
    }

    /// <summary>
    /// Arguments come from HighScoreController.addTimeBonus. For example, 8000 core points and 12.5
    /// seconds left with a factor of 1000 give a 12500 bonus and a 20500 total.
    /// </summary>
    private void ShowEnterHSUI(float score, float scoreWithoutTimeBonus, int timeBonus)
    {
        // Stop Time
        Time.timeScale = 0;

        // Filter
        colorChangeScript.saturation = menuModeSaturation;

        // Save score
        playerScore = score;

        // Set Texts
        EnterHighScorePointsText.text = playerScore + " Points";
        EnterHighScorePointsCoreText.text = scoreWithoutTimeBonus + " Points";
        EnterHighScorePointsBonusText.text = "Time Bonus: " + timeBonus + " Points";

        // Give canvas input :)
        TweenManager.Fade_UI_In(enterHighScoreUI, Vector2.down);
    }

    public void SaveHighScore(bool returnToMenu)
    {
        // Check if playername is empty (unfortunatly, no input triggers can be managed - need workaround here - I hate it aswell)
        HighScoreJSON newHS;
        // An empty field saves as no-name; the float score is truncated, so 1234.7 is saved as
        // 1234.
        if (nameInputField.text != string.Empty)
        {
            newHS = new HighScoreJSON(nameInputField.text, (int)playerScore);
        }
        else
        {
            newHS = new HighScoreJSON("no-name", (int)playerScore);
        }
        
        ApplicationManager.Instance.SaveNewHighScore(newHS);

        // Returning to the menu also resets the time scale to 1 through
        // ApplicationManager.loadMenu.
        if (returnToMenu)
        {
            // Go back to MainMenu
            ApplicationManager.Instance.loadMenu();
        }
        else
        {
            // Play again
            ApplicationManager.Instance.reloadScene();
        }
    }

    #region ~Scene Loading

    public void loadMenu()
    {
        ApplicationManager.Instance.loadMenu();
    }

    public void reloadScene()
    {
        ApplicationManager.Instance.reloadScene();
    }

    #endregion

    /// <summary>
    /// Unsubscribes because the subscription was made on a static event in Awake.
    /// </summary>
    void OnDestroy()
    {
        EventManager.TIME_BONUS_CALCULATED.RemoveListener(ShowEnterHSUI);
    }
 }
