/*
 * At Start, fills in the league icon and rank number for one side of the board. Only ranked
 * matches show them; otherwise the container is hidden. Debugging mode leaves everything
 * untouched. The local side reads the local player's rank and the other side reads the opponent's.
 */
namespace Game 
{
	using UnityEngine;
	using TMPro;

	public class PlayerLeagueIcon : SideMonoBehaviour
	{	
		[SerializeField] 
		private GameObject league_Container;
		[SerializeField] 
		private SpriteRenderer _leagureIcon;
		[SerializeField] 
		private TextMeshPro league_Rank;

		void Start()
		{
			Initiate();
		}

		void Initiate()
		{
			if(GameManager.BDebuggingMode)
				return;

			if( RWPlayer.Get().LastMatchType == Constants.MATCH_TYPE.RANKED )
			{
				League league = null;
				int rank = 0;
				int leaderboardRank = 0;

				if( IsMine )
				{
					rank = RWPlayer.Get().Rank;
					leaderboardRank = RWPlayer.Get().LeaderboardRank;
					league = League.getMyLeagueByRank( rank );
				}
				else if( GameManager.Opponent != null )
				{
					rank = GameManager.Opponent.Rank;
					leaderboardRank = GameManager.Opponent.LeaderboardRank;
					league =  League.getMyLeagueByRank( rank );
				}

				// With no opponent the league stays null, so the icon and text keep their defaults
				// while the container stays shown.
				if( league != null )
				{
					Sprite sprite = TexturesStorageManager.GetLeagueIcon( league.Name );

					RWUtils.SetSprite(_leagureIcon, sprite, "1");

					// A rank above zero is shown. Zero or less falls back to the leaderboard rank:
					// for example, rank 0 with leaderboard rank 12 shows 12.
					if(rank > 0)
					{
						RWUtils.RWSetText(league_Rank, rank.ToString(), "2");
					}
					else
					{
						RWUtils.RWSetText(league_Rank, leaderboardRank.ToString(), "3");
					}
				}
			}
			else
			{
				RWUtils.SetActiveWithLog(league_Container, false, "4");
			}
		}
	} 
}
