/*
 * Shows a hero emote for one side of the board as a text bubble, with an optional voice clip.
 * PlayEmote first checks for a missing emote view, an emote already on screen and a missing active
 * hero card. It then looks up the clip by hero card id, emote type and sound index, plays it, and
 * passes the localized text from GetText and a duration to the HeroEmote view. When the view
 * reports completion, the caller's callback runs and, for the local side, the emote options button
 * is shown again. GetText is static and reads only the emote type and the current profile
 * language, so it can be called without an instance.
 */
namespace ZalteNia
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using ZalteNia.UserControllers.UserAvatars;

    /// <summary>
    /// Derives from SideMonoBehaviour; the _side field read in the completion callback is not
    /// declared in this class, so it comes from that base type.
    /// </summary>
    public class HeroPlayEmotesPanel : SideMonoBehaviour<HeroPlayEmotesPanel>
    {
        #region Editor vars
        
        // handles the emote animations
        [SerializeField]
        private HeroEmote _emote;

        #endregion

        /// <summary>
        /// Plays the animation of text popping over hero
        /// </summary>        
        public void PlayEmote(HeroEmoteType type_, Action onFinish_ = null, int soundIndex_ = 0)
        {
            // Every early exit still runs onFinish_, so a caller waiting on completion always gets
            // called back.
            if(RWUtils.IsNull(_emote))
            {
                RWUtils.Run(onFinish_);
                // Returning here also skips bringing back the options button, which only the
                // completion callback below does.
                return;
            }
            
            // A second emote while one is showing is dropped, not queued.
            if(_emote.IsPlaying)
            {
                // Can't play because an emote is already playing                
                RWUtils.Run(onFinish_);
                // Because a dropped call returns at once, its onFinish_ can run before the emote
                // already on screen has finished.
                return;
            }

            // The sound lookup is keyed by the active hero's card id, so a missing hero card ends
            // the emote before any text is shown.
            IGameCard heroCard = OwnerTools.GetActiveHero(this.GetOwner()).HeroCard;
            // The hero is found through this panel's owner, so the clip belongs to the hero on
            // this panel's side.
            if(RWUtils.IsNull(heroCard))
            {
                RWUtils.Run(onFinish_);
                return;
            }

            // soundIndex_ is passed through unchanged and defaults to 0; how it picks among stored
            // clips is decided by SoundsStorageManager.
            AudioClip emoteSound = SoundsStorageManager.GetHeroEmoteSound(heroCard.ID, type_, soundIndex_);
            // A missing sound is logged but the text still plays.
            if(RWUtils.IsValid(emoteSound, "type " + type_))
            {
                // Playback is started here and not tracked afterwards; the bubble's length below
                // comes from the clip's length, not from playback.
                SoundsManager.Play(emoteSound);
            }

            // An emote type or language with no text case yields an empty string, and Play still
            // runs with it.
            var text = GetText(type_);
            // The bubble holds for the clip's length, or 1 without a clip. For example, a 2.5 clip
            // starts shrinking at 2.5.
            var duration = emoteSound == null ? 1 : emoteSound.length;

            // The lambda captures onFinish_ and is handed to the view, which decides when it runs.
            _emote.Play(text, duration, () =>
            {
                // A plain null check is used here, while the early exits pass the possibly null
                // callback to RWUtils.Run.
                if (onFinish_ != null)
                {
                    onFinish_();
                }

                // onFinish_ runs first. Only the Player1 side then brings the emote options button
                // back; the other side's emotes leave it alone.
                if(_side == Side.Mine)
                {
                    ShowHeroEmotesOptionsButton.Show();
                }
            });
        }

        /// <summary>
        /// Text depends on the current language. GER and FR return English wording, and LOL is the
        /// same everywhere.
        /// </summary>
        public static string GetText(HeroEmoteType type_)
        {
            // This is a two-level lookup: the outer switch picks the emote type and the inner
            // switch picks the language. A matched language returns at once. An unmatched one
            // reaches break and falls through to the empty-string return at the end. For example,
            // Oops with EN returns "Oops" from its EN case, while a language value not listed in
            // the inner switch returns string.Empty.
            switch (type_)
            {
                case HeroEmoteType.Greetings:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Greetings";
                        case UserProfile.LanguageType.RU: return "Приветствую";
                        case UserProfile.LanguageType.HE: return "שלום לך";
                        case UserProfile.LanguageType.POR: return "Saudações";
                        case UserProfile.LanguageType.GER: return "Greetings";
                        case UserProfile.LanguageType.FR: return "Greetings";
                    }
                    break;
                case HeroEmoteType.NiceMove:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Nice Move!";
                        case UserProfile.LanguageType.RU: return "Хороший ход";
                        case UserProfile.LanguageType.HE: return "מהלך יפה";
                        case UserProfile.LanguageType.POR: return "Boa Jogada";
                        case UserProfile.LanguageType.GER: return "Nice Move";
                        case UserProfile.LanguageType.FR: return "Nice Move";
                    }
                    break;
                case HeroEmoteType.Oops:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Oops"; 
                        case UserProfile.LanguageType.RU: return "Упс";
                        case UserProfile.LanguageType.HE: return "אופס";
                        case UserProfile.LanguageType.POR: return "Opa";
                        case UserProfile.LanguageType.GER: return "Oops";
                        case UserProfile.LanguageType.FR: return "Oops";
                    }
                    break;
                // Every listed language returns the same text here, yet a language missing from
                // the list still gets an empty string rather than LOL.
                case HeroEmoteType.LOL:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "LOL";
                        case UserProfile.LanguageType.RU: return "LOL";
                        case UserProfile.LanguageType.HE: return "LOL";
                        case UserProfile.LanguageType.POR: return "LOL";
                        case UserProfile.LanguageType.GER: return "LOL";
                        case UserProfile.LanguageType.FR: return "LOL";
                    }
                    break;
                case HeroEmoteType.GoodBye:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Good Bye";
                        case UserProfile.LanguageType.RU: return "До свидания";
                        case UserProfile.LanguageType.HE: return "להתראות";
                        case UserProfile.LanguageType.POR: return "Tchau";
                        case UserProfile.LanguageType.GER: return "Good Bye";
                        case UserProfile.LanguageType.FR: return "Good Bye";
                    }
                    break;
                case HeroEmoteType.Thanks:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Thank you";
                        case UserProfile.LanguageType.RU: return "Спасибо";
                        case UserProfile.LanguageType.HE: return "תודה";
                        case UserProfile.LanguageType.POR: return "Obrigado";
                        // GER and FR use the shorter "Thanks" here, not the EN wording "Thank
                        // you", so the fallbacks are not always copies of the EN case.
                        case UserProfile.LanguageType.GER: return "Thanks";
                        case UserProfile.LanguageType.FR: return "Thanks";
                    }
                    break;
                case HeroEmoteType.YoureGood:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "You're Good!";
                        case UserProfile.LanguageType.RU: return "Так держать!";
                        case UserProfile.LanguageType.HE: return "אתה ממש טוב";
                        case UserProfile.LanguageType.POR: return "Voce é bom";
                        case UserProfile.LanguageType.GER: return "You're Good";
                        case UserProfile.LanguageType.FR: return "You're Good";
                    }
                    break;
                case HeroEmoteType.GoodGame:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Good Game!";
                        case UserProfile.LanguageType.RU: return "Отличная игра";
                        case UserProfile.LanguageType.HE: return "משחק טוב";
                        case UserProfile.LanguageType.POR: return "Bom jogo";
                        case UserProfile.LanguageType.GER: return "Good Game";
                        case UserProfile.LanguageType.FR: return "Good Game";
                    }
                    break;
                case HeroEmoteType.ImSorry:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "I'm Sorry";
                        case UserProfile.LanguageType.RU: return "Приносим извинения";
                        case UserProfile.LanguageType.HE: return "סליחה";
                        case UserProfile.LanguageType.POR: return "Eu sinto Muito";
                        case UserProfile.LanguageType.GER: return "I'm Sorry";
                        case UserProfile.LanguageType.FR: return "I'm Sorry";
                    }
                    break;
                // Announcing shows a plain greeting text of its own, separate from the Greetings
                // case above.
                case HeroEmoteType.Announcing:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "Hello";
                        case UserProfile.LanguageType.RU: return "Здравствуйте";
                        case UserProfile.LanguageType.HE: return "שלום רב";
                        case UserProfile.LanguageType.POR: return "Olá";
                        case UserProfile.LanguageType.GER: return "Hello";
                        case UserProfile.LanguageType.FR: return "Hello";
                    }
                    break;
                // The Forfeit texts end with a full stop, unlike the other emote texts.
                case HeroEmoteType.Forfeit:
                    switch (UserProfile.CurrentLanguage)
                    {
                        case UserProfile.LanguageType.EN: return "I give up.";
                        case UserProfile.LanguageType.RU: return "Я сдаюсь.";
                        case UserProfile.LanguageType.HE: return "הובסתי.";
                        case UserProfile.LanguageType.POR: return "Desisto.";
                        case UserProfile.LanguageType.GER: return "I give up.";
                        case UserProfile.LanguageType.FR: return "I give up.";
                    }
                    break;
            }

            // Reached for a type or language with no case, which shows an empty bubble.
            return string.Empty;
        }
    }
}
