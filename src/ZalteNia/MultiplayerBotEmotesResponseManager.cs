using System.Collections;
using ZalteNia.UserControllers.UserAvatars;

namespace ZalteNia
{
    /// <summary>
    /// The emotes of the bots that pass for players: the ranked bot answers the player's emotes,
    /// and the streaming bot (hero 2263, with five lines per emote) comments on its own plays, on
    /// the opponent's gains and on passing. Choices come from the bot's own generator, seeded like
    /// the match, so they never move the match's shared random numbers.
    /// </summary>
    public static class MultiplayerBotEmotesResponseManager
    {
        #region Properties

        const int BOT_HERO_ID = 2263;
        const int BOT_LINES_PER_EMOTE = 5;
        const int BIG_GAIN = 5;
        const float RESPONSE_DELAY = 1.5f;
        const float EMOTE_TIMEOUT = 10f;

        static System.Random _random = new System.Random(5);

        #endregion


        #region Methods

        public static void InitiateRandomNumbersGenerator(int seed_)
        {
            _random = new System.Random(seed_);
        }

        /// <summary>
        /// Which line of an emote to play: a random one of the bot hero's five, else the first.
        /// </summary>
        public static int GetRandomIndexForSound(bool bBotHero_)
        {
            return bBotHero_ ? _random.Next(0, BOT_LINES_PER_EMOTE) : 0;
        }

        /// <summary>
        /// The ranked bot answers an emote of the player after a short pause: a greeting with a
        /// greeting, praise with thanks, a mistake with a laugh, and so on.
        /// </summary>
        public static void ResponseTo(HeroEmoteType type_)
        {
            HeroEmoteType response_;
            switch (type_)
            {
                case HeroEmoteType.Greetings: response_ = HeroEmoteType.Greetings; break;
                case HeroEmoteType.NiceMove: response_ = HeroEmoteType.Thanks; break;
                case HeroEmoteType.YoureGood: response_ = HeroEmoteType.Thanks; break;
                case HeroEmoteType.Oops: response_ = HeroEmoteType.LOL; break;
                case HeroEmoteType.LOL: response_ = HeroEmoteType.Oops; break;
                case HeroEmoteType.ImSorry: response_ = HeroEmoteType.LOL; break;
                case HeroEmoteType.Thanks: response_ = HeroEmoteType.YoureGood; break;
                case HeroEmoteType.GoodGame: response_ = HeroEmoteType.GoodGame; break;
                case HeroEmoteType.GoodBye: response_ = HeroEmoteType.GoodBye; break;
                case HeroEmoteType.HurryUp: response_ = HeroEmoteType.ImSorry; break;
                default: return;
            }

            if (GameManager.MB == null)
            {
                return;
            }
            RWUtils.SetTimer(GameManager.MB, () =>
            {
                if (!GameManager.BMuteOpponentEmotes)
                {
                    PlayEmote(RWUtils.Opponent, response_, null);
                }
            }, RESPONSE_DELAY);
        }

        /// <summary>
        /// The streaming bot's remark after the opponent's turn.
        /// </summary>
        public static IEnumerator PlayForOpponentGain()
        {
            return PlayAndWait(RWUtils.Me, _random.Next(0, 2) == 0 ? HeroEmoteType.Oops : HeroEmoteType.YoureGood);
        }

        public static IEnumerator PlayPass()
        {
            return PlayAndWait(RWUtils.Me, HeroEmoteType.GoodBye);
        }

        /// <summary>
        /// The streaming bot praises its own play when it gained much power, and laughs at a small
        /// gain now and then.
        /// </summary>
        public static IEnumerator PlayForMyGain(int gain_)
        {
            if (gain_ >= BIG_GAIN)
            {
                return PlayAndWait(RWUtils.Me, HeroEmoteType.NiceMove);
            }
            return _random.Next(0, 3) == 0 ? PlayAndWait(RWUtils.Me, HeroEmoteType.LOL) : Nothing();
        }

        public static IEnumerator PlayMythical()
        {
            return PlayAndWait(RWUtils.Me, HeroEmoteType.Announcing);
        }

        static IEnumerator PlayAndWait(UserObject.Owner player_, HeroEmoteType type_)
        {
            bool bFinished_ = false;
            if (!PlayEmote(player_, type_, () => bFinished_ = true))
            {
                yield break;
            }
            yield return RWUtils.WaitWhile(EMOTE_TIMEOUT, "MBERM", () => !bFinished_);
        }

        static IEnumerator Nothing()
        {
            yield break;
        }

        static bool PlayEmote(UserObject.Owner player_, HeroEmoteType type_, System.Action onFinish_)
        {
            HeroPlayEmotesPanel panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(player_);
            if (panel_ == null)
            {
                return false;
            }
            bool bBotHero_ = OwnerTools.GetHeroID(player_) == BOT_HERO_ID;
            panel_.PlayEmote(type_, onFinish_, GetRandomIndexForSound(bBotHero_));
            return true;
        }

        #endregion
    }
}
