using System.Collections;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Shows the league icon and rating for this side's player (local player or opponent) in ranked
    /// matches, and hides the container in any other match type.
    /// </summary>
    public class PlayerLeagueIcon : SideMonoBehaviour<PlayerLeagueIcon>
    {
        #region fields&props
        [SerializeField] private GameObject league_Container;
        [SerializeField] private SpriteRenderer _leagureIcon;
        [SerializeField] private TextMeshPro _rating;
        #endregion

        #region monobehaviours
        // Use this for initialization
        IEnumerator Start()
        {
            // In debugging mode setup waits until the match starts and then a further second
            // before reading player data.
            if(GameManager.BDebuggingMode)
            {
                yield return new WaitUntil(() => GameManager.BStartedMatch);
                yield return new WaitForSeconds(1f);
            }

            Initiate();
        }
        #endregion

        #region methods
        void Initiate()
        {
            // A league is shown only for Ranked or RankedBot matches. Otherwise the whole
            // container is hidden.
            if(RWPlayer.Me.LastMatchType == Constants.MatchType.Ranked || RWPlayer.Me.LastMatchType == Constants.MatchType.RankedBot)
            {
                // IsMine picks which player's data this side shows.
                Person person = IsMine ? RWPlayer.Me : GameManager.Opponent;

                // Players still in placement matches get the unranked icon and a "?" rating.
                if(person.BFinishedPlacementMatches)
                {
                    long rating = person.Rating;
                    League league = League.GetLeagueByRating(rating);
                    // An invalid league leaves the icon unchanged, but the numeric rating is still
                    // written.
                    if(RWUtils.IsValid(league, "42"))
                    {
                        Sprite icon = TexturesStorageManager.GetLeagueIcon(league.name);
                        RWUtils.RWSetSprite(_leagureIcon, icon, "1");
                    }
                    RWUtils.RWSetText(_rating, rating, "2");
                }
                else
                {
                    Sprite icon = TexturesStorageManager.GetLeagueIcon(League.Name.UnRanked);
                    RWUtils.RWSetSprite(_leagureIcon, icon, "1");
                    RWUtils.RWSetText(_rating, "?", "2");
                }
            }
            else
                RWUtils.SetActiveWithLog(league_Container, false, "4");            
        }
        #endregion
    }
}
