// Stand-in for Unity Standard Assets: BlurOptimized, the camera blur effect. Blurs nothing; keeps its size.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
        public float blurSize = 3.0f;
    }
}
