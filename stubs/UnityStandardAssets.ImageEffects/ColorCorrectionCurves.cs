// Stand-in for the Standard Assets image effect ColorCorrectionCurves: a render effect, so the saturation is kept and nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour
    {
        public float saturation = 1f;
    }
}
