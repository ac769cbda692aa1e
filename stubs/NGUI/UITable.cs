// Replacement for NGUI (global namespace): UITable, lays its active children out one under the other (or in
// `columns` columns), each taking the size of its widget plus padding. repositionNow lays out on the next
// Update; the table lays out its children when it starts.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    /// <summary>Children per row; 0 means a single column.</summary>
    public int columns;
    public Vector2 padding = Vector2.zero;
    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow;

    #region Unity
    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }
    #endregion

    /// <summary>Lays the children out now, top-left first.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children_ = new List<Transform>();
        for (int iChild_ = 0; iChild_ < transform.childCount; iChild_++)
        {
            Transform child_ = transform.GetChild(iChild_);
            if (child_.gameObject.activeSelf)
            {
                children_.Add(child_);
            }
        }

        int perRow_ = columns > 0 ? columns : 1;
        float y_ = 0f;
        for (int iRowStart_ = 0; iRowStart_ < children_.Count; iRowStart_ += perRow_)
        {
            float x_ = 0f;
            float rowHeight_ = 0f;
            for (int iChild_ = iRowStart_; iChild_ < children_.Count && iChild_ < iRowStart_ + perRow_; iChild_++)
            {
                Transform child_ = children_[iChild_];
                Vector2 size_ = GetSize(child_);
                child_.localPosition = new Vector3(x_ + padding.x, y_ - padding.y, child_.localPosition.z);
                x_ += size_.x + padding.x * 2f;
                rowHeight_ = Mathf.Max(rowHeight_, size_.y + padding.y * 2f);
            }
            y_ -= rowHeight_;
        }
    }

    static Vector2 GetSize(Transform child_)
    {
        UIWidget widget_ = child_.GetComponentInChildren<UIWidget>();
        if (widget_ == null)
        {
            return Vector2.zero;
        }
        Vector3 scale_ = child_.localScale;
        return new Vector2(widget_.width * scale_.x, widget_.height * scale_.y);
    }
}
