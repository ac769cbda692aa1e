using UnityEngine;

/// <summary>
/// A notification with one instance per type, kept in _instance from Awake until OnDestroy.
/// </summary>
public abstract class TweenNotificationSingleton<T> : TweenNotification where T : TweenNotificationSingleton<T>
{
    protected static T _instance;

    public static bool IsValid { get { return _instance != null; } }

    protected override void Awake()
    {
        base.Awake();
        _instance = (T)this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Shows the notification at position_ (world); timeLimit_ of 0 or more is the seconds left,
    /// counted down on the notification, -1 shows no count.
    /// </summary>
    public static void ShowProtected(Vector3 position_, int timeLimit_ = -1)
    {
        if (RWUtils.IsNull(_instance, typeof(T).Name + " instance"))
        {
            return;
        }
        _instance.OnShowProtected(timeLimit_);
        _instance.Show(position_, false, -1f);
    }

    public static void HideProtected()
    {
        if (RWUtils.IsNull(_instance, typeof(T).Name + " instance"))
        {
            return;
        }
        _instance.Hide();
    }

    /// <summary>
    /// Runs before the notification shows, with the time limit the caller gave.
    /// </summary>
    protected virtual void OnShowProtected(int timeLimit_)
    {
    }
}
