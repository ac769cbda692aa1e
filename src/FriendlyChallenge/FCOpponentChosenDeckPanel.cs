/*
 * Shows the opponent's side of the friendly challenge lobby from payloads the manager forwards.
 * InitiateData switches on the payload type. Base sets league icon and rating, and Deck rebuilds
 * the opponent's hero deck, avatar and race xp. Ready toggles the ready indicator, and HideDeck
 * records whether the opponent hid their deck and hides or shows its details.
 */
using UnityEngine;
using GameSparks.Core;

namespace FriendlyChallenge
{
    public class FCOpponentChosenDeckPanel : FCChosenDeckPanelBase<FCOpponentChosenDeckPanel>
    {
        [SerializeField] GameObject _xpBar;
        /// <summary>
        /// Set by HideDeck payloads; a later Deck payload reads it so the freshly built avatar and
        /// xp bar stay hidden.
        /// </summary>
        public bool BHideInfo { get; set; }

        public static FCOpponentChosenDeckPanel Instance { get { return _instance; } }

        protected override void Awake()
        {
            base.Awake();

            // Wins text is set once on wake from the static count that FCManager keeps.
            RWUtils.RWSetText(_wins, FCManager.OpponnetWins, "1");
        }

        public void InitiateData(FCOpponentData.Type type_, GSData data_)
        {
            switch (type_)
            {
                case FCOpponentData.Type.Base:
                    FCOpponentData.Base data = RWUtils.GetClass<FCOpponentData.Base>(data_, "data");

                    // After placement, the sent rating is shown and GetLeagueByRating chooses the
                    // league icon from it; before placement, the unranked icon and a question mark
                    // are shown instead.
                    if(data.bFinishedPlacemenetMatches)
                    {
                        League league = League.GetLeagueByRating(data.rating);
                        Sprite leagueIcon = TexturesStorageManager.GetLeagueIcon(league.name);
                        RWUtils.RWSetSprite(_leagueIcon, leagueIcon, "36");

                        RWUtils.RWSetText(_rank, data.rating, "37");
                    }
                    else
                    {
                        Sprite leagueIcon = TexturesStorageManager.GetLeagueIcon(League.Name.UnRanked);
                        RWUtils.RWSetSprite(_leagueIcon, leagueIcon, "42");

                        RWUtils.RWSetText(_rank, "?", "43");
                    }              
                    break;
                case FCOpponentData.Type.Deck:
                    FCOpponentData.Deck dataDeck = RWUtils.GetClass<FCOpponentData.Deck>(data_, "data");

                    // The deck is rebuilt from only the hero id: race comes from that hero's card
                    // params and the name from the challenging friend.
                    _deck = new Deck();
                    _deck.HeroID = (int)dataDeck.heroId;
                    _deck.Race = RWUtils.Get<Card.Params, Card.Race>(Card.Params.GetReferenceByID((int)dataDeck.heroId), "29", x => x.race);
                    _deck.Name = RWUtils.Get<Friend, string>(RWPlayer.Me.currentChallengingFriend, "34", x => x.DisplayName);

                    // Race xp values from the sender are stored in the base panel's _race field
                    // before InitiateBasicInfoImplement runs.
                    _race = new Person.RaceInfo
                    {
                        Xp = dataDeck.xp,
                        level = dataDeck.level,
                        xpToNextLevel = dataDeck.xpToNextLevel,
                        xpToLastLevel = dataDeck.xpToLastLevel
                    };

                    InitiateAvatar(_deck);
                    InitiateBasicInfoImplement();

                    // Only hiding is applied here; otherwise the avatar stays as InitiateAvatar
                    // left it.
                    if(BHideInfo)
                    {
                        ShowDeckInfo(false);
                    }

                    break;
                case FCOpponentData.Type.Ready:
                    FCOpponentData.Ready dataReady = RWUtils.GetClass<FCOpponentData.Ready>(data_, "data");
                    ShowReadyIndicator(dataReady.bReady);
                    break;
                case FCOpponentData.Type.HideDeck:
                    FCOpponentData.HideDeck dataHide = RWUtils.GetClass<FCOpponentData.HideDeck>(data_, "data");
                    BHideInfo = dataHide.bHide;
                    ShowDeckInfo(!BHideInfo);
                    break;
                // None and any other unhandled type are only logged.
                default:
                    Debug.LogError("Type is " + type_ + " and has no case!");
                    break;
            }
        }

        /// <summary>
        /// False turns off the xp bar and animated avatar and shows the plain avatar sprite; true
        /// does the reverse. It acts on the static instance rather than this.
        /// </summary>
        void ShowDeckInfo(bool bShow_)
        {
            RWUtils.Do(_instance, "1", x =>
            {
                RWUtils.SetActiveWithLog(x._xpBar, bShow_, "2");
                x.ShowAvatarSpriteRenderer(!bShow_);
                x.ShowAvatarWithEffects(bShow_);
            });

        }
    }
}
