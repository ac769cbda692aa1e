// Replacement for NGUI (global namespace): UIGrid, lays its children out in cells of cellWidth x cellHeight
// (maxPerLine per row or column, arrangement, pivot, sorting), at once or by springing them
// (animateSmoothly). Reposition lays out now; repositionNow lays out on the next Update. The grid lays out its
// children at once when it starts.
// This project's own additions: BIncludeZ (the layout also sets z, onto the grid's plane), Center (lays the
// children out centred on the grid's origin) and PositionAsIfChildren (places other transforms at the slots
// the grid would give them as its children).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom
    }

    /// <summary>Strength of the springs that move the children when animateSmoothly.</summary>
    const float SPRING_STRENGTH = 15f;

    #region Settings
    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    /// <summary>Cells per row (Horizontal) or column (Vertical); 0 means one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly;
    /// <summary>When true, inactive children get no cell and are left out of GetChildList.</summary>
    public bool hideInactive;
    /// <summary>When true the layout also sets z to the grid's plane (0); otherwise each child keeps its z.</summary>
    public bool BIncludeZ;
    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow;
    /// <summary>Called after each layout.</summary>
    public OnReposition onReposition;
    /// <summary>Order of the children when sorting is Custom.</summary>
    public Comparison<Transform> onCustomSort;
    #endregion

    #region Unity
    protected virtual void Start()
    {
        // The first layout puts the children in place at once, without springs.
        bool bAnimateSmoothly_ = animateSmoothly;
        animateSmoothly = false;
        Reposition();
        animateSmoothly = bAnimateSmoothly_;
    }

    protected virtual void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }
    #endregion

    #region Children
    /// <summary>The children that get cells, in layout order.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list_ = new List<Transform>();
        Transform transform_ = transform;
        for (int iChild_ = 0; iChild_ < transform_.childCount; iChild_++)
        {
            Transform child_ = transform_.GetChild(iChild_);
            if (!hideInactive || child_.gameObject.activeSelf)
            {
                list_.Add(child_);
            }
        }
        switch (sorting)
        {
            case Sorting.Alphabetic:
                SortStable(list_, (a_, b_) => string.CompareOrdinal(a_.name, b_.name));
                break;
            case Sorting.Horizontal:
                SortStable(list_, (a_, b_) => a_.localPosition.x.CompareTo(b_.localPosition.x));
                break;
            case Sorting.Vertical:
                SortStable(list_, (a_, b_) => b_.localPosition.y.CompareTo(a_.localPosition.y));
                break;
            case Sorting.Custom:
                if (onCustomSort != null)
                {
                    SortStable(list_, onCustomSort);
                }
                break;
        }
        return list_;
    }

    /// <summary>The child in layout order at index, or null.</summary>
    public Transform GetChild(int index)
    {
        List<Transform> list_ = GetChildList();
        return index >= 0 && index < list_.Count ? list_[index] : null;
    }

    static void SortStable(List<Transform> list_, Comparison<Transform> comparison_)
    {
        List<Transform> copy_ = new List<Transform>(list_);
        list_.Sort((a_, b_) =>
        {
            int result_ = comparison_(a_, b_);
            return result_ != 0 ? result_ : copy_.IndexOf(a_).CompareTo(copy_.IndexOf(b_));
        });
    }
    #endregion

    #region Layout
    /// <summary>Lays the children out now and calls onReposition.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children_ = GetChildList();
        List<Vector3> slots_ = GetSlots(children_.Count, NGUIMath.GetPivotOffset(pivot));
        Place(children_, slots_, animateSmoothly, BIncludeZ, null);
        if (onReposition != null)
        {
            onReposition();
        }
    }

    /// <summary>
    /// Lays the children out centred on the grid's origin. bAnimateSmoothly_ springs them there; bIncludeZ_
    /// also sets their z to the grid's plane. onFinished_ is called when the layout is done: when the springs
    /// arrive if bAnimateSmoothly_ and bFinishOnArrival_, otherwise at once.
    /// </summary>
    public void Center(bool bAnimateSmoothly_, bool bIncludeZ_, bool bFinishOnArrival_, Action onFinished_)
    {
        List<Transform> children_ = GetChildList();
        List<Vector3> slots_ = GetSlots(children_.Count, new Vector2(0.5f, 0.5f));
        Place(children_, slots_, bAnimateSmoothly_, bIncludeZ_, bAnimateSmoothly_ && bFinishOnArrival_ ? onFinished_ : null);
        if (!(bAnimateSmoothly_ && bFinishOnArrival_) && onFinished_ != null)
        {
            onFinished_();
        }
    }

    /// <summary>
    /// Places transforms_ (not children of the grid) at once at the world positions of the cells that the
    /// grid would give them, in order, as if they were its only children: centred on the grid's origin when
    /// bCentered_, by the grid's pivot otherwise. bIncludeZ_ also sets z to the grid's plane; otherwise each
    /// transform keeps its world z.
    /// </summary>
    public void PositionAsIfChildren(List<Transform> transforms_, bool bCentered_, bool bIncludeZ_)
    {
        if (transforms_ == null)
        {
            return;
        }
        List<Vector3> slots_ = GetSlots(transforms_.Count, bCentered_ ? new Vector2(0.5f, 0.5f) : NGUIMath.GetPivotOffset(pivot));
        for (int iTransform_ = 0; iTransform_ < transforms_.Count; iTransform_++)
        {
            Transform transform_ = transforms_[iTransform_];
            if (transform_ == null)
            {
                continue;
            }
            Vector3 world_ = transform.TransformPoint(slots_[iTransform_]);
            if (!bIncludeZ_)
            {
                world_.z = transform_.position.z;
            }
            transform_.position = world_;
        }
    }

    /// <summary>
    /// Local positions (z 0) of count cells: row by row (Horizontal) or column by column (Vertical), wrapped
    /// after maxPerLine, the whole block shifted so that the point pivotOffset_ of it (0..1 from the left and
    /// from the bottom) sits at the origin.
    /// </summary>
    List<Vector3> GetSlots(int count_, Vector2 pivotOffset_)
    {
        List<Vector3> slots_ = new List<Vector3>(count_);
        int x_ = 0;
        int y_ = 0;
        int maxX_ = 0;
        int maxY_ = 0;
        for (int iSlot_ = 0; iSlot_ < count_; iSlot_++)
        {
            if (arrangement == Arrangement.Horizontal)
            {
                slots_.Add(new Vector3(cellWidth * x_, -cellHeight * y_, 0f));
            }
            else
            {
                slots_.Add(new Vector3(cellWidth * y_, -cellHeight * x_, 0f));
            }
            maxX_ = Math.Max(maxX_, arrangement == Arrangement.Horizontal ? x_ : y_);
            maxY_ = Math.Max(maxY_, arrangement == Arrangement.Horizontal ? y_ : x_);
            if (++x_ >= maxPerLine && maxPerLine > 0)
            {
                x_ = 0;
                ++y_;
            }
        }
        float shiftX_ = -cellWidth * maxX_ * pivotOffset_.x;
        float shiftY_ = cellHeight * maxY_ * (1f - pivotOffset_.y);
        for (int iSlot_ = 0; iSlot_ < slots_.Count; iSlot_++)
        {
            Vector3 slot_ = slots_[iSlot_];
            slots_[iSlot_] = new Vector3(slot_.x + shiftX_, slot_.y + shiftY_, 0f);
        }
        return slots_;
    }

    /// <summary>Moves each child to its slot (local), at once or by a spring; onArrived_ is called once all
    /// springs have arrived.</summary>
    void Place(List<Transform> children_, List<Vector3> slots_, bool bSmooth_, bool bIncludeZ_, Action onArrived_)
    {
        int springsLeft_ = 0;
        for (int iChild_ = 0; iChild_ < children_.Count; iChild_++)
        {
            Transform child_ = children_[iChild_];
            Vector3 slot_ = slots_[iChild_];
            if (!bIncludeZ_)
            {
                slot_.z = child_.localPosition.z;
            }
            if (bSmooth_)
            {
                SpringPosition spring_ = SpringPosition.Begin(child_.gameObject, slot_, SPRING_STRENGTH);
                spring_.worldSpace = false;
                if (onArrived_ != null)
                {
                    springsLeft_++;
                    SpringPosition.OnFinished onSpringFinished_ = null;
                    onSpringFinished_ = () =>
                    {
                        spring_.onFinished -= onSpringFinished_;
                        if (--springsLeft_ == 0)
                        {
                            onArrived_();
                        }
                    };
                    spring_.onFinished += onSpringFinished_;
                }
            }
            else
            {
                SpringPosition spring_ = child_.GetComponent<SpringPosition>();
                if (spring_ != null)
                {
                    spring_.enabled = false;
                }
                child_.localPosition = slot_;
            }
        }
        if (onArrived_ != null && springsLeft_ == 0)
        {
            onArrived_();
        }
    }
    #endregion
}
