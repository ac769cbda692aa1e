/*
 * Each frame in HScroll mode, sets Material1's main-texture tiling to 1 by scaleMultiplier over
 * scaleDenominator, with a zero offset; VScroll leaves the material alone.
 */
using UnityEngine;

public class ArrowPointerFX : MonoBehaviour
{
    public enum AnimationType
    {
        HScroll, VScroll
    }

	public AnimationType AnimType;


    public GameObject ImageToAnimate;
    public Material Material1;
    public float scaleMultiplier = 1.0f;
    public float scaleDenominator = 1.0f;
    public float scrollSpeed1 = 0.03f;

    public void OnClickTest()
    {
        Debug.Log("pressed");
    }

    void Awake()
    {
    }

	void Update ()
    {
        float offset = 0.0f;

        switch (AnimType)
        {
            case AnimationType.HScroll:

                // Example: multiplier 2 and denominator 1 give tiling (1, 2); a denominator of 0
                // makes the float ratio infinite.
                Material1.SetTextureScale("_MainTex", new Vector2(1, scaleMultiplier / scaleDenominator));
                Material1.SetTextureOffset("_MainTex", new Vector2(0, offset));
            break;

            case AnimationType.VScroll:
            break;
        }
    }
}
