/*
 * Shows the local player's side of the friendly challenge lobby and shares the chosen deck with
 * the opponent. Initiate fills rank, league icon, avatar, basic info and name from the current
 * player and deck. It then sends a Deck payload with the hero id and that race's level and xp,
 * which the opponent's panel uses to rebuild the deck.
 */
using UnityEngine;

namespace FriendlyChallenge
{
    public class FCPlayerChosenDeckPanel : FCChosenDeckPanelBase<FCPlayerChosenDeckPanel>
    {
        protected override void Awake()
        {
            base.Awake();

            // Wins text is set once on wake from the static count that FCManager keeps.
            RWUtils.RWSetText(_wins, FCManager.MyWins, "1");
        }

        public static void Initiate(Deck deck_)
        {
            if (RWUtils.IsNull(_instance, "1"))
                return;
            
            _instance.InitiateInternal(deck_);
        }
        void InitiateInternal(Deck deck_)
        {
            // A null deck leaves the panel unchanged and sends nothing.
            if (RWUtils.IsNull(deck_, "1"))
                return;

            _deck = deck_;

            RWUtils.RWSetText(_rank, RWPlayer.Me.GetRatingDisplayString(), "39");

            Sprite leagueIcon = TexturesStorageManager.GetLeagueIcon(RWPlayer.Me.GetLeagueName());
            RWUtils.RWSetSprite(_leagueIcon, leagueIcon, "42");

            InitiateAvatar(deck_);
            InitiateBasicInfo();

            RWUtils.RWSetTextMultilanguage(textMesh_name, RWPlayer.Me.DisplayName, "48");

            UpdateOpponent();
        }

        void UpdateOpponent()
        {
            FCOpponentData.Deck data = new FCOpponentData.Deck();

            // Xp fields are copied from the player's info for the deck's race; any not copied stay
            // 0, and the hero id is sent either way.
            RWUtils.Do(RWUtils.Get(RWPlayer.Me.PlayerRaces, _deck.Race), x =>
            {
                data.level = x.level;
                data.xp = x.Xp;
                data.xpToNextLevel = x.xpToNextLevel;
                data.xpToLastLevel = x.xpToLastLevel;
            });

            data.heroId = _deck.HeroID;

            FCManager.SendDataToOpponent(type_: FCOpponentData.Type.Deck,
                data_: RWUtils.GetGSData(data),
                onFinish_: null);
        }
    }
}
