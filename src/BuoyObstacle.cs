using UnityEngine;

/// <summary>
/// A buoy that sinks once when the ship hits it and then reports the hit.
/// </summary>
public class BuoyObstacle : MonoBehaviour {

    Animator buoyAnimator;
    public BuoySinking buoySink;
    public GameObject[] idleEffects;

    public bool canGetHit = true;

    public void Awake()
    {
        buoyAnimator = GetComponent<Animator>();
    }

    public void Start()
    {
        // If QualityLevel LowQuality (0) or Typical Quality (1), then deactivate particle effects
        if (QualitySettings.GetQualityLevel() < 2) {
            // Quality levels 0 and 1 switch the idle particle effects off; level 2 and above keep
            // them.
            for (int i = 0; i < idleEffects.Length; i++)
            {
                idleEffects[i].SetActive(false);
            }
        }
    }

    public void DoSink()
    {
        if (canGetHit)
        {
            // The flag and the disabled collider make sure a buoy costs points only once, even if
            // the trigger fires again.
            canGetHit = false;
            GetComponent<Collider>().enabled = false;

            // Despawn buoy
            buoyAnimator.Play("sink");
            // Enabling BuoySinking starts the movement that destroys this object after about two
            // seconds.
            buoySink.enabled = true;

            // Inform game system about collision for game logic
            EventManager.NEW_COLLISION_WITH_BUOY.Dispatch();
        }
    }

}
