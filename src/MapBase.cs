/*
 * Moves a single map object between per-stage local positions stored in _destinations. The static
 * SetStage rejects -1, lets MapStageMarkBase update the stage marks, then places the map at that
 * stage's position, either at once or through the attached TweenPosition. IsTweening reports
 * whether that tween is still running. Context-menu helpers record, load and shift positions in
 * the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class MapBase : MonoBehaviour
{
    [SerializeField] protected List<Vector3> _destinations = new List<Vector3>();
    [SerializeField] private int _stageToAssign;
    private TweenPosition _tweenPosition;

    protected static MapBase _instance;

    protected virtual void Awake()
    {
        // The last map to awake becomes the static instance; OnDestroy clears it only while it
        // still points at this map.
        _instance = this;
        _tweenPosition = GetComponent<TweenPosition>();
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Reports false when there is no map or no TweenPosition.
    /// </summary>
    public static bool IsTweening
    {
        get
        {
            if (_instance.IsNull("1")) { return false; }
            if (_instance._tweenPosition.IsNull("2")) { return false; }

            return _instance._tweenPosition.IsUpdating;
        }
    }

    protected static void SetStage(int stage_, bool bAnimate_)
    {
        if(stage_ == -1)
        {
            RWDebug.LogError("MapBase.SetStage: stage not set yet (is -1)");
            return;
        }

        MapStageMarkBase.SetStage(stage_, bAnimate_);

        SetStagePosition(stage_, bAnimate_);
    }

    [ContextMenu("Set Current As Stage")]
    private void Editor_SetAsCurrentStage()
    {
        _destinations.SetElement(_stageToAssign, transform.localPosition);
    }

    [ContextMenu("Load Current Stage")]
    private void Editor_LoadCurrentStage()
    {
        transform.localPosition = _destinations[_stageToAssign];
    }
    public static void SetStagePosition(int stage_, bool bAnimate = false)
    {
        if (_instance.IsNull("41")) { return; }
        _instance.SetStagePositionInternal(stage_, bAnimate);
    }
    private void SetStagePositionInternal(int stage_, bool bAnimate = false)
    {
        // A stage outside _destinations leaves the map where it is.
        if (_destinations.IsIndexValid(stage_, "1 _destinations"))
        {
            if (bAnimate)
            {
                if (_tweenPosition.IsValid("2 _tweenPosition"))
                {
                    _tweenPosition.CustomPlay(_destinations[stage_]);
                }
            }
            else
            {
                transform.localPosition = _destinations[stage_];
            }
        }
    }

    [ContextMenu("Offset Array Elements Up")]
    private void Editor_OffsetArrayElementsUp()
    {
        // Shifts every stored position up one index, so stage 2's entry moves to index 3.
        _destinations.Insert(0, Vector3.zero);
    }
}
