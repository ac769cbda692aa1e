using System.Collections;
using UnityEngine;
using ZalteNia.UserControllers.UserAvatars;

namespace ZalteNia
{
    /// <summary>
    /// The emotes of the bots that pass for human players. The ranked bot (the opponent) answers
    /// the player's emotes; the streaming bot (this client playing by itself) comments its own big
    /// plays, its mythical cards, its passes and the opponent's big plays. Choices come from a
    /// generator seeded with the match seed, so both clients pick the same sound variants, and a
    /// bot never emotes more often than once every few seconds.
    /// </summary>
    public static class MultiplayerBotEmotesResponseManager
    {
        #region Constants

        /// <summary>
        /// The streaming bot's hero has five lines per emote.
        /// </summary>
        private const int KING_IN_SHADOWS_HERO_ID = (int)MasterAbilityData.ID.TwitchBot_VyramarTheKingInShadows;
        private const int KING_IN_SHADOWS_SOUNDS_AMOUNT = 5;

        private const float MIN_SECONDS_BETWEEN_EMOTES = 8f;
        private const float MAX_SECONDS_TO_WAIT_FOR_EMOTE = 5f;

        /// <summary>
        /// A gain of the opponent from this much power is commented.
        /// </summary>
        private const int BIG_GAIN = 5;

        #endregion

        #region Variables

        private static System.Random _random = new System.Random(5);
        private static float _lastEmoteTime = -MIN_SECONDS_BETWEEN_EMOTES;
        private static int _lastOpponentPower;

        #endregion

        #region External calls

        public static void InitiateRandomNumbersGenerator(int seed_)
        {
            _random = new System.Random(seed_);
            _lastEmoteTime = -MIN_SECONDS_BETWEEN_EMOTES;
            _lastOpponentPower = 0;
        }

        /// <summary>
        /// A sound variant: one of the streaming bot hero's five lines when bKingInShadows_, else
        /// the first line.
        /// </summary>
        public static int GetRandomIndexForSound(bool bKingInShadows_)
        {
            return bKingInShadows_ ? _random.Next(KING_IN_SHADOWS_SOUNDS_AMOUNT) : 0;
        }

        /// <summary>
        /// The ranked bot answers the player's emote after a human-like pause.
        /// </summary>
        public static void ResponseTo(HeroEmoteType type_)
        {
            HeroEmoteType answer_;
            if (!GetAnswerTo(type_, out answer_))
            {
                return;
            }
            UserObject.Owner bot_ = RWUtils.Opponent;
            float delay_ = 1f + (float)_random.NextDouble() * 1.5f;
            RWUtils.SetTimer(delay_, () =>
            {
                HeroPlayEmotesPanel panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(bot_);
                if (panel_ == null)
                {
                    return;
                }
                int index_ = GetRandomIndexForSound(OwnerTools.GetHeroID(bot_) == KING_IN_SHADOWS_HERO_ID);
                panel_.PlayEmote(answer_, null, index_);
            });
        }

        /// <summary>
        /// The answer to each emote; false when the bot lets it pass.
        /// </summary>
        public static bool GetAnswerTo(HeroEmoteType type_, out HeroEmoteType answer_)
        {
            switch (type_)
            {
                case HeroEmoteType.Greetings: answer_ = HeroEmoteType.Greetings; return true;
                case HeroEmoteType.NiceMove: answer_ = HeroEmoteType.Thanks; return true;
                case HeroEmoteType.Oops: answer_ = HeroEmoteType.LOL; return true;
                case HeroEmoteType.LOL: answer_ = HeroEmoteType.LOL; return true;
                case HeroEmoteType.Thanks: answer_ = HeroEmoteType.YoureGood; return true;
                case HeroEmoteType.YoureGood: answer_ = HeroEmoteType.Thanks; return true;
                case HeroEmoteType.GoodGame: answer_ = HeroEmoteType.GoodGame; return true;
                case HeroEmoteType.ImSorry: answer_ = HeroEmoteType.ImSorry; return true;
                case HeroEmoteType.GoodBye: answer_ = HeroEmoteType.GoodBye; return true;
                default: answer_ = type_; return false;
            }
        }

        /// <summary>
        /// After a turn: an opponent's gain of BIG_GAIN or more since the last turn is commented
        /// (nice move, or a laugh).
        /// </summary>
        public static IEnumerator PlayForOpponentGain()
        {
            int power_ = OwnerTools.GetPowerPoints(RWUtils.Opponent);
            int gain_ = power_ - _lastOpponentPower;
            _lastOpponentPower = power_;
            if (gain_ < BIG_GAIN)
            {
                yield break;
            }
            yield return PlayMyEmote(_random.Next(2) == 0 ? HeroEmoteType.NiceMove : HeroEmoteType.LOL);
        }

        /// <summary>
        /// The bot passes: a laugh when it leads, an oops when it trails.
        /// </summary>
        public static IEnumerator PlayPass()
        {
            bool bLeading_ = OwnerTools.GetPowerPoints(RWUtils.Me) > OwnerTools.GetPowerPoints(RWUtils.Opponent);
            yield return PlayMyEmote(bLeading_ ? HeroEmoteType.LOL : HeroEmoteType.Oops);
        }

        /// <summary>
        /// The bot's own play gained gain_ power: the bigger the gain, the likelier it praises
        /// itself.
        /// </summary>
        public static IEnumerator PlayForMyGain(int gain_)
        {
            double chance_ = Mathf.Clamp01(gain_ / 10f) * 0.8;
            if (_random.NextDouble() >= chance_)
            {
                yield break;
            }
            yield return PlayMyEmote(HeroEmoteType.YoureGood);
        }

        public static IEnumerator PlayMythical()
        {
            yield return PlayMyEmote(HeroEmoteType.Greetings);
        }

        #endregion

        #region Internal

        /// <summary>
        /// Plays the emote over the bot's hero (and tells the opponent) and waits until it ends,
        /// at most MAX_SECONDS_TO_WAIT_FOR_EMOTE; skipped when the last emote is too recent.
        /// </summary>
        private static IEnumerator PlayMyEmote(HeroEmoteType type_)
        {
            if (Time.time - _lastEmoteTime < MIN_SECONDS_BETWEEN_EMOTES)
            {
                yield break;
            }
            _lastEmoteTime = Time.time;

            bool bFinished_ = false;
            RWNetworkManager.PlayMyHeroEmote(type_, () => bFinished_ = true);
            float waited_ = 0f;
            while (!bFinished_ && waited_ < MAX_SECONDS_TO_WAIT_FOR_EMOTE)
            {
                waited_ += Time.deltaTime;
                yield return null;
            }
        }

        #endregion
    }
}
