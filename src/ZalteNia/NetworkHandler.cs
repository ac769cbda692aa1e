using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using UnityEngine;

namespace ZalteNia
{
	/// <summary>
	/// The match's move channel. A move is a small JSON object (its DataType name, its int
	/// parameters and, for some types, extra fields) carried as the data of
	/// RWMatchManager.SendDataMessage. The server hands every move of an online match back to both
	/// players (sender Me and Opponent) and to the spectators; ExecuteMove applies it through
	/// NetworkActionsImplementations. The component itself only marks the match scene.
	/// </summary>
	public class NetworkHandler : MonoBehaviour
	{
		#region Types

		public enum DataType
		{
			None = 0,
			PlayCard,
			ChooseCard,
			ChooseSection,
			Pass,
			EndTurn,
			Ready,
			PlayerLoadedGameScene,
			CoinTossingResult,
			TimeIsUp,
			SetForcedWinner,
			CarouselDoneRedraw,
			RedrawCard,
			DoneRedraw,
			FocusOnCardWhileRedrawing,
			HeroEmote,
			SyncReady,
			ReadyToRedrawForNewRound,
			OpponentLeftMatch,
			SyncCheckTest,
			InitiateHero_Debugging,
			SendToGraveyard_Debugging,
			SetDropZone_Debugging,
			SetTimeLeft_Debugging,
		}

		/// <summary>
		/// Who sent a move, seen from this client.
		/// </summary>
		public enum Sender
		{
			Me,
			Opponent,
		}

		/// <summary>
		/// The point of the match a move was sent at, with the MD5 of the match state that both
		/// clients compare.
		/// </summary>
		public class GameState
		{
			public int round;
			public int turn;
			public string md5 = string.Empty;

			public static string GetMD5ForCurrentState()
			{
				IGameManager game_ = GameManager.GetRealGameInstance();
				if (RWUtils.IsNull(game_, "1"))
				{
					return string.Empty;
				}
				return game_.GetStringForNetworkComparation(true);
			}

			public static GameState GetCurrent()
			{
				GameState state_ = new GameState();
				IGameManager game_ = GameManager.GetRealGameInstance();
				if (game_ != null)
				{
					state_.round = game_.CurrentRound;
					state_.turn = game_.CurrentTurn;
				}
				state_.md5 = GetMD5ForCurrentState();
				return state_;
			}

			/// <summary>
			/// Whether this state was sent at the current round and turn of the running match.
			/// </summary>
			public bool GetIsMatchingCurrentGame(string logIfError_ = "")
			{
				IGameManager game_ = GameManager.GetRealGameInstance();
				if (RWUtils.IsNull(game_, "GetIsMatchingCurrentGame " + logIfError_))
				{
					return false;
				}
				return round == game_.CurrentRound && turn == game_.CurrentTurn;
			}

			public void AddTo(GSRequestData data_)
			{
				data_.AddNumber("round", round);
				data_.AddNumber("turn", turn);
				data_.AddString("md5", md5);
			}

			public static GameState ReadFrom(GSData data_)
			{
				GameState state_ = new GameState();
				if (data_ != null)
				{
					state_.round = RWUtils.ToInt(data_.GetInt("round"));
					state_.turn = RWUtils.ToInt(data_.GetInt("turn"));
					state_.md5 = data_.GetString("md5") ?? string.Empty;
				}
				return state_;
			}
		}

		/// <summary>
		/// A move read back from its text; result is false when the text is not a move.
		/// </summary>
		public class RecieveDataMove
		{
			public bool result;
			public DataType dataType = DataType.None;
			public List<int> intParams = new List<int>();
			public GSData data;

			public int GetInt(int index_, int default_ = -1)
			{
				return index_ >= 0 && index_ < intParams.Count ? intParams[index_] : default_;
			}

			public bool GetBool(int index_)
			{
				return GetInt(index_, 0) != 0;
			}
		}

		#endregion


		#region Sending

