using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps score, combo multiplier and time bonus for one race and updates the score UI.
/// </summary>
public class HighScoreController : MonoBehaviour {

    // UI Elements
    public Text pointsText, multText;
    public Animator highScoreMultAnim;

    // Scores and Multiplikators
    float _score, _highscoreWithoutTimeBonus;
    /// <summary>
    /// The multiplier runs from 1 to maxMultiplier; a buoy hit puts it back to 1.
    /// </summary>
    private float _multiplier = 1; // von 1 bis x
    private int _timeBonus;

    // Values to change in inspector
    public float maxMultiplier = 20;
    public float buoyCollsionMinusPoints = 1000;
    public float timeBonusFactor = 1000;

    #region ~Getters

    public float Score
    {
        get
        {
            return _score;
        }
    }

    public float Multiplier
    {
        get
        {
            return _multiplier;
        }
    }

    public float TimeBonus
    {
        get
        {
            return _timeBonus;
        }
    }

    public float ScoreWithoutTimeBonus
    {
        get
        {
            return _highscoreWithoutTimeBonus;
        }
    }

    #endregion

    void Start()
    {
        EventManager.NEW_COLLISION_WITH_BUOY.AddListener(CollisionBuoy);
        EventManager.NEW_ADD_POINTS_AND_COMBO.AddListener(AddPoints);
        EventManager.GAME_IS_FINISHED.AddListener(addTimeBonus);
    }

    /// <summary>
    /// Update Score and Multiplier on buoy collision.
    /// </summary>
    void CollisionBuoy()
    {
        ResetMultiplier();
        // The score can go below zero, because there is no lower limit here.
        _score -= buoyCollsionMinusPoints;
        UpdateHSPointsUI(_score);
        UpdateHSMultiplicatorUI(_multiplier);
    }

    #region ~Multiplier Calculations

    /// <summary>
    /// Increase the multiplier by the given value (usually between +0,1 and +4)
    /// </summary>
    /// <param name="value">Changend depening on the time between two gates (usually 1 second is +1 Combo)</param>
    private void IncreaseMultiplierByValue(float value)
    {
        // Example: 19.5 plus 1 with maxMultiplier 20 is clamped to 20.
        _multiplier += value;

        // Upper limit of multiplier
        if (_multiplier > maxMultiplier)
        {
            _multiplier = maxMultiplier;
        }
    }

    /// <summary>
    /// Resets the multiplier to 1
    /// </summary>
    private void ResetMultiplier()
    {
        _multiplier = 1;
    }
    #endregion

    #region ~Score Calculations

    /// <summary>
    /// Called on each ScoreGate passage (Collider without a Buoy) with Combo
    /// </summary>
    /// <param name="points"></param>
    private void AddPoints(float points)
    {
        // Uses the multiplier after this gate has raised it, so the gate's own combo already
        // counts.
        _score += (points * Multiplier);
    }

    /// <summary>
    /// Called on each ScoreGate passage (Collider without a Buoy) without Combo. Adds points + updates multi and HS.
    /// </summary>
    /// <param name="points"></param>
    /// <param name="increaseCombo"></param>
    private void AddPoints(float points, float increaseCombo)
    {
        // Increass Multiplier
        IncreaseMultiplierByValue(increaseCombo);

        // Add Score
        AddPoints(points);
        UpdateHSPointsUI(_score);
        UpdateHSMultiplicatorUI(_multiplier);
    }
    #endregion

    /// <summary>
    /// Add time bonus to current score, if highscore > 0. Send event to display enter hs ui.
    /// </summary>
    /// <param name="secondsLeft">Seconds left after race is finished. Can be negative on timeout.</param>
    public void addTimeBonus(float secondsLeft)
    {
        // Calculate TimeBonus. If player banged into last buoy time is negative. (timeleft = -1, -2, -3)
        if (secondsLeft < 0)
        {
            // No bonus -> set 0
            _timeBonus = 0;
        }
        else
        {
            // Example: 12.4 seconds left with factor 1000 gives a bonus of 12400; the cast cuts
            // off the fraction.
            _timeBonus = (int)(secondsLeft * timeBonusFactor);
        }

        // Save current score without updates
        _highscoreWithoutTimeBonus = _score;

        // update current score with time bonus
        _score = _score + _timeBonus;

        // Call updates UI -> enter highscore
        EventManager.TIME_BONUS_CALCULATED.Dispatch(_score, _highscoreWithoutTimeBonus, _timeBonus);
    }


    #region ~UI Methods

    ///
    /// Updates the UI
    /// 
    private void UpdateHSPointsUI(float points)
    {
        pointsText.text = points.ToString();
    }

    private void UpdateHSMultiplicatorUI(float mult)
    {
        multText.text = mult + "x";

        // Exactly 1 only happens after a reset, and the down animation plays then.
        if (mult == 1)
        {
            highScoreMultAnim.Play("comboScoreDown");
        }
        else
        {
            highScoreMultAnim.Play("comboScoreBounce");
        }
    }

    #endregion

    void OnDestroy()
    {
        EventManager.NEW_COLLISION_WITH_BUOY.RemoveListener(CollisionBuoy);
        EventManager.NEW_ADD_POINTS_AND_COMBO.RemoveListener(AddPoints);
        EventManager.GAME_IS_FINISHED.RemoveListener(addTimeBonus);
    }
}
