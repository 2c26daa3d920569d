/*
 * Pause menu for free mode, toggled by Cancel or a button. Opening stores the time slider value
 * and sets it to 0, disables the other controls and desaturates the image. Closing restores all
 * three.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class FreeMenuManager : MonoBehaviour {

    public CanvasGroup menu;
    private float lastTimeScale;
    public Slider timeSlider;
    public ColorCorrectionCurves colorChangeScript;

    // UI items to disable in Menu mode
    public CanvasGroup controls, buttons1, buttons2, timeSliderCG, rotateProps;

    private float menuModeSaturation = 0.4f;

    void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            ToggleMenu();
        }
    }

    public void ToggleMenu()
    {
        // menu.interactable is the open/closed state; the hide branch clears it.
        if(menu.interactable)
        {
            // HIDE
            TweenManager.Fade_UI_Out(menu, Vector2.up);

            // TimeBehaviour
            timeSlider.value = lastTimeScale; // Reset

            // Interactivity
            ControlsInteractive(true);
            menu.interactable = false;

            // Filter
            colorChangeScript.saturation = 1;
        }
        else
        {
            // SHOW
            TweenManager.Fade_UI_In(menu, Vector2.up);

            // TimeBehaviour
            lastTimeScale = timeSlider.value;
            // lastTimeScale must be read before this line, or closing would restore 0.
            timeSlider.value = 0;

            // Activate Canvas Group!
            TweenManager.ActivateCanvasGroup(menu);

            // Interactivity
            ControlsInteractive(false);

            // Filter
            colorChangeScript.saturation = menuModeSaturation;
        }       
    }

    /// <summary>
    /// The control groups differ: rotateProps only stops blocking raycasts, while the button groups
    /// and slider only lose interactivity.
    /// </summary>
    private void ControlsInteractive(bool value)
    {
        controls.interactable = value;
        controls.blocksRaycasts = value;

        buttons1.interactable = value;
        buttons2.interactable = value;

        timeSliderCG.interactable = value;

        rotateProps.blocksRaycasts = value;
    }
}
