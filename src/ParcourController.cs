using UnityEngine;

/// <summary>
/// Turns on the race passages one at a time in hierarchy order and reports when all are passed.
/// </summary>
public class ParcourController : MonoBehaviour {

    [Header("Loaded At Runtime")]
    public PassageColliders[] allPassageColl;

    private int currentPassageIndex;



	// Use this for initialization
	void Start ()
    {
        // IMPORTANT: Reference is made by order in hierarchie and needs to be in order from 1-n!
        allPassageColl = GetComponentsInChildren<PassageColliders>();

        // Listen to events from scoregates.
        EventManager.ACTIVATE_NEXT_PASSAGE.AddListener(NextPassage);

        // Throws if there are no PassageColliders children, because it uses index 0.
        ActivateFirstPassage();
	}

    /// <summary>
    /// Invoked by Method - [START] at Runtime.
    /// </summary>
    private void ActivateFirstPassage()
    {
        // Activate first Passage
        allPassageColl[0].ActivatePassageAsNextLine();
    }

    /// <summary>
    /// Invoked Event - ACTIVATE_NEXT_PASSAGE
    /// </summary>
    public void NextPassage()
    {
        // Update crurent passage index
        currentPassageIndex++;

        // Is there a next passage or is the highscore gate passed? :)
        if (currentPassageIndex >= allPassageColl.Length)
        {
            // Game is finished. Highscore is highest point in finish line -> broadcast this event.
            EventManager.ALL_PASSAGES_PASSED.Dispatch();

            // Every passage has his own dispatch listener - remove this one after the last passage is passed
            EventManager.ACTIVATE_NEXT_PASSAGE.RemoveListener(NextPassage);

        }
        else
        {
            // Disable current passage scoregate and set this passage as next passage
            allPassageColl[currentPassageIndex].ActivatePassageAsNextLine();

            // Disable past passaga scoremate
            allPassageColl[currentPassageIndex - 1].DeactivatePassage();
        }
    }

    void OnDestroy()
    {
        EventManager.ACTIVATE_NEXT_PASSAGE.RemoveListener(NextPassage);
    }
}
