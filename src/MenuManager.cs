using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: shows the high-score list and the buttons and fps counter that config.xml asks for.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public Text highScoreText;
    public GameObject deleteHSButton, exitButton;
    public Text fpsText;

    void Start()
    {
        deleteHSButton.SetActive(ApplicationManager.Instance.DeleteHSButton);
        exitButton.SetActive(ApplicationManager.Instance.ExitButton);
        fpsText.gameObject.SetActive(ApplicationManager.Instance.FpsCounter);

        ShowHighScores();
    }

    void Update()
    {
        // ApplicationManager sets the flag when a new score is saved.
        if (ApplicationManager.Instance.NewHighScore)
        {
            ShowHighScores();
            ApplicationManager.Instance.NewHighScore = false;
        }

        if (fpsText.isActiveAndEnabled)
        {
            fpsText.text = (1 / Time.unscaledDeltaTime).ToString("F0") + " fps";
        }
    }

    /// <summary>
    /// Writes the list, best first as ApplicationManager keeps it, one "name points" line an entry.
    /// Also called by the delete button after the list is emptied.
    /// </summary>
    public void ShowHighScores()
    {
        string list = string.Empty;
        int place = 1;
        foreach (HighScoreJSON entry in ApplicationManager.Instance.JsonHSList)
        {
            list += place + ". " + entry.name + "  " + entry.points + "\n";
            place++;
        }
        highScoreText.text = list;
    }
}
