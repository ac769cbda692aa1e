// Replacement for NGUI (global namespace): UIInput, a text field. It holds its value (cut to characterLimit
// when that is above 0) and shows it, or defaultText when empty, on its label. Changing the value executes
// onChange; submitting (UICamera.Submit, the Enter key) executes onSubmit. Selection comes from UICamera, which
// sends OnSelect.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    #region Settings
    /// <summary>Maximum number of characters; 0 means no limit.</summary>
    public int characterLimit;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    #endregion

    #region State
    UILabel _label;
    string _value = string.Empty;
    string _defaultText = string.Empty;
    #endregion

    /// <summary>The label that shows the text; the first UILabel on this object or its children when not set.</summary>
    public UILabel label
    {
        get
        {
            if (_label == null)
            {
                _label = GetComponentInChildren<UILabel>();
            }
            return _label;
        }
        set
        {
            _label = value;
            UpdateLabel();
        }
    }

    public string value
    {
        get { return _value; }
        set
        {
            string new_ = value ?? string.Empty;
            if (characterLimit > 0 && new_.Length > characterLimit)
            {
                new_ = new_.Substring(0, characterLimit);
            }
            if (new_ == _value)
            {
                return;
            }
            _value = new_;
            UpdateLabel();
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>Shown on the label while the value is empty.</summary>
    public string defaultText
    {
        get { return _defaultText; }
        set
        {
            _defaultText = value ?? string.Empty;
            UpdateLabel();
        }
    }

    /// <summary>Whether this field holds UICamera's selection; setting it selects or deselects the field.</summary>
    public bool isSelected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value)
            {
                UICamera.selectedObject = gameObject;
            }
            else if (isSelected)
            {
                UICamera.selectedObject = null;
            }
        }
    }

    /// <summary>Sent by UICamera when the field gets or loses the selection.</summary>
    protected virtual void OnSelect(bool isSelected)
    {
        UpdateLabel();
    }

    /// <summary>Executes onSubmit (UICamera.Submit calls it).</summary>
    internal void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }

    void UpdateLabel()
    {
        UILabel label_ = label;
        if (label_ != null)
        {
            label_.text = _value.Length > 0 ? _value : _defaultText;
        }
    }
}
