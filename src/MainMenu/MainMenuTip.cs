using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The innkeeper's tip in the main menu (its text is a label under its "Message" child): for
    /// now the one that says a playable deck is needed first. Without a tip in the scene the text
    /// shows as a plain message.
    /// </summary>
    public class MainMenuTip : TweenMessage
    {
        private static MainMenuTip instance;

        protected override void Awake()
        {
            instance = this;
            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (instance == this)
            {
                instance = null;
            }
        }

        public static string GetNoDecksText()
        {
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "NoDecksTip");
            return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "You need a full deck first. Build one in the Deck Builder!", "MainMenuTip");
        }

        public static void ShowNoDecksMessage()
        {
            if (instance == null)
            {
                GenericTextMessage.Show(GetNoDecksText());
                return;
            }
            UILabel label_ = instance._messageObject != null ? instance._messageObject.GetComponentInChildren<UILabel>(true) : instance.GetComponentInChildren<UILabel>(true);
            if (label_ != null)
            {
                label_.text = GetNoDecksText();
            }
            instance.ShowProtected(false, null);
        }
    }
}
