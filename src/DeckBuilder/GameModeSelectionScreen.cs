/*
 * Defines five innkeeper pop-up messages for the deck builder, each a subclass of InnKeeperMessage
 * whose GetText returns its text in the language held by UserProfile.CurrentLanguage. Every class
 * follows one pattern. Awake runs the base setup and then stores the component in a private static
 * field, so a static Show can reach it from anywhere without a scene reference. Show checks that
 * field, then hands off to the inherited ShowInternal. Show therefore works only after the
 * component's Awake has run; an earlier call exits without showing anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Message whose text congratulates the player on the choice and tells them to pick cards for
    /// the deck.
    /// </summary>
    public class ChoseARaceMessage : InnKeeperMessage 
    {
        /// <summary>
        /// Set only in Awake. If more than one ChoseARaceMessage wakes, the last one overwrites it
        /// and becomes the one Show uses.
        /// </summary>
        private static ChoseARaceMessage instance;
        protected override void Awake ()
        {
            // Overriding Awake replaces the base version, so this call keeps InnKeeperMessage's
            // own setup running before the static reference is published.
            base.Awake ();
            instance = this;
        }
        
        public static void Show ()
        {
            // Reached when Show is called before any instance has woken, for example while the
            // object is inactive or not yet loaded. The error is logged and nothing is shown.
            if (instance == null) {
                Debug.LogError ("DeckBuilder.ChoseARaceMessage.Show: instance is null!");
                return;
            }

            // Passes null as the second argument, so no callback is supplied.
            // FirstTimeWelcomMessage.Show is the only one that forwards a caller's Action here.
            instance.ShowInternal (true, null);
        }
        
        protected override string GetText ()
        {
    
            // One return per LanguageType. Some strings carry Unity rich-text tags such as
            // <color=green>, which colour the word only where the displaying text component has
            // rich text enabled.
            switch (UserProfile.CurrentLanguage) {

            case UserProfile.LanguageType.EN:
                return "Good Choice! Now you can choose cards to assemble your <color=green>Deck.</color>";
            
            case UserProfile.LanguageType.RU:
                return "Прекрасный выбор! Теперь выберите карты для вашей колоды.";
            
            case UserProfile.LanguageType.HE:
                return "Good Choice! Now you can choose cards to assemble your <color=green>Deck.</color>";
            
            case UserProfile.LanguageType.POR:
                return "Boa escolha! Agora você pode escolher cartas para montar seu Deck.";

            case UserProfile.LanguageType.GER:
                return "Good Choice! Now you can choose cards to assemble your <color=green>Deck.</color>";

            case UserProfile.LanguageType.FR:
                return "Good Choice! Now you can choose cards to assemble your <color=green>Deck.</color>";
            }
    
            // Any language value outside the six cases falls through to an empty string rather
            // than a default language.
            return String.Empty;
        }
    }

    /// <summary>
    /// Message reminding the player to add spells to the deck. It uses the same static-instance and
    /// Show pattern as ChoseARaceMessage.
    /// </summary>
    public class DeckIsMissingSpellsMessage : InnKeeperMessage 
    {
        private static DeckIsMissingSpellsMessage instance;
        protected override void Awake ()
        {
            base.Awake ();
            instance = this;
        }
        
        public static void Show ()
        {
            if (instance == null) {
                // The logged text omits the dot between the namespace and the class name. It is
                // only a log string and identifies nothing by itself.
                Debug.LogError ("DeckBuilderDeckIsMissingSpellsMessage.Show: instance is null!");
                return;
            }

            instance.ShowInternal (true, null);
        }
        
        protected override string GetText ()
        {
    
            switch (UserProfile.CurrentLanguage) {

            case UserProfile.LanguageType.EN:
                return "Don't forget to add Spells into your Deck.";
            
            case UserProfile.LanguageType.RU:
                return "Не забудьте добавить в вашу колоду заклинания.";
            
            case UserProfile.LanguageType.HE:
                return ".אל תשכח להוסיף קסמים לחפיסה שלך";
            
            case UserProfile.LanguageType.POR:
                return "Não esqueça de adicionar Magias ao seu Deck.";

            case UserProfile.LanguageType.GER:
                return "Don't forget to add Spells into your Deck.";

            case UserProfile.LanguageType.FR:
                return "Don't forget to add Spells into your Deck.";
            }
    
            return String.Empty;
        }
    }

    /// <summary>
    /// Message telling the player to finish building the deck. Every language case returns the same
    /// English text.
    /// </summary>
    public class DeckIsNotFullMessage : InnKeeperMessage 
    {
        private static DeckIsNotFullMessage instance;
        protected override void Awake ()
        {
            base.Awake ();
            instance = this;
        }
        
        public static void Show ()
        {
            if (instance == null) {
                Debug.LogError ("DeckBuilderDeckIsNotFullMessage.Show: instance is null!");
                return;
            }

            instance.ShowInternal (true, null);
        }
        
        protected override string GetText ()
        {
    
            switch (UserProfile.CurrentLanguage) {

            case UserProfile.LanguageType.EN:
                // The \n breaks the text into two lines, and the spaces inside the color tag stay
                // part of the rendered text.
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";
            
            case UserProfile.LanguageType.RU:
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";
            
            case UserProfile.LanguageType.HE:
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";
            
            case UserProfile.LanguageType.POR:
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";

            case UserProfile.LanguageType.GER:
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";

            case UserProfile.LanguageType.FR:
                return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";
            }
    
            return String.Empty;
        }
    }

    /// <summary>
    /// Message explaining fusion: drag cards into the Fusion List and press Transmute.
    /// </summary>
    public class FirstTimeFusionWelcomMessage : InnKeeperMessage 
    {
        private static FirstTimeFusionWelcomMessage instance;
        protected override void Awake ()
        {
            base.Awake ();
            instance = this;
        }
        
        public static void Show ()
        {
            // Unlike the other Show methods, the null check goes through RWUtils.IsNull with a tag
            // argument instead of an inline check and Debug.LogError. Show returns without showing
            // whenever it reports true.
            if (RWUtils.IsNull(instance, "18")) {
                return;
            }

            instance.ShowInternal (true, null);
        }
        
        protected override string GetText ()
        {
    
            switch (UserProfile.CurrentLanguage) {

            case UserProfile.LanguageType.EN:
                // The doubled backticks around the button name are part of the displayed string,
                // not formatting.
                return "Fusion is a way to transform cards intro brand new ones! Just drag some cards into the Fusion List and click ``Transmute``.";
            
            case UserProfile.LanguageType.RU:
                return "Синтез позволяет создавать совершенно новые карты! Перетащите несколько карт в Список для синтеза и нажмите кнопку ``Трансмутация``.";
            
            case UserProfile.LanguageType.HE:
                return "Fusion is a way to transform cards intro brand new ones! Just drag some cards into the Fusion List and click ``Transmute``.";
            
            case UserProfile.LanguageType.POR:
                return "A Fusão é uma maneira de transformar cartas em outras novinhas em folha! Basta arrastar algumas cartas para a Lista de Fusão e clicar em ``Transmutar``.";

            case UserProfile.LanguageType.GER:
                return "Fusion is a way to transform cards intro brand new ones! Just drag some cards into the Fusion List and click ``Transmute``.";

            case UserProfile.LanguageType.FR:
                return "Fusion is a way to transform cards intro brand new ones! Just drag some cards into the Fusion List and click ``Transmute``.";
            }
    
            return String.Empty;
        }
    }

    /// <summary>
    /// Welcome message for the deck builder. It is the only class here whose Show accepts a
    /// caller-supplied Action.
    /// </summary>
    public class FirstTimeWelcomMessage : InnKeeperMessage 
    {
        private static FirstTimeWelcomMessage instance;
        protected override void Awake ()
        {
            base.Awake ();
            instance = this;
        }
        
        /// <summary>
        /// onHideFinish_ is forwarded unchanged as ShowInternal's second argument. The other
        /// classes pass null in that position.
        /// </summary>
        public static void Show (Action onHideFinish_)
        {
            if (instance == null) {
                Debug.LogError ("DeckBuilderFirstTimeWelcomMessage.Show: instance is null!");
                // The early return on a missing instance also means onHideFinish_ is never handed
                // to ShowInternal, so a caller chaining on it gets no call from this path.
                return;
            }

            instance.ShowInternal (true, onHideFinish_);
        }
        
        protected override string GetText ()
        {
    
            switch (UserProfile.CurrentLanguage) {

            case UserProfile.LanguageType.EN:
                return "Here you can make your very own <color=green>Deck!</color> Go ahead, try it.";
            
            case UserProfile.LanguageType.RU:
                return "Здесь вы можете собрать вашу колоду. Смелее!";
            
            case UserProfile.LanguageType.HE:
                return "Here you can make your very own <color=green>Deck!</color> Go ahead, try it.";
            
            case UserProfile.LanguageType.POR:
                return "Aqui você pode criar seu próprio Deck! Vá em frente, experimente.";

            case UserProfile.LanguageType.GER:
                return "Here you can make your very own <color=green>Deck!</color> Go ahead, try it.";

            case UserProfile.LanguageType.FR:
                return "Here you can make your very own <color=green>Deck!</color> Go ahead, try it.";
            }
    
            // Same fallback as the other messages: an unlisted language yields an empty string.
            return String.Empty;
        }
    }
}
