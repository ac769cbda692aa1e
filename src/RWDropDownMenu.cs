/*
 * Shows a drop-down list of text options built from pooled RWDropDownMenuOption children under
 * _content. A subclass calls Initiate with option texts and callbacks. Initiate returns existing
 * rows to the pool, decides whether the list opens above or below, reuses or instantiates rows,
 * gives each a top, middle, bottom or single shape, orders them and asks the UIGrid to lay them
 * out. Clicking the main button toggles the content. Clicking a row calls back into
 * SetSelectedOption and ShowContent. Hovering swaps two sprites.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class RWDropDownMenu : MonoBehaviour
{
    [SerializeField]
    GameObject _content;

    [SerializeField]
    GameObject _mainButton;

    [SerializeField]
    GameObject _optionPrefab;

    string _currentlySelected;
    protected UIGrid _grid;

    /// <summary>
    /// Placement data used by SetProperPosition. This class never assigns these fields, so they
    /// stay at zero unless a subclass sets them.
    /// </summary>
    protected Vector3 _abovePosition;
    protected Vector3 _belowPosition;
    protected int _maxOptionsBelow;

    bool _bIsMouseOverMe;
    List<string> _optionsTexts = new List<string>();
    /// <summary>
    /// Rows currently shown, in display order; _poolOptions holds hidden rows kept for reuse. Each
    /// row sits in at most one of the two lists.
    /// </summary>
    List<RWDropDownMenuOption> _visibleOptions = new List<RWDropDownMenuOption>();
    List<RWDropDownMenuOption> _poolOptions = new List<RWDropDownMenuOption>();

    [SerializeField]
    TextMeshPro _textMesh_currentOptionText;

    [SerializeField]
    SpriteRenderer _normalMode;
    [SerializeField]
    SpriteRenderer _hoverMode;

    BoxCollider _mainCollider;
    UIWidget _mainWidget;
    bool _bContentIsVisible;

    protected GameObject Content {get { return _content; } }
    protected UIGrid Grid { get { return _grid; } }

    protected virtual void Awake ()
    {
        _grid = _content.GetComponent<UIGrid>();
        _mainCollider = GetComponent<BoxCollider>();
        _mainWidget = GetComponent<UIWidget>();
        // Content starts hidden, and _bContentIsVisible starts in step with it.
        ShowContent(false);
    }

    protected void ShowMainButtonInternal(bool bShow_)
    {
        if (RWUtils.IsValid(_mainWidget, "1"))
        {
            _mainWidget.enabled = bShow_;
        }
        if (RWUtils.IsValid(_mainCollider, "2"))
        {
            _mainCollider.enabled = bShow_;
        }
        RWUtils.SetActiveWithLog(_mainButton, bShow_, "3");
    }

    protected virtual void OnClick ()
    {
        ShowContent(!_bContentIsVisible);
    }

    public void ShowContent (bool bShow_)
    {
        RWUtils.SetActiveWithLog(_content, bShow_, "113");
        _bContentIsVisible = bShow_;
    }

    private void OnHover (bool isOver)
    {
        // Repeated hover messages with the same state are ignored, so the sprites change only on a
        // real change.
        if (_bIsMouseOverMe == isOver)
        {
            return;
        }
        _bIsMouseOverMe = isOver;
        if (_normalMode && _hoverMode)
        {
            _normalMode.enabled = !isOver;
            _hoverMode.enabled = isOver;
        }
    }

    public void SetSelectedOption (RWDropDownMenuOption option_)
    {
        SetSelectedOptionText(option_.GetText());
    }

    protected void SetSelectedOptionText(string text_)
    {
        _currentlySelected = text_;
        RWUtils.RWSetTextMultilanguage(_textMesh_currentOptionText , text_, "136");
    }

    protected string GetSelectedOptionText()
    {
        return _currentlySelected;
    }

    protected virtual void SetProperPosition(int amount_)
    {
        if (RWUtils.IsNull(_grid, "146 _grid"))
        {
            return;
        }
        // Example: with _maxOptionsBelow at 4, five options open above, pivoted at the bottom so
        // the grid grows upward; four or fewer open below, pivoted at the top.
        bool placeInAbove = amount_ > _maxOptionsBelow;
        _content.transform.localPosition = placeInAbove ? _abovePosition : _belowPosition;
        _grid.pivot = placeInAbove ?
            UIWidget.Pivot.Bottom :
            UIWidget.Pivot.Top;
    }

    protected void Initiate(List<string> optionsTexts_, Action<string> onSelectedForAll_)
    {
        if (RWUtils.IsNull(optionsTexts_, "154 optionsTexts_"))
        {
            return;
        }
        if (RWUtils.IsNull(onSelectedForAll_, "155 onSelectedForAll_"))
        {
            return;
        }
        // Gives every option the same callback, so the callback list lines up index for index with
        // optionsTexts_.
        List<Action<string>> actions = new List<Action<string>>();
        optionsTexts_.ForEach(p => {
            actions.Add(onSelectedForAll_);
        });

        Initiate(optionsTexts_, actions);
    }

    protected void Initiate (List<string> optionsTexts_, List<Action<string>> onSelected_)
    {
        if (RWUtils.IsNull(_grid, "161"))
        {
            return;
        }
        if (RWUtils.IsNull(_optionPrefab, "162"))
        {
            return;
        }


        // Every row is hidden and pooled first, so _visibleOptions is empty and refills in the
        // order of this call.
        SendAllOptionsToPool();

        SetProperPosition(optionsTexts_.Count);
        

        // Stores the caller's list itself, not a copy.
        _optionsTexts = optionsTexts_;

        for (int index = 0; index < _optionsTexts.Count; index++)
        {
            if (!RWUtils.IsIndexValid(_optionsTexts, index, "168"))
            {
                continue;
            }
            // If onSelected_ is shorter than the texts, the extra texts get no row.
            if (!RWUtils.IsIndexValid(onSelected_ , index, "170"))
            {
                continue;
            }
            string text = _optionsTexts[index];
            Action<string> action = onSelected_[index];
            RWDropDownMenuOption option_ = GetFromPool();
            GameObject object_;
            // A null from the pool means there is no spare row, so a new one is instantiated from
            // the prefab as a child of _content.
            if (!option_)
            {
                object_ = NGUITools.AddChild(_content , _optionPrefab);
                if (RWUtils.IsValid(object_, "180 object_"))
                {
                    option_ = object_.GetComponent<RWDropDownMenuOption>();
                    if (RWUtils.IsValid(option_, "184 option_"))
                    {
                        _visibleOptions.Add(option_);
                    }
                }
            }
            
            RWDropDownMenuOption.Type type = RWDropDownMenuOption.Type.Middle;
            if (index == 0)
            {
                // Example: three options give Top, Middle, Bottom; two give Top, Bottom; one gives
                // Single.
                type = optionsTexts_.Count == 1 ?
                    RWDropDownMenuOption.Type.Single :
                    RWDropDownMenuOption.Type.Top;
            }
            else if (index == _optionsTexts.Count - 1)
            {
                type = RWDropDownMenuOption.Type.Bottom;
            }
            if (RWUtils.IsValid(option_, "207 option_"))
            {
                option_.Initiate(this, type, text, action);
            }
        }

        RefreshOptionsOrder();

        _grid.repositionNow = true;
    }

    private void RefreshOptionsOrder ()
    {
        for (int index = 0; index < _visibleOptions.Count; index++)
        {
            // Reused rows keep their earlier sibling positions, so child order is reset to match
            // _visibleOptions before the grid repositions.
            _visibleOptions[index].transform.SetSiblingIndex(index);
        }
    }

    public void SendAllOptionsToPool ()
    {
        // SendToPool removes entries from _visibleOptions, so the loop walks a copy instead of the
        // list being changed.
        List<RWDropDownMenuOption> optionsCopy = new List<RWDropDownMenuOption>();
        optionsCopy.AddRange(_visibleOptions);
        optionsCopy.ForEach(dOption_ =>
        {
            SendToPool(dOption_);
        });

    }

    private void SendToPool (RWDropDownMenuOption option_)
    {
        if (RWUtils.IsNull(option_, "227 option_"))
        {
            return;
        }
        option_.SetActive(false);
        if (!_poolOptions.Contains(option_))
        {
            _poolOptions.Add(option_);
        }
        if (_visibleOptions.Contains(option_))
        {
            _visibleOptions.Remove(option_);
        }
    }

    private RWDropDownMenuOption GetFromPool ()
    {
        if (_poolOptions.Count == 0)
        {
            return null;
        }

        // Takes the first pooled row and moves it to the visible list before activating it.
        RWDropDownMenuOption option_ = _poolOptions[0];

        if (_poolOptions.Contains(option_))
        {
            _poolOptions.Remove(option_);
        }

        if (!_visibleOptions.Contains(option_))
        {
            _visibleOptions.Add(option_);
        }

        if (RWUtils.IsNull(option_, "243 option_"))
        {
            return null;
        }

        option_.SetActive(true);

        return option_;
    }
}
