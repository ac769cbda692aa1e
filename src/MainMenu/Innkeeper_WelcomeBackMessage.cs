using System;

namespace MainMenu
{
    /// <summary>
    /// The innkeeper's welcome for a player who comes back with the onboarding unfinished; the type
    /// says which step waits. Its text is Scenes/DeckBuilder/Innkeeper/Innkeeper_WelcomeBackMessage_
    /// (type) in the current language, or the English text of the type when there is none.
    /// </summary>
    public class Innkeeper_WelcomeBackMessage : InnKeeperMessageSingleton<Innkeeper_WelcomeBackMessage>
    {
        public enum Type
        {
            OpenChest,
            CreateDeck,
            PlaySingleplayer
        }

        private Type _type;

        public static void Show(Type type_, Action onHideFinish_ = null)
        {
            if (_instance == null)
            {
                _instance = StorageManager.CreateGeneric<Innkeeper_WelcomeBackMessage>(RWAssetBundle.Type.Global_InnkeeperMessages);
            }
            if (_instance != null)
            {
                _instance._type = type_;
            }
            ShowStatic(onHideFinish_);
        }

        protected override string GetText()
        {
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "Innkeeper", typeof(Innkeeper_WelcomeBackMessage).Name + "_" + _type);
            return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, GetEnglishText());
        }

        protected override string GetEnglishText()
        {
            switch (_type)
            {
                case Type.OpenChest:
                    return "Welcome back! Your <color=green>Chest</color> is still waiting for you in the Shop.";
                case Type.CreateDeck:
                    return "Welcome back! Let's finish your <color=green>Deck</color> in the Deck Builder.";
                default:
                    return "Welcome back! Your new deck is ready, try it out in the <color=green>Single-Player</color>.";
            }
        }
    }
}
