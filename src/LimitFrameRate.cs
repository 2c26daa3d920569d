using UnityEngine;

public class LimitFrameRate : MonoBehaviour
{
    public int targetFrameRate = 30;
    
    public void Start()
    {
        // Disable VSync if you are setting Application.targetFrameRate.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = targetFrameRate;
    }

    public void UpdateLimitFPS()
    {
        // Disable VSync if you are setting Application.targetFrameRate.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = targetFrameRate;
    }
}
