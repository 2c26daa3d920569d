/*
 * Counts buoy collisions: each NEW_COLLISION_WITH_BUOY event raises the count and writes it to the
 * Text on this object, and OnDestroy unsubscribes so the static event drops the listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuoyCount : MonoBehaviour {

    int count;
    Text attachedTextUI;

	// Use this for initialization
	void Awake () {
        count = 0;
        attachedTextUI = gameObject.GetComponent<Text>();
	}
	
    void Start()
    {
        EventManager.NEW_COLLISION_WITH_BUOY.AddListener(IncreaseCount);
    }

    public void IncreaseCount()
    {
        count++;
        attachedTextUI.text = count.ToString();
    }

    void OnDestroy()
    {
        EventManager.NEW_COLLISION_WITH_BUOY.RemoveListener(IncreaseCount);
    }
}
