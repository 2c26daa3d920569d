/*
 * Keeps cross-scene state in one persistent singleton: the free-mode 2D/3D choice, the current
 * mode, the high-score list and the config flags. The high-score list and the config flags are
 * loaded once in Awake. Scene changes go through its load methods. SaveNewHighScore updates the
 * list and sets NewHighScore so another screen can react.
 */
using System.Collections.Generic;
using KetosGames.SceneTransition;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApplicationManager : MonoBehaviour
{
    public static ApplicationManager Instance = null;

    private static bool free3D = false;         // Default is 2D
    public mode actMode;

    private List<HighScoreJSON> jsonHSList;     // global high score list

    private bool newHSentry = false;            // Flag if there is a new hs entry

    private ConfigVar configFile;               // Configurations for the app


    #region ~Getter Setter

    public List<HighScoreJSON> JsonHSList
    {
        get
        {
            return jsonHSList;
        }
    }


    public bool FreeMode3D
    {
        get
        {
            return free3D;
        }

        set
        {
            free3D = value;
        }
    }

    public bool NewHighScore
    {
        get
        {
            return newHSentry;
        }

        set
        {
            newHSentry = value;
        }
    }

    /// <summary>
    /// Valid only after Awake has set configFile; earlier calls meet a null reference.
    /// </summary>
    public bool RealControls
    {
        get
        {
            return configFile.RealControls;
        }
    }

    public bool DeleteHSButton
    {
        get
        {
            return configFile.DeleteButton;
        }
    }

    public bool ExitButton
    {
        get
        {
            return configFile.ExitButton;
        }
    }

    public bool FpsCounter
    {
        get
        {
            return configFile.Fps;
        }
    }

    #endregion

    /// <summary>
    /// The first instance claims Instance; any later instance destroys its own game object.
    /// </summary>
    void Awake()
    {
        // Singleton-pattern
        if (Instance != null)
        {
            if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            Instance = this;
        }
        
        DontDestroyOnLoad(gameObject);

        // Load the highscore file
        jsonHSList = HighScoreSaveLoad.CreateListFromFile();

        // Load look/feel configurations
        configFile = LoadConfig.ReadConfigFile();
    }

    #region ~Scene Loading

    public void loadFreeMode(bool free)
    {
        free3D = free;
        actMode = mode.free;
        SceneLoader.LoadScene("FreeMode");
    }

    /// <summary>
    /// With five scenes in the build, ids 2 to 4 load Game2 to Game4; any other id only logs.
    /// </summary>
    public void loadGameMode(int id)
    {
        if ((id > 1) && (id < SceneManager.sceneCountInBuildSettings))
        {
            SceneLoader.LoadScene("Game" + id);
            actMode = mode.game;
        }
        else
        {
            Debug.Log("Scene not found. sceneCount: " + SceneManager.sceneCount); 
        }
    }

    /// <summary>
    /// Time scale goes back to 1 because the pause and high-score screens set it to 0, and the menu
    /// would otherwise stay frozen.
    /// </summary>
    public void loadMenu()
    {
        // For the lovely time-manager
        Time.timeScale = 1;

        // Global values
        free3D = false;
        actMode = mode.menu;

        SceneLoader.LoadScene("MainMenu");
    }


    public void reloadScene()
    {
        // Bypasses SceneLoader and leaves actMode and Time.timeScale unchanged.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    #endregion
    #region ~HighScore methods

    /// <summary>
    /// AddToHighScore appends the entry, sorts the list by points descending and rewrites the file.
    /// </summary>
    public void SaveNewHighScore(HighScoreJSON newHS)
    {
        // Add the new score to the local highscore list - automatically saved to file
        jsonHSList = HighScoreSaveLoad.AddToHighScore(jsonHSList, newHS);

        // To reload list in MenuManager
        newHSentry = true;
    }

    public void DeleteHighScore()
    {
        // The in-memory list is replaced too, so JsonHSList reads empty without reloading the
        // file.
        jsonHSList = new List<HighScoreJSON>();
        HighScoreSaveLoad.DeleteHighscore();
    }

    #endregion
}
