using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// One player's side of the game scene: links to that side's hand, deck, graveyard,
    /// battlefield, hero, middle grid and spells section, the side's board effects and power
    /// points display, and the per-turn counters and flags. UserBoardSM is its plain twin used by
    /// the AI simulation; the rules work on either through IUserBoard and UserBoardFunctions.
    /// </summary>
    public class UserBoard : UserSceneObject, IUserBoard
    {
        #region FieldsAndProps
        [SerializeField] private UserHand _hand;
        [SerializeField] private UserGraveyard _graveyard;
        [SerializeField] private UserDeck _deck;
        [SerializeField] private UserBattleField _battleField;
        [SerializeField] private UserActiveHero _activeHero;
        [SerializeField] private UserMiddleGrid _middleGrid;
        [SerializeField] private UserActiveSpellsSection _activeSpellsSection;

        [SerializeField] private UserPowerPointsDisplay _powerPointsDisplay;
        [SerializeField] private UserTurnFireEffect _turnFireEffect;
        [SerializeField] private UserPassEffect _passEffect;
        [SerializeField] private UserWinOneEffect _winOneEffect;
        [SerializeField] private UserWinTwoEffect _winTwoEffect;

        /// <summary>
        /// One board per owner; a later Awake for the same owner replaces the earlier one.
        /// </summary>
        private static Dictionary<UserObject.Owner, UserBoard> _dictionary = new Dictionary<UserObject.Owner, UserBoard>();

        public int ForcedTurnsCounter { get; set; }
        public int CachedUnPassableTurnsCounter { get; set; }
        public int UnPassableTurnsCounter { get; set; }
        public int PowerPointsByAbilities { get; set; }
        public int PowerPointsByCards { get; set; }
        public bool BForcePlaySpellCard { get; set; }
        public bool BCantPlaySpells { get; set; }
        public bool BPlayerPressedPass { get; set; }
        public int PlayerMissedTurnsCount { get; set; }
        public int CurrentTurnTimeLeft { get; set; }

        /// <summary>
        /// -1 until the first RefreshTurnTime sets it from the missed turns.
        /// </summary>
        public int TurnTime { get; set; } = -1;
        public int Wins { get; set; }

        public IUserHand MyHand { get => _hand; set => _hand = (UserHand)value; }
        public IUserGraveyard MyGraveyard { get => _graveyard; set => _graveyard = (UserGraveyard)value; }
        public IUserDeck MyDeck { get => _deck; set => _deck = (UserDeck)value; }
        public IUserBattleField MyBattleField { get => _battleField; set => _battleField = (UserBattleField)value; }
        public IUserActiveHero MyActiveHero { get => _activeHero; set => _activeHero = (UserActiveHero)value; }
        public IUserMiddleGrid MyMiddleGrid { get => _middleGrid; set => _middleGrid = (UserMiddleGrid)value; }
        public IUserActiveSpellsSection MyActiveSpellsSection { get => _activeSpellsSection; set => _activeSpellsSection = (UserActiveSpellsSection)value; }

        public UserHand Hand => _hand;
        public UserGraveyard Graveyard => _graveyard;
        public UserDeck Deck => _deck;
        public UserBattleField BattleField => _battleField;
        public UserActiveHero ActiveHero => _activeHero;
        public UserMiddleGrid MiddleGrid => _middleGrid;
        public UserActiveSpellsSection ActiveSpellsSection => _activeSpellsSection;

        public UserPowerPointsDisplay PowerPointsDisplay => _powerPointsDisplay;
        public UserTurnFireEffect TurnFireEffect => _turnFireEffect;
        public UserPassEffect PassEffect => _passEffect;
        public UserWinOneEffect WinOneEffect => _winOneEffect;
        public UserWinTwoEffect WinTwoEffect => _winTwoEffect;
        #endregion

        #region Methods
        protected override void Awake()
        {
            base.Awake();
            _dictionary[Player] = this;
            FindMissingParts();
        }

        /// <summary>
        /// A part the scene did not link is looked up among this board's children.
        /// </summary>
        private void FindMissingParts()
        {
            if (_hand == null) { _hand = GetComponentInChildren<UserHand>(true); }
            if (_graveyard == null) { _graveyard = GetComponentInChildren<UserGraveyard>(true); }
            if (_deck == null) { _deck = GetComponentInChildren<UserDeck>(true); }
            if (_battleField == null) { _battleField = GetComponentInChildren<UserBattleField>(true); }
            if (_activeHero == null) { _activeHero = GetComponentInChildren<UserActiveHero>(true); }
            if (_middleGrid == null) { _middleGrid = GetComponentInChildren<UserMiddleGrid>(true); }
            if (_activeSpellsSection == null) { _activeSpellsSection = GetComponentInChildren<UserActiveSpellsSection>(true); }
            if (_powerPointsDisplay == null) { _powerPointsDisplay = GetComponentInChildren<UserPowerPointsDisplay>(true); }
            if (_turnFireEffect == null) { _turnFireEffect = GetComponentInChildren<UserTurnFireEffect>(true); }
            if (_passEffect == null) { _passEffect = GetComponentInChildren<UserPassEffect>(true); }
            if (_winOneEffect == null) { _winOneEffect = GetComponentInChildren<UserWinOneEffect>(true); }
            if (_winTwoEffect == null) { _winTwoEffect = GetComponentInChildren<UserWinTwoEffect>(true); }
        }

        private void OnDestroy()
        {
            if (_dictionary.ContainsKey(Player) && _dictionary[Player] == this)
            {
                _dictionary.Remove(Player);
            }
        }

        /// <summary>
        /// Logs and returns null when the scene has no board of this owner.
        /// </summary>
        public static UserBoard Get(UserObject.Owner player_)
        {
            if (!_dictionary.ContainsKey(player_) || _dictionary[player_] == null)
            {
                // A board whose owner was set after it woke is found among the boards of the scene.
                foreach (UserBoard iBoard in FindObjectsOfType<UserBoard>())
                {
                    if (iBoard.Player == player_)
                    {
                        _dictionary[player_] = iBoard;
                        return iBoard;
                    }
                }
                RWDebug.LogError("UserBoard.Get: " + player_ + " doesn't exist in the dictionary");
                return null;
            }
            return _dictionary[player_];
        }

        public void ResetPowerPointsDisplay()
        {
            RWUtils.Do(_powerPointsDisplay, "1", x =>
            {
                x.Reset();
                x.RefreshBoardDisplayPowerPoints(false);
            });
        }

        /// <summary>
        /// The side that leads shows its total in green, the side behind in red, and a tie in
        /// white.
        /// </summary>
        public Color GetColorForPowerPoints()
        {
            int mine_ = this.GetTotalPowerPoints();
            int opponents_ = OwnerTools.GetBoard(OwnerTools.GetOpponent(Player)).GetTotalPowerPoints();

            if (mine_ > opponents_)
            {
                return Color.green;
            }
            if (mine_ < opponents_)
            {
                return Color.red;
            }
            return Color.white;
        }
        #endregion
    }
}
