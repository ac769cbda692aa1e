/*
 * Drives the deck-builder onboarding tip bubble. The static Show(Type) passes the enum as an int
 * to the shared OnBoardingMessageBase machinery, and this class supplies the layout and localized
 * text for each type. SetParamsMobile and SetParamsPC each build a Params for the requested type
 * and hand it to SetParamsImplementProtected through SetParamsImplement. GetDescriptionText picks
 * the string from the type and UserProfile.CurrentLanguage. Showing and hiding also run
 * ShowAnimate after the base call, and IsVisible reads the type the base recorded last.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DeckBuilder
{
    public class OnBoardingDeckBuilderSmallMessage : OnBoardingMessageBase
    {
        public enum Type
        {
            None,
            CreateDeck,
            DragCardIntoDeck,
            FillDeck,
            BackFromCreateDeck,
            BackToMainMenu
        }

        /// <summary>
        /// Assigned in Awake. Show and Hide return early while it is missing.
        /// </summary>
        static OnBoardingDeckBuilderSmallMessage instance = null;

        /// <summary>
        /// True while the base's stored type, cast back to Type, is anything but None. A missing or
        /// destroyed instance reads as None, because Unity's object bool check is false for both.
        /// </summary>
        public static bool IsVisible { get { return LastTypeUsed != Type.None; } }

        /// <summary>
        /// The int kept by the base class is cast back to this enum, so the enum order must stay in
        /// step with the ints passed to Show. Reordering members changes which layout and text a
        /// stored value selects.
        /// </summary>
        static Type LastTypeUsed { get { return !instance ? Type.None : (Type)instance._lastTypeUsed; } }

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public static void Show(Type type_)
        {
            if (instance.IsNull("18"))
                return;

            // The enum is passed as its int value. For example, Type.FillDeck becomes 3, which the
            // overrides below cast back to the enum.
            instance.ShowMessage((int)type_);
        }

        protected override void ShowMessage(int type_)
        {
            base.ShowMessage(type_);

            // Runs only after the base ShowMessage has returned. HideMessage mirrors this with
            // ShowAnimate(false).
            ShowAnimate(true);
        }

        public static void Hide()
        {
            if (instance.IsNull("84"))
                return;

            instance.HideMessage();
        }

        public override void HideMessage()
        {
            base.HideMessage();

            ShowAnimate(false);
        }

        /// <summary>
        /// Mobile layout table. Every path starts from _sprite1. A type with no case, such as None
        /// or an out-of-range int, falls through the switch and is still passed on with only that
        /// sprite and the Params defaults.
        /// </summary>
        protected override void SetParamsMobile(int intType_)
        {
            Type type = (Type)intType_;
            var p = new Params();
            p.sprite = _sprite1;

            switch (type)
            {

                // CreateDeck and DragCardIntoDeck use the same values here and in SetParamsPC.
                // FillDeck, BackFromCreateDeck and BackToMainMenu differ between the two tables.
                case Type.CreateDeck:
                    p.position = new Vector3(-0.9f, 0, 30f);
                    p.descriptionPosition = new Vector3(5, 10, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(600, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
                case Type.DragCardIntoDeck:
                    p.position = new Vector3(0, -2.5f, 30f);
                    // On mobile, spriteScale is set only for this type. The other types keep
                    // whatever default Params gives it.
                    p.spriteScale = 80f;
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite1;
                    p.descriptionWidthHeight = new Vector2(900f, 150f);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(1180, 1080, 1);
                    break;
                case Type.FillDeck:
                    // Mobile FillDeck sits higher than on PC (y 2 against -1). It also uses a
                    // larger text box and glow: 1100x200 text and a 1450x1300 glow, against
                    // 1000x180 and 760x1140 on PC.
                    p.position = new Vector3(0, 2f, 30f);
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite1;
                    p.descriptionWidthHeight = new Vector2(1100, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(1450, 1300, 1);
                    break;
                case Type.BackFromCreateDeck:
                    // BackFromCreateDeck and BackToMainMenu share every value on mobile. That
                    // includes a description x offset of 15 and a 650-wide text box, where PC uses
                    // 5 and 600.
                    p.position = new Vector3(-1, 0, 30f);
                    p.descriptionPosition = new Vector3(15, 5, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(650, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
                case Type.BackToMainMenu:
                    p.position = new Vector3(-1, 0, 30f);
                    p.descriptionPosition = new Vector3(15, 5, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(650, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
            }

            SetParamsImplement(type, p);
        }


        /// <summary>
        /// PC layout table, built the same way as SetParamsMobile. It starts from _sprite1, and an
        /// unmatched type is passed on with the defaults. Nothing in this class chooses between the
        /// two tables.
        /// </summary>
        protected override void SetParamsPC(int intType_)
        {
            Type type = (Type)intType_;
            var p = new Params();
            p.sprite = _sprite1;

            switch (type)
            {
                case Type.CreateDeck:
                    p.position = new Vector3(-0.9f, 0, 30f);
                    p.descriptionPosition = new Vector3(5, 10, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(600, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
                case Type.DragCardIntoDeck:
                    p.position = new Vector3(0, -2.5f, 30f);
                    p.spriteScale = 80f;
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite1;
                    p.descriptionWidthHeight = new Vector2(900f, 150f);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(1180, 1080, 1);
                    break;
                case Type.FillDeck:
                    p.position = new Vector3(0, -1, 30f);
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite1;
                    // spriteScale 90 for FillDeck exists only on PC. On mobile, only
                    // DragCardIntoDeck sets a scale.
                    p.spriteScale = 90f;
                    p.descriptionWidthHeight = new Vector2(1000, 180);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(760, 1140, 1);
                    break;
                case Type.BackFromCreateDeck:
                    p.position = new Vector3(-1, 0, 30f);
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(600, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
                case Type.BackToMainMenu:
                    // On PC, BackToMainMenu is centred at x 0, while BackFromCreateDeck uses -1.
                    // All its other values match BackFromCreateDeck.
                    p.position = new Vector3(0, 0, 30f);
                    p.descriptionPosition = new Vector3(5, 5, 0);
                    p.sprite = _sprite2;
                    p.descriptionWidthHeight = new Vector2(600, 200);
                    p.bMessageGlowOn = true;
                    p.messageGlowScale = new Vector3(860, 1300, 1);
                    break;
            }

            SetParamsImplement(type, p);
        }
        /// <summary>
        /// Casts back to int so the protected base method, which has no knowledge of this enum,
        /// receives the same int key that Show passed in.
        /// </summary>
        void SetParamsImplement(Type type_, Params params_)
        {
            SetParamsImplementProtected((int)type_, params_);
        }

        /// <summary>
        /// Two-level lookup: the outer switch picks the message type and the inner switch picks the
        /// current language. Any type or language without a case, including None, returns
        /// string.Empty.
        /// </summary>
        override protected string GetDescriptionText(int intType_)
        {
            Type type = (Type)intType_;
            string desText = string.Empty;
            switch (type)
            {
                case Type.CreateDeck:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            desText = "Let's create a Deck";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = "بیایید یک دسته کارت بسازیم";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Давайте соберем колоду.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "CreateDeck";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Vamos criar um Baralho";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "CreateDeck";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "CreateDeck";
                            break;
                    }
                    break;
                case Type.DragCardIntoDeck:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            // The platform check runs on every call. For EN, for example, the
                            // mobile text asks the player to drag cards and the PC text asks them
                            // to click. Only EN, RU, POR and FAR branch on IsMobile; the other
                            // languages return one text for both.
                            desText = RWUtils.IsMobile ? "Drag cards to fill your Deck." : "Click on the cards to add them to the Deck.";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = RWUtils.IsMobile ? "Перетащите карты в колоду." : "Нажмите или перетащите карты в колоду.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "DragCardIntoDeck";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = RWUtils.IsMobile ? "Arraste cartas para preencher o seu Deck." : "Clique e Arraste letras para preencher o seu Deck.";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "DragCardIntoDeck";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "DragCardIntoDeck";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = RWUtils.IsMobile ? "برای پر کردن عرشه خود، کارت ها را بکشید" : "بر روی کارت ها کلیک کنید تا آنها را به عرشه اضافه کنید.";
                            break;
                    }
                    break;
                case Type.FillDeck:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            // The <color=yellow> tags are Unity rich-text markup. The quoted
                            // button name is drawn in yellow only if the text component showing it
                            // has rich text enabled.
                            desText = "Use <color=yellow>`Fill Deck`</color> button to fill your Deck with cards automatically.";
                            break;
                        case UserProfile.LanguageType.FAR:
                            // This FAR text carries no colour tags, so the button name appears in
                            // the normal text colour.
                            desText = "برای پر کردن دسته کارت خود به طور اتوماتی از دکمه  `دسته کارت را پرکن` استفاده کنید";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Используйте кнопку <color=yellow>`Создать автоматически`</color> для автоматического добавления карт в колоду.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "FillDeck";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Use o botão <color=yellow>`Preencher Deck`</color> para preencher seu Deck automaticamente.";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "FillDeck";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "FillDeck";
                            break;
                    }
                    break;
                case Type.BackFromCreateDeck:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            // The quoted word is the caption of the button this step points at. If
                            // that button's label changes, the text for each language must change
                            // with it.
                            desText = "Press <color=yellow>`Done`</color> to get back to the Deck List.";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = "برای بازگشت به لیست دسته کارت `انجام شد` را کلیک کنید.";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Нажмите  <color=yellow>`Готово`</color> для возвращения к переченю колод.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "BackFromCreateDeck";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Pressione <color=yellow>`Feito`</color> para voltar à Lista de Decks.";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "BackFromCreateDeck";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "BackFromCreateDeck";
                            break;
                    }
                    break;
                case Type.BackToMainMenu:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN:
                            // Same pattern as BackFromCreateDeck: the quoted caption, highlighted
                            // through rich text in EN, RU and POR, names the button the player
                            // should press.
                            desText = "Press <color=yellow>`Back`</color> to get back to the Main Menu.";
                            break;
                        case UserProfile.LanguageType.FAR:
                            desText = "برای بازگشت به منوی اصلی `بازگشت` را کلیک کنید.";
                            break;
                        case UserProfile.LanguageType.RU:
                            desText = "Нажмите <color=yellow>`Назад`</color> для возврата в главное меню.";
                            break;
                        case UserProfile.LanguageType.HE:
                            desText = "BackToMainMenu";
                            break;
                        case UserProfile.LanguageType.POR:
                            desText = "Pressione <color=yellow>`Voltar`</color> para voltar ao Menu Principal.";
                            break;
                        case UserProfile.LanguageType.GER:
                            desText = "BackToMainMenu";
                            break;
                        case UserProfile.LanguageType.FR:
                            desText = "BackToMainMenu";
                            break;
                    }
                    break;
            }

            return desText;
        }
    }
}