		public static string ConvertGameMoveToRawString(DataType type_, List<int> params_, GSRequestData extra_ = null)
		{
			GSRequestData data_ = extra_ ?? new GSRequestData();
			data_.AddString("dataType", type_.ToString());
			data_.AddNumberList("intParams", params_ ?? new List<int>());
			return data_.JSON;
		}

		/// <summary>
		/// Sends a move with int parameters. A durable move gets the next message id, is resent on
		/// error and waits for the opponent's receipt at the end of the match.
		/// </summary>
		public static void SendDataIntParams(DataType type_, List<int> params_, bool bDurable_ = true)
		{
			SendData(type_, params_, null, bDurable_);
		}

		public static void SendData(DataType type_, List<int> params_, GSRequestData extra_, bool bDurable_)
		{
			RWMatchManager.Move move_ = new RWMatchManager.Move();
			move_.isDurable = bDurable_;
			move_.Data = ConvertGameMoveToRawString(type_, params_, extra_);
			if (bDurable_)
			{
				GameManager.SendDataCounter++;
				move_.MessageId = GameManager.SendDataCounter;
				GameManager.lastMoveToOpponent = move_.MessageId;
			}
			else
			{
				move_.MessageId = -1;
			}

			if (RWDebug.IsDebug)
			{
				RWDebug.Log("NetworkHandler.SendData " + type_ + " " + move_.Data);
			}

			RWMatchManager.SendDataMessage(move_);
		}

		#endregion


		#region Receiving

		public static RecieveDataMove ConvertRawStringToGameMove(string raw_)
		{
			RecieveDataMove move_ = new RecieveDataMove();
			if (string.IsNullOrEmpty(raw_))
			{
				return move_;
			}

			try
			{
				GSRequestData data_ = new GSRequestData(raw_);
				DataType type_;
				if (!Enum.TryParse(data_.GetString("dataType"), out type_) || type_ == DataType.None)
				{
					RWDebug.LogError("NetworkHandler.ConvertRawStringToGameMove: unknown data type in " + raw_);
					return move_;
				}
				move_.dataType = type_;
				move_.intParams = data_.GetIntList("intParams") ?? new List<int>();
				move_.data = data_;
				move_.result = true;
			}
			catch (Exception e_)
			{
				RWDebug.LogError("NetworkHandler.ConvertRawStringToGameMove: cannot parse " + raw_ + " " + e_.Message);
			}
			return move_;
		}

		/// <summary>
		/// Applies a received move. Game moves run for both senders (the sender's own copy is how
		/// its move reaches its own board online); messages about the other side (emotes, ready
		/// states, leaving, the coin toss result) run only for the opponent's; the redraw view
		/// moves run only for spectators.
		/// </summary>
		public static void ExecuteMove(RecieveDataMove move_, Sender sender_, int lastMoveId_)
		{
			if (RWUtils.IsNull(move_, "1") || !move_.result)
			{
				return;
			}

			// A spectator's moves keep their order and wait for the turn change of the relayed
			// EndTurn before them: the watched game sends the next turn's moves as soon as its own
			// turn change is over.
			if (GameManager.BSpectateMode && _waitingMovesGame != GameManager.MeMB)
			{
				_waitingMovesGame = GameManager.MeMB;
				_waitingMoves.Clear();
				_endTurnAt = -1;
			}
			if (GameManager.BSpectateMode && (_waitingMoves.Count > 0 || GetBTurnChangeAhead()))
			{
				_waitingMoves.Enqueue(() => ExecuteMoveNow(move_, sender_, lastMoveId_));
				if (_waitingMoves.Count == 1)
				{
					RunWaitingMoves();
				}
				return;
			}
			ExecuteMoveNow(move_, sender_, lastMoveId_);
		}

		static GameManager _waitingMovesGame;
		static readonly Queue<Action> _waitingMoves = new Queue<Action>();
		static int _endTurnAt = -1;

		static bool GetBTurnChangeAhead()
		{
			return GameManager.MeMB != null && GameManager.MeMB.CurrentTurn == _endTurnAt;
		}

