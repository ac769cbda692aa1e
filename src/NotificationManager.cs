using TMPro;
using UnityEngine;

/// <summary>
/// Shows a short notice (a title and a description) for a few seconds over whatever is open. It
/// does not block clicks and does not hide the other messages.
/// </summary>
public class NotificationManager : TweenMessage
{
    public static NotificationManager instance;

    [SerializeField]
    private TextMeshPro _textMesh_title;
    [SerializeField]
    private TextMeshPro _textMesh_description;

    protected override void Awake()
    {
        instance = this;
        _bAllowMultiple = true;
        base.Awake();
        HideImmediately(null);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show(string title_, string description_)
    {
        if (RWUtils.IsNull(instance, "NotificationManager instance"))
        {
            return;
        }
        instance.Setup(new Notification(title_, description_));
    }

    /// <summary>
    /// Puts the notice's texts on and shows it.
    /// </summary>
    public void Setup(Notification notification_)
    {
        if (RWUtils.IsNull(notification_, "NotificationManager notification_"))
        {
            return;
        }
        RWDebug.Log("Notification: " + notification_.Title + " - " + notification_.Description);
        if (_textMesh_title != null)
        {
            _textMesh_title.RWSetTextMultilanguage(notification_.Title, "NotificationManager title");
        }
        if (_textMesh_description != null)
        {
            _textMesh_description.RWSetTextMultilanguage(notification_.Description, "NotificationManager description");
        }
        ShowProtected(false, null);
    }
}
