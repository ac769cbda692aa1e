/*
 * Shows each match-history influence as a pooled card in the panel's grids. Create(list) filters
 * influences, turns affiliation, initiate and ability changes into a before/after pair of cards
 * and others into a single card, then has MatchHistoryCardsPanel lay out the grids. Each card
 * parents itself to its owner's grid and queues a rotation reset for after repositioning, and
 * pairs also queue an arrow between them. Static _pool and _visibles lists, shared by all
 * instances, track parked and shown cards; RemoveAll moves every shown card back to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class MatchHistoryInfluenceCard : MonoBehaviour
	{
		/// <summary>
		/// Set by Initiate; GetOwnerGrid reads its mine flag, so it has to be set before that call.
		/// </summary>
		private MatchHistoryPiece.Influence _influence;
		private GameCard _gameCard;

		#region InEditorVariables

		[SerializeField]
		private SpriteRenderer _sprite_left;
		[SerializeField]
		private SpriteRenderer _sprite_arrow;
		[SerializeField]
		private SpriteRenderer _sprite_right;
		[SerializeField]
		private TMPro.TextMeshPro _textMesh_powerPointsAddition;
		/// <summary>
		/// Marks one half of a before/after pair; the panel reads it on the first grid child to
		/// place a two-card layout, and RemoveMe clears it.
		/// </summary>
		public bool BPartOfFromTo;

		#endregion

		#region MonoBehaviour

		private void Awake()
		{
			_gameCard = GetComponent<GameCard>();
		}

		#endregion

		/// <summary>
		/// Refreshes texts on both pooled and shown cards, so parked cards are already in the
		/// current language when reused; does nothing while no history piece is enlarged.
		/// </summary>
		public static void RefreshCardsTextToFitCurrentLanguage()
		{
			if (EnlargedCard.CurrentHistoryPiece == null) { return; }

			List<MatchHistoryInfluenceCard> allCards = new List<MatchHistoryInfluenceCard>();
			allCards.AddRange(_pool);
			allCards.AddRange(_visibles);

			foreach(MatchHistoryInfluenceCard card in allCards)
			{
				if (!RWUtils.IsValid(card, "36")) continue;
				if (!RWUtils.IsValid(card._gameCard, "38")) continue;

				card._gameCard.RefreshVisualTextsToFitCurrentLanguage();

				if (card._gameCard.MyAbility != null)
				{
					card._gameCard.MyAbility.SyncTextsWithGlobalParamsCollection();
				}
			}
		}

		public UIGrid GetOwnerGrid()
		{
			return MatchHistoryCardsPanel.GetGrid(GetInfluence().BOnCardIsMine);
		}

		public MatchHistoryPiece.Influence GetInfluence()
		{
			return _influence;
		}

		#region static

		/// <summary>
		/// A card is meant to sit in one list at a time: GetFromPool moves it from pool to visibles
		/// and RemoveMe moves it back, each logging if the target list already holds it.
		/// </summary>
		private static List<MatchHistoryInfluenceCard> _pool = new List<MatchHistoryInfluenceCard>();
		private static List<MatchHistoryInfluenceCard> _visibles = new List<MatchHistoryInfluenceCard>();

		public static void ResetStaticVariables()
		{
			_pool = new List<MatchHistoryInfluenceCard>();
			_visibles = new List<MatchHistoryInfluenceCard>();
		}

		/// <summary>
		/// Influences with no ByCard or a dummy OnCard are skipped. The panel's Initiate runs once,
		/// after every card has parented itself to a grid, so the layout counts all of them.
		/// </summary>
		public static void Create(List<MatchHistoryPiece.Influence> influences_)
		{
			if (influences_ == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Create: influences_ is null!");
				return;
			}

			foreach (MatchHistoryPiece.Influence influence in influences_)
			{
				if (influence.ByCard == null) continue;
				if (GameCardFunctions.GetIsDummy(influence.OnCard)) continue;

				if (influence.MyChange.action == Ability.Actions.SetAffiliation
					|| influence.MyChange.action == Ability.Actions.Initiate
					|| influence.MyChange.action == Ability.Actions.SetAbility
					)
				{
					Card.Params from = influence.MyChange.fromParams;
					Card.Params to = influence.MyChange.toParams;

					ShowFromTo(influence, from, to);
				}
				else
				{
					Create(influence);
				}
			}

			MatchHistoryCardsPanel.Initiate();
		}

		private static void ShowFromTo(MatchHistoryPiece.Influence influence_, Card.Params fromParams_, Card.Params toParams_)
		{
			// Each half works on its own copy of the influence, so the caller's influence is not
			// changed, and OverrideCardParam makes Initiate show those params instead of the
			// pre-influence ones.
			MatchHistoryPiece.Influence from = influence_.GetCopy();
			from.OverrideCardParam = fromParams_.GetCopy();

			MatchHistoryPiece.Influence to = influence_.GetCopy();
			to.OverrideCardParam = toParams_.GetCopy();

			MatchHistoryInfluenceCard fromCard = Create(from);
			fromCard.BPartOfFromTo = true;
			MatchHistoryInfluenceCard toCard = Create(to);
			toCard.BPartOfFromTo = true;

			if (fromCard && toCard)
			{
				MarkShowArrowBetweenCards(fromCard, toCard);
			}
		}

		private static void MarkShowArrowBetweenCards(MatchHistoryInfluenceCard card1_, MatchHistoryInfluenceCard card2_)
		{
			// Registered after both Create calls, so it runs after the FixRotation that each Create
			// registers.
			MatchHistoryCardsPanel.AddNextOnInitiatedAction(() =>
			{
				List<Transform> cards = new List<Transform>();
				cards.Add(card1_.transform);
				cards.Add(card2_.transform);

				RWUtils.PositionAsIfChildren(card1_.GetOwnerGrid(), cards);

				// The arrow goes midway between the two cards and one unit further along negative
				// z; e.g. cards at x -1 and x 1 give x 0.
				Vector3 pos = (card1_.transform.position + card2_.transform.position) / 2f;
				pos += Vector3.forward * -1;

				GrantedAbilityPresentorArrowForEnlargedCard.Show(pos);
			});
		}

		/// <summary>
		/// Reuses a pooled card when there is one; otherwise instantiates the prefab under the game
		/// instance, adds it to _visibles and sets its layer, which a pooled card keeps from its
		/// first creation. Returns null without creating anything if storage or the influence is
		/// missing.
		/// </summary>
		private static MatchHistoryInfluenceCard Create(MatchHistoryPiece.Influence influence_)
		{
			if (StorageGame.Instance == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Create: StorageManagerGame.Instance is null!");
				return null;
			}

			if (influence_ == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Create: influence_ is null!");
				return null;
			}

			MatchHistoryInfluenceCard ret = GetFromPool();

			if (ret == null)
			{
				ret = NGUITools.AddChild(GameManager.GetRealGameInstance().gameObject, StorageGame.Instance.prefab_matchHistoryInfluencePresentorCard).GetComponent<MatchHistoryInfluenceCard>();
				_visibles.Add(ret);

				ret._gameCard.SetLayer("MatchHistory");
			}

			ret.Initiate(influence_);

			return ret;
		}

		#endregion // static

		/// <summary>
		/// Clears the drop-zone sprites and power text so a reused card shows nothing left from its
		/// previous influence.
		/// </summary>
		private void DisableAllIdicators()
		{
			RWUtils.SetEnabled(_sprite_right, false, "127");
			RWUtils.SetEnabled(_sprite_left, false, "128");
			RWUtils.SetEnabled(_sprite_arrow, false, "129");

			RWUtils.RWSetText(_textMesh_powerPointsAddition, string.Empty, "130");
		}

		private void Initiate(MatchHistoryPiece.Influence influence_)
		{
			if (_gameCard == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Initiate: _gameCard is null!");
				return;
			}

			if (influence_ == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Initiate: _influence is null!");
				return;
			}

			if (influence_.OnCard == null)
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.Initiate: _influence.OnCard is null!");
				return;
			}

			_gameCard.SetCardActive(true);
			_gameCard.Player = RWNetworkManager.GetMyPlayer();

			DisableAllIdicators();
			_influence = influence_;

			// Override params take priority over the pre-influence params, which is how the two
			// halves of a pair show different states.
			Card.Params give = null;

			if (influence_.OverrideCardParam != null)
			{
				give = influence_.OverrideCardParam;
				
			}
			else
			{
				give = _influence.OnCardParamsBeforeInfluenced;
			}

			_gameCard.InitiateParams(give, true, false, false);
			// DefaultParams is a fresh copy looked up by the shown card's id, not the given params
			// object itself.
			_gameCard.DefaultParams = Card.Params.GetCopyByID(give.id, false);

			_gameCard.RefreshPowerPointsDisplay();
			_gameCard.SetState((!influence_.BFlipped) ? GameCard.State.Normal : GameCard.State.Flipped);

			if (influence_.MyDroZoneChange != null)
			{
				SetDropZoneChangeIndicator(influence_.MyDroZoneChange);
			}

			if (influence_.PowerPointsAddition != 0)
			{
				SetPowerPointsAdditionDisplay(influence_.PowerPointsAddition);
			}

			// Parenting to the owner grid is what puts this card among the children the panel
			// counts and lays out.
			transform.SetParent(GetOwnerGrid().transform);

			// Rotation is reset now and again after the grids reposition.
			FixRotation();
			MatchHistoryCardsPanel.AddNextOnInitiatedAction(FixRotation);
		}

		private void SetPowerPointsAdditionDisplay(int powerPoints_)
		{
			if (RWUtils.IsNull(_textMesh_powerPointsAddition, "176")) return;

			// int.ToString already prefixes negatives, so only positives get a plus: 3 shows green
			// +3, -2 shows red -2. Zero never arrives because Initiate skips it.
			string label = powerPoints_.ToString();

			if (powerPoints_ > 0)
			{
				label = "+" + label;
			}

			_textMesh_powerPointsAddition.color = (powerPoints_ > 0) ? Color.green : Color.red;
			_textMesh_powerPointsAddition.text = label;
		}

		private void SetDropZoneChangeIndicator(MatchHistoryPiece.Influence.DropZoneChange dropZoneChange_)
		{
			if (dropZoneChange_ == null) { return; }

			RWUtils.SetEnabled(_sprite_arrow, true, "186");
			RWUtils.SetEnabled(_sprite_left, true, "187");
			RWUtils.SetEnabled(_sprite_right, true, "188");

			RWUtils.SetSprite(_sprite_left, dropZoneChange_.fromSprite, "189");
			RWUtils.SetSprite(_sprite_right, dropZoneChange_.toSprite, "190");
		}

		private void FixRotation()
		{
			transform.localRotation = Quaternion.identity;
		}

		private static MatchHistoryInfluenceCard GetFromPool()
		{
			if (_pool.Count == 0) { return null; }

			// Takes the first pooled card and reparents it to the game instance, out of any grid,
			// until Initiate places it.
			MatchHistoryInfluenceCard ret = _pool[0];
			ret.transform.parent = GameManager.GetRealGameInstance().GetTransform();
			_pool.Remove(ret);

			if (!_visibles.Contains(ret))
			{
				_visibles.Add(ret);
			}
			else
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.GetFromPool: !_visible.Contains(this)");
			}

			return ret;
		}

		public static void RemoveAll()
		{
			if (_visibles.Count == 0) { return; }

			// RemoveMe removes from _visibles, so the loop runs over a copy.
			List<MatchHistoryInfluenceCard> copyHeap = new List<MatchHistoryInfluenceCard>();
			copyHeap.AddRange(_visibles);

			copyHeap.ForEach(dCard_ => dCard_.RemoveMe());

			GrantedAbilityPresentorArrowForEnlargedCard.Hide();
		}

		private void RemoveMe()
		{
			if (_visibles.Contains(this))
			{
				_visibles.Remove(this);
			}
			else
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.RemoveMe: _visible.Contains(this)");
			}

			if (!_pool.Contains(this))
			{
				_pool.Add(this);
			}
			else
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.RemoveMe: !_pool.Contains(this)");
			}

			// Parked under the game instance at an out-of-view position and deactivated, with the
			// pair flag cleared so a later reuse as a single card does not change the layout.
			transform.parent = GameManager.GetRealGameInstance().GetTransform();
			transform.position = Constants.OUT_OF_VIEW;

			BPartOfFromTo = false;
			_gameCard.SetCardActive(false);
		}
	}
}
