/*
 * Fills the end-of-match table with both players' names, per-round points and win markers. It
 * reads both players' round point arrays from the game manager and works out which array belongs
 * to the local player. It then sets each text and marker, hiding rounds that the current round
 * number has not reached. The name markers come from the game instance's winner, while the round
 * markers come from comparing points.
 */
using UnityEngine;
using TMPro;


namespace ZalteNia {
    public class EndGameResultsTable : MonoBehaviour {
        
        // =====================================================================================================
        #region class variables

        #endregion

        // =====================================================================================================
        #region editor variables

        [SerializeField] private TextMeshPro _textMesh_playerName;
        [SerializeField] private TextMeshPro _textMesh_opponentName;


        [SerializeField] private TextMeshPro _textMesh_playerRound1Points;
        [SerializeField] private TextMeshPro _textMesh_playerRound2Points;
        [SerializeField] private TextMeshPro _textMesh_playerRound3Points;

        [SerializeField] private TextMeshPro _textMesh_opponentRound1Points;
        [SerializeField] private TextMeshPro _textMesh_opponentRound2Points;
        [SerializeField] private TextMeshPro _textMesh_opponentRound3Points;

        [SerializeField] private GameObject _playerNameWinSign;
        [SerializeField] private GameObject _opponentNameWinSign;

        [SerializeField] private GameObject _playerRound1WinSign;
        [SerializeField] private GameObject _playerRound2WinSign;
        [SerializeField] private GameObject _playerRound3WinSign;


        [SerializeField] private GameObject _opponentRound1WinSign;
        [SerializeField] private GameObject _opponentRound2WinSign;
        [SerializeField] private GameObject _opponentRound3WinSign;

        #endregion

        // =====================================================================================================
        #region delegates

        #endregion

        // =====================================================================================================
        #region unity functions

        #endregion

        // =====================================================================================================
        #region public functions

        public void Initiate() {
            RWUtils.Do(gameObject, x => { x.SetActive(true); });

            // Names go through the multilanguage setter, unlike the point texts, which are
            // assigned directly.
            RWUtils.RWSetTextMultilanguage(_textMesh_playerName, RWPlayer.Me.DisplayName);
            RWUtils.RWSetTextMultilanguage(_textMesh_opponentName, GameManager.Opponent.DisplayName);

            int[] _player1Points = RWUtils.GManager.Player1RoundsPoints;
            int[] _player2Points = RWUtils.GManager.Player2RoundsPoints;

            // Any local player other than Player1 gets Player2's array, so the player row shows
            // the local player's own points; the opponent then takes the other array, chosen by
            // reference comparison.
            int[] playerPoints_ = RWNetworkManager.GetMyPlayer() != UserObject.Owner.Player1 ? _player2Points : _player1Points;
            int[] opponentPoints_ = playerPoints_ == _player1Points ? _player2Points : _player1Points;

            
            // Indexes 0 to 2 map to rounds 1 to 3.
            RWUtils.Do(_textMesh_playerRound1Points, x => { x.text = RWUtils.Get(playerPoints_, 0).ToStringNullOk(); });
            RWUtils.Do(_textMesh_playerRound2Points, x => { x.text = RWUtils.Get(playerPoints_, 1).ToStringNullOk(); });
            RWUtils.Do(_textMesh_playerRound3Points, x => { x.text = RWUtils.Get(playerPoints_, 2).ToStringNullOk(); });

            RWUtils.Do(_textMesh_opponentRound1Points, x => { x.text = RWUtils.Get(opponentPoints_, 0).ToStringNullOk(); });
            RWUtils.Do(_textMesh_opponentRound2Points, x => { x.text = RWUtils.Get(opponentPoints_, 1).ToStringNullOk(); });
            RWUtils.Do(_textMesh_opponentRound3Points, x => { x.text = RWUtils.Get(opponentPoints_, 2).ToStringNullOk(); });


            // The winner comes from the real game instance rather than the points compared below,
            // so the name markers can disagree with the round markers.
            var winner_ = GameManagerFunctions.GetGameWinner(GameManager.GetRealGameInstance());

            // A winner of None counts as a draw and lights both name markers.
            RWUtils.Do(_playerNameWinSign, x => { x.SetActive(winner_.player == RWNetworkManager.GetMyPlayer() || winner_.player == UserObject.Owner.None); });
            RWUtils.Do(_opponentNameWinSign, x => { x.SetActive(winner_.player == RWNetworkManager.GetMyPlayer().GetOpponent() || winner_.player == UserObject.Owner.None); });

            // A tie lights both players' round markers, because one side uses >= and the other <=;
            // for example, 5 to 5 in round 1 shows both.
            RWUtils.Do(_playerRound1WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 0) >= RWUtils.Get(opponentPoints_, 0)); });
            // Markers for rounds 2 and 3 also require CurrentRound above 1 or 2, so a match that
            // ends in round 2 hides round 3 markers even when its points tie.
            RWUtils.Do(_playerRound2WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 1) >= RWUtils.Get(opponentPoints_, 1) && RWUtils.GManager.CurrentRound > 1); });
            RWUtils.Do(_playerRound3WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 2) >= RWUtils.Get(opponentPoints_, 2) && RWUtils.GManager.CurrentRound > 2); });

            RWUtils.Do(_opponentRound1WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 0) <= RWUtils.Get(opponentPoints_, 0)); });
            RWUtils.Do(_opponentRound2WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 1) <= RWUtils.Get(opponentPoints_, 1) && RWUtils.GManager.CurrentRound > 1); });
            RWUtils.Do(_opponentRound3WinSign, x => { x.SetActive(RWUtils.Get(playerPoints_, 2) <= RWUtils.Get(opponentPoints_, 2) && RWUtils.GManager.CurrentRound > 2); });

            // Hides the point texts of unplayed rounds using the same CurrentRound thresholds as
            // the markers; round 1 texts are not toggled here.
            RWUtils.Do(_textMesh_playerRound2Points, x => { x.gameObject.SetActive(RWUtils.GManager.CurrentRound > 1); });
            RWUtils.Do(_textMesh_playerRound3Points, x => { x.gameObject.SetActive(RWUtils.GManager.CurrentRound > 2); });
            RWUtils.Do(_textMesh_opponentRound2Points, x => { x.gameObject.SetActive(RWUtils.GManager.CurrentRound > 1); });
            RWUtils.Do(_textMesh_opponentRound3Points, x => { x.gameObject.SetActive(RWUtils.GManager.CurrentRound > 2); });
        }
        
        #endregion

        // =====================================================================================================
        #region collision functions

        #endregion

        // =====================================================================================================
        #region custom functions

        #endregion
    }
}
