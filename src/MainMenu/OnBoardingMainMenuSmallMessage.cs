/*
 * Shows the main-menu onboarding tip bubble for two steps, entering the deck builder and entering
 * single player, with an optional click callback. The static Show passes the type as an int,
 * together with the callback, to OnBoardingMessageBase and then starts ShowAnimate. This class
 * supplies the layout for each type through SetParamsMobile and SetParamsPC, and the localized
 * text through GetDescriptionText.
 */
using MainMenu;
using UnityEngine;
using System;

namespace MainMenu
{
    public class OnBoardingMainMenuSmallMessage : OnBoardingMessageBase
    {
        /// <summary>
        /// Static, so it keeps its value across scene loads. The instance field, by contrast, is
        /// replaced by whichever component's Awake ran last.
        /// </summary>
        public static bool BShouldShowAfterNextSceneLoad = false;

        public enum Type
        {
            None,
            EnterTheDeckbuilder,
            EnterTheSingleplayer
        }

        /// <summary>
        /// Set in Awake. The static Show and Hide return early without it and, unlike the main-menu
        /// hand, never create one.
        /// </summary>
        static OnBoardingMainMenuSmallMessage instance = null;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        /// <summary>
        /// onClick_ defaults to null and is passed unchanged to the base ShowMessage overload.
        /// </summary>
        public static void Show(Type type_, Action onClick_ = null)
        {
            if (instance.IsNull("18"))
                return;

            instance.ShowMessage((int)type_, onClick_);
        }
       
        protected override void ShowMessage(int type_, Action onClick_)
        {
            base.ShowMessage(type_, onClick_);

            ShowAnimate(true);
        }

        public static void Hide()
        {
            if (instance.IsNull("93"))
                return;

            instance.HideMessage();
        }

        public override void HideMessage()
        {
            base.HideMessage();

            ShowAnimate(false);
        }

        // -----------------------
        // MOBILE
        // -----------------------
        protected override void SetParamsMobile(int intType_)
        {
            // The mobile and PC tables hold identical values for both types. None, or a value
            // outside the enum, passes the default Params with only _sprite1 set.
            Type type = (Type)intType_;
            var p = new Params();

            //happens in all cases
            p.sprite = _sprite1;
            switch (type)
            {
                case Type.EnterTheDeckbuilder:
                    p.position = new Vector3(0, 2, 30f);
                    p.sprite = _sprite2;
                    p.descriptionPosition = new Vector3(10, 10, 0);
                    p.bMessageGlowOn = true;
                    break;
                case Type.EnterTheSingleplayer:
                    // The two types differ only in height: y 2.5 for single player against 2 for
                    // the deck builder.
                    p.position = new Vector3(0, 2.5f, 30f);
                    p.sprite = _sprite2;
                    p.descriptionPosition = new Vector3(10, 10, 0);
                    p.bMessageGlowOn = true;
                    break;
            }

            SetParamsImplement(type, p);
        }

        // -----------------------
        // PC
        // -----------------------
        protected override void SetParamsPC(int intType_)
        {
            // Same values as SetParamsMobile. Changing one table does not change the other, so
            // platform-specific tweaks must be made in the matching method.
            Type type = (Type)intType_;
            var p = new Params();

            //happens in all cases
            p.sprite = _sprite1;
            switch (type)
            {
                case Type.EnterTheDeckbuilder:
                    p.position = new Vector3(0, 2, 30f);
                    p.sprite = _sprite2;
                    p.descriptionPosition = new Vector3(10, 10, 0);
                    p.bMessageGlowOn = true;
                    break;
                case Type.EnterTheSingleplayer:
                    p.position = new Vector3(0, 2.5f, 30f);
                    p.sprite = _sprite2;
                    p.descriptionPosition = new Vector3(10, 10, 0);
                    p.bMessageGlowOn = true;
                    break;
            }

            SetParamsImplement(type, p);
        }

        /// <summary>
        /// Casts back to int so the protected base receives the same key that Show passed; for
        /// example, EnterTheSingleplayer arrives as 2.
        /// </summary>
        void SetParamsImplement(Type type_, Params params_)
        {
            SetParamsImplementProtected((int)type_, params_);
        }


        /// <summary>
        /// The outer switch picks the type and the inner switch picks UserProfile.CurrentLanguage.
        /// A type or language without a case returns string.Empty.
        /// </summary>
        protected override string GetDescriptionText(int intType_)
        {
            Type type = (Type)intType_;
            string desText = string.Empty;
            switch (type)
            {
                case Type.EnterTheDeckbuilder:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            // The "\n" forces a line break inside the bubble, splitting the notice
                            // about new cards from the prompt.
                            desText = "You've received some new cards.\nLet's create a Deck!";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = "شما کارتهای جدید دریافت کرده اید. بیایید یک دسته کارت بسازیم.";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Вы получили новые карты.\nМожно собрать колоду!";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "EnterTheDeckbuilder";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Você recebeu algumas cartas novas.\nVamos criar um Deck!";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "EnterTheDeckbuilder";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "EnterTheDeckbuilder";
                            break;
                    }
                    break;
                case Type.EnterTheSingleplayer:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            desText = "Let's go to the Single-Player and try out your new deck.";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = "به بخش تک نفره برو و دسته کارت جدیدت رو امتحان کن";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Время опробовать новую колоду в режиме одиночной игры.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "בואו ניכנס ל'שחקן יחיד' וננסה את החפיסה החדשה שבנית.";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Vamos para o modo Um-jogador para testar nosso novo deck.";
                            break; 
                        case UserProfile.LanguageType.GER:
                            // GER and FR return the English sentence for this type.
                            desText = "Let's go to the Single-Player and try out your new deck.";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "Let's go to the Single-Player and try out your new deck.";
                            break;
                    }
                    break;
            }

            return desText;
        }

    }

}