		static void RunWaitingMoves()
		{
			RWUtils.WaitForConditionBeforeExecute(GameManager.MB, () =>
			{
				_waitingMoves.Dequeue()();
				if (_waitingMoves.Count > 0)
				{
					RunWaitingMoves();
				}
			}, () => !GetBTurnChangeAhead(), 0.1f, 10f, "NH1");
		}

		static void ExecuteMoveNow(RecieveDataMove move_, Sender sender_, int lastMoveId_)
		{
			if (RWDebug.IsDebug)
			{
				RWDebug.Log("NetworkHandler.ExecuteMove " + move_.dataType + " sender " + sender_ + " move " + lastMoveId_);
			}

			bool bFromOpponent_ = sender_ == Sender.Opponent || GameManager.BSpectateMode;

			switch (move_.dataType)
			{
				case DataType.PlayCard:
					{
						IGameCard card_ = GameCard.GetByUniqueID(move_.GetInt(0));
						NetworkActionsImplementations.PlayCard(card_, move_.GetBool(1), move_.GetInt(2), move_.GetInt(3, 0));
						break;
					}
				case DataType.ChooseCard:
					NetworkActionsImplementations.ChooseCard(move_.GetInt(0), move_.GetInt(1), move_.GetBool(2), move_.GetInt(3, 0));
					break;
				case DataType.ChooseSection:
					NetworkActionsImplementations.ChooseSection(move_.GetInt(0), move_.GetInt(1), move_.GetInt(2, 0));
					break;
				case DataType.Pass:
					NetworkActionsImplementations.Pass((UserObject.Owner)move_.GetInt(0), move_.GetBool(1), move_.GetInt(2, 0));
					break;
				case DataType.EndTurn:
					_endTurnAt = GameManager.MeMB.CurrentTurn;
					NetworkActionsImplementations.EndTurn();
					break;
				case DataType.Ready:
					NetworkActionsImplementations.Ready(sender_ == Sender.Me && !GameManager.BSpectateMode);
					break;
				case DataType.PlayerLoadedGameScene:
					NetworkActionsImplementations.SetPlayerLoadedGameSceneSuccessfully((UserObject.Owner)move_.GetInt(0));
					break;
				case DataType.TimeIsUp:
					NetworkActionsImplementations.TimeIsUp((UserObject.Owner)move_.GetInt(0));
					break;
				case DataType.SetForcedWinner:
					NetworkActionsImplementations.SetForcedWinner((UserObject.Owner)move_.GetInt(0));
					break;
				case DataType.CarouselDoneRedraw:
					{
						NetworkActionsImplementations.CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(
							GetIdsJson(move_.data, "replacedCards"),
							GetIdsJson(move_.data, "toHandCards"));

						// A redraw at the start of a later round also tells that the opponent is
						// done with it.
						if (sender_ == Sender.Opponent && move_.data != null && move_.data.ContainsKey("round"))
						{
							GameManager.RedrawHandler.OnOpponentDoneRedraw(GameState.ReadFrom(move_.data));
						}
						break;
					}
				case DataType.CoinTossingResult:
					if (bFromOpponent_)
					{
						NetworkActionsImplementations.SetCoinTossingResult((UserObject.Owner)move_.GetInt(0));
					}
					break;
				case DataType.HeroEmote:
					if (bFromOpponent_ && !GameManager.BMuteOpponentEmotes)
					{
						UserObject.Owner player_ = sender_ == Sender.Opponent ? RWUtils.Opponent : RWUtils.Me;
						HeroPlayEmotesPanel panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(player_);
						if (panel_ != null)
						{
							panel_.PlayEmote((ZalteNia.UserControllers.UserAvatars.HeroEmoteType)move_.GetInt(0));
						}
					}
					break;
				case DataType.SyncReady:
					if (sender_ == Sender.Opponent)
					{
						GameManager.SyncOperationsHandler.AddToReady(RWUtils.Opponent, move_.data.GetString("state"));
					}
					break;
				case DataType.ReadyToRedrawForNewRound:
					if (sender_ == Sender.Opponent)
					{
						GameManager.RedrawHandler.AddToReadyToRedrawForRound(RWUtils.Opponent, move_.GetInt(0));
					}
					break;
				case DataType.OpponentLeftMatch:
					if (sender_ == Sender.Opponent)
					{
						RWMatchManager.OnOpponentLeftMatch(move_.data.GetString("matchId"), RWMatchManager.LeaveMatchReason.DataTypeOpponentLeftMatch, false);
					}
					break;
				case DataType.SyncCheckTest:
					if (sender_ == Sender.Opponent)
					{
						CheckSync(move_.data.GetString("md5"));
					}
					break;
				case DataType.RedrawCard:
					if (GameManager.BSpectateMode)
					{
						RedrawCardsCarousel.RedrawCard();
					}
					break;
				case DataType.FocusOnCardWhileRedrawing:
					if (GameManager.BSpectateMode)
					{
						RedrawCardsCarousel.FocusOn(GameCard.GetByUniqueID(move_.GetInt(0)));
					}
					break;
				case DataType.DoneRedraw:
					if (GameManager.BSpectateMode)
					{
						// The watched player can be done before the spectator's own carousel of the new
						// round is up: ended before it, the carousel would take the hand and then hide with it.
						RWUtils.WaitForConditionBeforeExecute(GameManager.MB, RedrawCardsCarousel.DoneRedrawing, () => RedrawCardsCarousel.IsOnScreen, 0.1f, 10f, "NH2");
					}
					break;
				case DataType.InitiateHero_Debugging:
					NetworkActionsImplementations.InitiateHero_Debugging((UserObject.Owner)move_.GetInt(0), move_.GetInt(1));
					break;
				case DataType.SendToGraveyard_Debugging:
					{
						IGameCard card_ = GameCard.GetByUniqueID(move_.GetInt(0));
						if (card_ != null)
						{
							NetworkActionsImplementations.SendToGraveyard_Debugging(card_);
						}
						break;
					}
				case DataType.SetDropZone_Debugging:
					{
						IGameCard card_ = GameCard.GetByUniqueID(move_.GetInt(0));
						if (card_ != null)
						{
							NetworkActionsImplementations.SetDropZone_Debugging(card_, move_.GetInt(1));
						}
						break;
					}
				case DataType.SetTimeLeft_Debugging:
					NetworkActionsImplementations.SetTimeLeft_Debugging((UserObject.Owner)move_.GetInt(0), move_.GetInt(1));
					break;
				default:
					RWDebug.LogError("NetworkHandler.ExecuteMove: no action for " + move_.dataType);
					break;
			}
		}

		/// <summary>
		/// Compares the opponent's state digest with this client's. A match resets the failure
		/// counter, a difference counts one failure; either way the sync check is complete.
		/// </summary>
		public static void CheckSync(string opponentMD5_)
		{
			GameManager gameManager_ = GameManager.MeMB;
			if (RWUtils.IsNull(gameManager_, "1"))
			{
				return;
			}

			string myMD5_ = GameState.GetMD5ForCurrentState();
			if (myMD5_ == opponentMD5_)
			{
				gameManager_.ResetSyncCheckFailuesCounter();
				RWDebug.LogSuccess("Sync check passed: " + myMD5_);
			}
			else
			{
				gameManager_.IncrementSyncCheckFailuesCounter();
				RWDebug.LogError("Sync check failed! mine: " + myMD5_ + " opponent's: " + opponentMD5_);
			}
			gameManager_.SetBSyncCheckCompleted(true);
		}

		static JSONObject GetIdsJson(GSData data_, string key_)
		{
			List<int> ids_ = data_ == null ? null : data_.GetIntList(key_);
			if (ids_ == null)
			{
				return null;
			}
			return new JSONObject("[" + string.Join(",", ids_) + "]");
		}

		#endregion
	}
}
