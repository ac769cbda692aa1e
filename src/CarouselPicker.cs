using UnityEngine;

/// <summary>
/// Lays its active children out on a horizontal circle of the given radius and turns the circle
/// so that child number sri comes to the front (towards the camera). The front child is the
/// selected one.
/// </summary>
public class CarouselPicker : MonoBehaviour
{
    /// <summary>
    /// Radius of the circle, in local units.
    /// </summary>
    public float radius = 3f;
    /// <summary>
    /// Index of the child the carousel turns to (selected rotation index).
    /// </summary>
    public int sri;
    /// <summary>
    /// How fast the carousel turns to its target, in degrees per second.
    /// </summary>
    public float rotationSpeed = 360f;

    private float _angle;

    private void Update()
    {
        int count_ = GetCount();
        if (count_ == 0)
        {
            return;
        }
        float step_ = 360f / count_;
        float target_ = Mathf.Repeat(sri, count_) * step_;
        float delta_ = Mathf.DeltaAngle(_angle, target_);
        float maxStep_ = rotationSpeed * Time.deltaTime;
        _angle += Mathf.Abs(delta_) <= maxStep_ ? delta_ : Mathf.Sign(delta_) * maxStep_;
        Layout(count_, step_);
    }

    /// <summary>
    /// The index of the child at the front now.
    /// </summary>
    public int getSelectedIndex()
    {
        int count_ = GetCount();
        if (count_ == 0)
        {
            return -1;
        }
        float step_ = 360f / count_;
        return Mathf.RoundToInt(Mathf.Repeat(_angle, 360f) / step_) % count_;
    }

    private int GetCount()
    {
        int count_ = 0;
        foreach (Transform child_ in transform)
        {
            if (child_.gameObject.activeSelf)
            {
                count_++;
            }
        }
        return count_;
    }

    private void Layout(int count_, float step_)
    {
        int i = 0;
        foreach (Transform child_ in transform)
        {
            if (!child_.gameObject.activeSelf)
            {
                continue;
            }
            float angle_ = (i * step_ - _angle) * Mathf.Deg2Rad;
            child_.localPosition = new Vector3(Mathf.Sin(angle_) * radius, 0f, -Mathf.Cos(angle_) * radius);
            i++;
        }
    }
}
