using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Publish all changes in TimeController by events. (static use is better?(easier to use 'really' everywhere - instance.timer.value makes no sense sometimes))
/// </summary>
public class TimeManager : MonoBehaviour {

    /// <summary>
    /// Runs warm-up, then the 3-2-1 countdown, then the race timer, and reports the finish.
    /// </summary>
    public GameObject controls;

    public int playSeconds = 110;
    /// <summary>
    /// Needs CountDownNumbers to have at least four entries, because StartCountdown uses index 3.
    /// </summary>
    private int countdownFrom = 3; // 3 2 1 GO!
    public float scaleCountDown = 2;
    public float delayTillStart = 5;

    public Text timeTxt;

    public GameObject CountDownNumbersParent;
    public CanvasGroup[] CountDownNumbers;

    private float secondsLeftTimer, secondsLeftCountdown, secondsLeftWarmUp;
    private bool allowInput, activeTimer, activeCountdown, activeWarmUp;

    [Header("Insert here the Time Faktor in Game Modi")]
    public float gameModeTimeScale = 2.0f;
    /// <summary>
    /// The doOnce flags make each countdown number fade only once; timeOut can be cleared with F5
    /// so a timeout does not end the game.
    /// </summary>
    private bool doOnce0 = true, doOnce1 = true, doOnce2 = true, timeOut = true;

    public int SecondsLeft
    {
        get
        {
            return (int)secondsLeftTimer;
        }
    }

    public bool AllowInput
    {
        get
        {
            return allowInput;
        }
    }

    /// <summary>
    /// Initialization of Time Object
    /// </summary>
    void Awake()
    {

        // Game speed is raised, and the timers below divide deltaTime by this factor to count real
        // seconds.
        Time.timeScale = gameModeTimeScale;

        StartWarmUp();

        // Stop Timer on EndEvent (eg. Last Time/Passage is Passed)
        EventManager.ALL_PASSAGES_PASSED.AddListener(GameFinished);

        // Seconds Left Initialisation
        timeTxt.text = playSeconds / 60 + ":" + playSeconds % 60;
    }

    /// <summary>
    /// Time Update
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5)) timeOut = false;

        // Time update (needs countdown finished)
        if (activeTimer)
        {
            // Update time (-frametime)
            secondsLeftTimer -= Time.deltaTime / gameModeTimeScale;

            // Update UI (seconds add leading 0)
            if (secondsLeftTimer % 60 >= 10)
            {
                timeTxt.text = ((int)secondsLeftTimer / 60) + ":" + ((int)secondsLeftTimer % 60);
            }
            else
            {
                timeTxt.text = ((int)secondsLeftTimer / 60) + ":" + 0 + ((int)secondsLeftTimer % 60);
            }
        
            // Time out
            if (secondsLeftTimer <= 0)
            {
                // Timer not active any more
                activeTimer = false;

                // Inform others that timer is out - use argument here?
                if (timeOut) EventManager.GAME_IS_FINISHED.Dispatch(secondsLeftTimer);
            }
        }

        // Countdown update
        if (activeCountdown)
        {
            // Update time (-frametime)
            secondsLeftCountdown -= Time.deltaTime / (scaleCountDown + gameModeTimeScale);

            // Fade
            if (secondsLeftCountdown < 0 && doOnce0)
            {
                CountDownNumbers[0].alpha = 1;
                CountDownNumbers[0].DOFade(0, 2f).SetDelay(0.5f);
                allowInput = true;
                controls.SetActive(true);

                // Input and the race timer start when the last countdown number appears.
                StartTimer();
                doOnce0 = false;
            }
            else if (secondsLeftCountdown < 1 && doOnce1)
            {
                CountDownNumbers[1].alpha = 1;
                CountDownNumbers[1].DOFade(0, 2f).SetDelay(0.5f);

                doOnce1 = false;
            }
            else if (secondsLeftCountdown < 2 && doOnce2)
            {
                CountDownNumbers[2].alpha = 1;
                CountDownNumbers[2].DOFade(0, 2f).SetDelay(0.5f);

                doOnce2 = false;
            }
        }

        // WarmUp update
        if (activeWarmUp)
        {
            // Update time (-frametime)
            secondsLeftWarmUp -= Time.deltaTime / gameModeTimeScale;
            // After the warm-up the countdown starts, which shows CountDownNumbers[3] first.
            if (secondsLeftWarmUp < 0) StartCountdown();
        }
    }


    /// <summary>
    /// Runs when all passages are passed: it freezes time and sends the remaining seconds for the
    /// time bonus.
    /// </summary>
    private void GameFinished()
    {
        // Stop Time
        Time.timeScale = 0;
        controls.SetActive(false);
        allowInput = false;

        // Deactivate Timer
        activeTimer = false;

        EventManager.GAME_IS_FINISHED.Dispatch(secondsLeftTimer); // gameCOntroller listens
    }

    private void StartTimer() { activeCountdown = false; secondsLeftTimer = playSeconds; activeTimer = true;} // Same as added playSecons

    private void DeactivateCountdownGroup()
    {
        CountDownNumbersParent.SetActive(false);
    }

    private void StartCountdown() { activeWarmUp = false; secondsLeftCountdown = countdownFrom; CountDownNumbers[3].alpha = 1; CountDownNumbers[3].DOFade(0, 2f).SetDelay(0.5f); activeCountdown = true; }

    private void StartWarmUp() { secondsLeftWarmUp = delayTillStart; activeWarmUp = true;  }

    void OnDestroy()
    {
        // Unsubscribe on EventManager - GameFinished
        EventManager.ALL_PASSAGES_PASSED.RemoveListener(GameFinished);
    }
}
