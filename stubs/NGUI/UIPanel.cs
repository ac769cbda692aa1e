// Replacement for NGUI (global namespace): UIPanel, the container that draws the widgets under it; it holds
// its alpha, its depth (draw order) and the offset of its clipping region (moved by UIScrollView). Its area is
// the screen (one local unit a pixel, centred on the panel's origin), moved by the clip offset.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public Vector2 clipOffset = Vector2.zero;

    float _alpha = 1f;

    /// <summary>The corners of the panel's area in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float halfWidth_ = Screen.width / 2f;
            float halfHeight_ = Screen.height / 2f;
            float x0_ = clipOffset.x - halfWidth_;
            float x1_ = clipOffset.x + halfWidth_;
            float y0_ = clipOffset.y - halfHeight_;
            float y1_ = clipOffset.y + halfHeight_;
            Transform transform_ = transform;
            return new Vector3[]
            {
                transform_.TransformPoint(x0_, y0_, 0f),
                transform_.TransformPoint(x0_, y1_, 0f),
                transform_.TransformPoint(x1_, y1_, 0f),
                transform_.TransformPoint(x1_, y0_, 0f)
            };
        }
    }

    public float alpha
    {
        get { return _alpha; }
        set { _alpha = Mathf.Clamp01(value); }
    }
}
