using UnityEngine;

/// <summary>
/// One race passage: visible from the start, but it only scores while it is the active next line.
/// </summary>
public class PassageColliders : MonoBehaviour {

    public BoxCollider boxColl;
    public Material nextPassageMat;
    public MeshRenderer mr;
    public Animator anim;

    void Awake()
    {
        // Every passage starts with its collider off; only ParcourController turns it on.
        PassageVisible();
    }

    /// <summary>
    /// Invoked by Method - [AWAKE]. Every passage need to be visible at the beginning.
    /// </summary>
    public void PassageVisible()
    {
        // Passagecolliders are visible at the beginning. The Boxcollider is used so the player recieves the points.
        boxColl.enabled = false;

        // Do a spin animation
        anim.Play("blue");
    }

    /// <summary>
    /// Used in ParcourControl to deactivate all passed passages
    /// </summary>
    public void DeactivatePassage()
    {
        // Disable Renderer, because we don't need the Scoregate any more
        mr.enabled = false;

        // Disable animation
        anim.Stop();

        // Disable Collider
        boxColl.enabled = false;
    }

    /// <summary>
    /// Invoked by ParcourController -> Events dispatched by Other Scoregates/Colliders
    /// </summary>
    public void ActivatePassageAsNextLine()
    {
        // Activate Collider
        boxColl.enabled = true;

        // Assigne new Material
        mr.sharedMaterial = nextPassageMat;

        // Show Animation
        anim.Play("green");
    }
}
