using System;

/// <summary>
/// An innkeeper message with one instance per type, made from its prefab (named after the type)
/// in the innkeeper messages bundle the first time it is shown. Its text is the string
/// Scenes/DeckBuilder/Innkeeper/(type name) in the current language, or the English text the
/// subclass gives when there is none.
/// </summary>
public abstract class InnKeeperMessageSingleton<T> : InnKeeperMessage where T : InnKeeperMessageSingleton<T>
{
    protected static T _instance;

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
    /// Shows the message, clicks blocked while it shows; onHideFinish_ runs once it has hidden, or
    /// at once when the message can't be made.
    /// </summary>
    protected static void ShowStatic(Action onHideFinish_)
    {
        if (_instance == null)
        {
            T created_ = StorageManager.CreateGeneric<T>(RWAssetBundle.Type.Global_InnkeeperMessages);
            if (_instance == null)
            {
                _instance = created_;
            }
        }
        if (RWUtils.IsNull(_instance, typeof(T).Name + " instance"))
        {
            RWUtils.Run(onHideFinish_);
            return;
        }
        _instance.ShowInternal(true, onHideFinish_);
    }

    /// <summary>
    /// The English text, used when the language has none.
    /// </summary>
    protected abstract string GetEnglishText();

    protected override string GetText()
    {
        string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "Innkeeper", typeof(T).Name);
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, GetEnglishText());
    }
}
