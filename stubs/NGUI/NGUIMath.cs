// Replacement for NGUI (global namespace): NGUIMath, the maths helpers the scripts call. SpringLerp moves a
// value toward a target as a critically damped spring of the given strength (higher is faster): after t
// seconds the remaining distance is exp(-strength * t) of the start, whatever the frame rate.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>The share of the remaining distance covered in deltaTime seconds at this strength.</summary>
    public static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f)
        {
            deltaTime = 1f;
        }
        return 1f - Mathf.Exp(-strength * deltaTime);
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
    }

    public static Quaternion SpringLerp(Quaternion from, Quaternion to, float strength, float deltaTime)
    {
        return Quaternion.Slerp(from, to, SpringLerp(strength, deltaTime));
    }

    /// <summary>Turns a rectangle in 0..1 texture coordinates into pixels of a width x height texture.</summary>
    public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
    {
        Rect final_ = rect;
        if (round)
        {
            final_.xMin = Mathf.RoundToInt(rect.xMin * width);
            final_.xMax = Mathf.RoundToInt(rect.xMax * width);
            final_.yMin = Mathf.RoundToInt((1f - rect.yMax) * height);
            final_.yMax = Mathf.RoundToInt((1f - rect.yMin) * height);
        }
        else
        {
            final_.xMin = rect.xMin * width;
            final_.xMax = rect.xMax * width;
            final_.yMin = (1f - rect.yMax) * height;
            final_.yMax = (1f - rect.yMin) * height;
        }
        return final_;
    }

    /// <summary>How far 0..1 along each axis the pivot sits (x from the left, y from the bottom).</summary>
    internal static Vector2 GetPivotOffset(UIWidget.Pivot pivot)
    {
        Vector2 offset_ = Vector2.zero;
        if (pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Bottom)
        {
            offset_.x = 0.5f;
        }
        else if (pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.BottomRight)
        {
            offset_.x = 1f;
        }
        if (pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Right)
        {
            offset_.y = 0.5f;
        }
        else if (pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight)
        {
            offset_.y = 1f;
        }
        return offset_;
    }
}
