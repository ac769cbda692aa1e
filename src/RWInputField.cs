/*
 * Base for NGUI text inputs. It finds the UIInput, forwards its submit and change events and the
 * selection message to virtual hooks that subclasses override, and exposes the text and a tab
 * order.
 */
using UnityEngine;

public class RWInputField : MonoBehaviour 
{
	[SerializeField]
	UIInput _input;

    public int _myParentInstanceID;

    [SerializeField]
    int _tab_order;

    public UIInput MyInput
	{
		get
		{
			return _input;
		}
	}

	public int TabOrder
	{
		get
		{
			return _tab_order;
		}
	}

	protected virtual void Awake ()
	{
		// If the inspector field is unassigned, it falls back to a UIInput on the same GameObject.
		if (_input == null)
		{
			_input = GetComponent<UIInput>();
		}

		if (RWUtils.IsValid(MyInput, "1"))
		{
			MyInput.onSubmit.Add(new EventDelegate(OnSubmit));
			MyInput.onChange.Add(new EventDelegate(OnChange));
		}
	}

	protected virtual void OnDestroy()
	{

	}

	public string ValueInternal
	{
		get
		{
			// With no input, reads return an empty string and writes are dropped.
			if (RWUtils.IsNull(MyInput, "82 MyInput"))
			{
				return string.Empty;
			}
			return MyInput.value;
		}
		set
		{
			if (RWUtils.IsNull(MyInput, "87 MyInput"))
			{
				return;
			}
			MyInput.value = value;
		}
	}

	private void OnSelect (bool selected)
	{
		if (selected)
		{
			OnFocus ();
		}
		else
		{
			OnUnFocus ();
		}
    }

    protected virtual void OnSubmit()
    {

    }

    protected virtual void OnChange()
    {

    }

	public virtual void OnFocus ()
	{
	}

	public virtual void OnUnFocus ()
	{
	}

	public virtual void OnRefresh ()
	{
	}
}
