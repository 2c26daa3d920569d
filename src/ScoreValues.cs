using UnityEngine;

/// <summary>
/// Point and combo values for one score gate, set per gate in the inspector.
/// </summary>
public class ScoreValues : MonoBehaviour {

    public float increaseMultiplierWith;    // Custom IN unity editor. The longer the player need the more he is rewarded!
    public float score = 100;

    /// <summary>
    /// Called by ShipCollision
    /// </summary>
    public void AddValuesToHighScore()
    {
        // Deactivate Collider of this point. This point is gone now!
        GetComponent<Collider>().enabled = false;

        // Dispatch event to calculate score/multiplier in highscorecontroller.
        EventManager.NEW_ADD_POINTS_AND_COMBO.Dispatch(score, increaseMultiplierWith);

        // We passed the passage -> activate next passage
        EventManager.ACTIVATE_NEXT_PASSAGE.Dispatch();
    }
}
