// Replacement for NGUI (global namespace): UICenterOnChild, when enabled it moves the UIScrollView above it so
// that the chosen object sits in the middle of the scroll view's panel. The chosen object is this object when it
// is an item of a UIGrid (this project puts the component on the items), otherwise the child of this object
// nearest to the middle. springStrength is kept for the callers; the move is done at once.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    void OnEnable()
    {
        Recenter();
    }

    /// <summary>Centres the scroll view on the chosen object.</summary>
    public void Recenter()
    {
        UIScrollView scrollView_ = GetComponentInParent<UIScrollView>();
        if (scrollView_ == null)
        {
            return;
        }
        UIPanel panel_ = scrollView_.GetComponent<UIPanel>();
        Vector2 center_ = panel_ != null ? panel_.clipOffset : Vector2.zero;
        Transform target_ = GetTarget(scrollView_.transform, center_);
        if (target_ == null)
        {
            return;
        }
        Vector3 local_ = scrollView_.transform.InverseTransformPoint(target_.position);
        scrollView_.MoveRelative(new Vector3(center_.x - local_.x, center_.y - local_.y, 0f));
    }

    Transform GetTarget(Transform scrollView_, Vector2 center_)
    {
        if (transform.parent != null && transform.parent.GetComponent<UIGrid>() != null)
        {
            return transform;
        }
        Transform nearest_ = null;
        float nearestDistance_ = float.MaxValue;
        for (int iChild_ = 0; iChild_ < transform.childCount; iChild_++)
        {
            Transform child_ = transform.GetChild(iChild_);
            if (!child_.gameObject.activeInHierarchy)
            {
                continue;
            }
            Vector3 local_ = scrollView_.InverseTransformPoint(child_.position);
            float distance_ = (new Vector2(local_.x, local_.y) - center_).sqrMagnitude;
            if (distance_ < nearestDistance_)
            {
                nearestDistance_ = distance_;
                nearest_ = child_;
            }
        }
        return nearest_;
    }
}
