/*
 * Builds the cards shown in match history for a list of influences, reusing instances kept in a
 * static pool. Create(list) skips influences with no by-card or on-card, with a dummy target, or
 * with no change. Affiliation, initiate and ability changes become a before/after pair joined by
 * an arrow, and any other change becomes a single card. Each card is taken from _pool or
 * instantiated, tracked in _visibles, initiated from its influence and parented to its side's
 * grid. MatchHistoryCardsPanel.Initiate then lays out the grids and fires the queued rotation and
 * arrow callbacks. RemoveAll moves every visible card back to the pool, off screen and inactive,
 * and hides the arrow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public class MatchHistoryInfluenceCard : MonoBehaviour
	{
		/// <summary>
		/// Inactive cards waiting for reuse; a card should be in only one of the two lists, and an
		/// error is logged otherwise.
		/// </summary>
		private static List<MatchHistoryInfluenceCard> _pool = new List<MatchHistoryInfluenceCard>();
		private static List<MatchHistoryInfluenceCard> _visibles = new List<MatchHistoryInfluenceCard>();
		private MatchHistoryPiece.Influence _influence = null;
		private GameCard _gameCard = null;

		[SerializeField] private SpriteRenderer _sprite_left = null;
		[SerializeField] private SpriteRenderer _sprite_arrow = null;
		[SerializeField] private SpriteRenderer _sprite_right = null;
		[SerializeField] private TMPro.TextMeshPro _textMesh_powerPointsAddition = null;

		/// <summary>
		/// Marks one half of a before/after pair; the panel reads it to centre a two-card grid like
		/// a single card, and RemoveMe clears it.
		/// </summary>
		public bool BPartOfFromTo = false;

		private void Awake()
		{
			_gameCard = GetComponent<GameCard>();
		}

		/// <summary>
		/// Refreshes pooled cards as well as visible ones, so a reused card already shows the
		/// current language; it does nothing while no history piece is enlarged.
		/// </summary>
		public static void RefreshCardsTextToFitCurrentLanguage()
		{
			if (EnlargedCard.CurrentHistoryPiece == null) { return; }

			List<MatchHistoryInfluenceCard> visibles = new List<MatchHistoryInfluenceCard>();
			visibles.AddRange(_pool);
			visibles.AddRange(_visibles);
			foreach (MatchHistoryInfluenceCard dCard in visibles)
			{
				if (RWUtils.IsNull(dCard, "36")) { continue; }
				if (RWUtils.IsNull(dCard._gameCard, "38")) { continue; }

				dCard._gameCard.RefreshVisualTextsToFitCurrentLanguage();

				RWUtils.Do(dCard._gameCard.MyAbility, x => { x.SyncTextsWithGlobalParamsCollection(); });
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

		/// <summary>
		/// Replaces both lists without touching the cards in them, so cards created earlier are no
		/// longer tracked.
		/// </summary>
		public static void ResetStaticVariables()
		{
			_pool = new List<MatchHistoryInfluenceCard>();
			_visibles = new List<MatchHistoryInfluenceCard>();
		}

		public static void Create(List<MatchHistoryPiece.Influence> influences_)
		{
			if (RWUtils.IsNull(influences_, "1")) { return; }

			foreach (MatchHistoryPiece.Influence dIns in influences_)
			{
				// Influences without a ByCard or an OnCard (a player's total), or on a dummy card, get no card.
				if (dIns.ByCard == null || dIns.OnCard == null) { continue; }
				if (GameCardFunctions.IsDummy(dIns.OnCard)) { continue; }

				if (RWUtils.IsNull(dIns.MyChange, "73")) { continue; }

				GameActions.Actions action = dIns.MyChange.action;
				// These three actions change what the card itself is, so the before and after
				// states are shown side by side.
				if (action == GameActions.Actions.SetAffiliation || action == GameActions.Actions.Initiate || action == GameActions.Actions.SetAbility)
				{
					Card.Params fromParams = dIns.MyChange.fromParams;
					Card.Params toParams = dIns.MyChange.toParams;

					if (action == GameActions.Actions.SetAbility)
					{
						// Find out ability params of the card this ability is going to be granted

						RWUtils.Do(RWUtils.Get(toParams, "89A", x => { return x.abilityParams; }), "89B", x =>
						{
							// Only a non-given ability ID replaces toParams with a fresh copy of
							// that card's params; otherwise the change's own toParams are kept.
							if (!RWUtils.IsGivenAbilityID(x.id))
							{
								toParams = Card.Params.GetCopyByID(x.id, false);
							}
						});
					}

					ShowFromTo(dIns, fromParams, toParams);
				}
				else
				{
					Create(dIns);
				}
			}

			// Runs once after all cards are parented, even when none was made; in that case the
			// grids are empty and both sides are hidden.
			MatchHistoryCardsPanel.Initiate();
		}

		private static void ShowFromTo(MatchHistoryPiece.Influence influence_, Card.Params fromParams_, Card.Params toParams_)
		{
			// Each half is a copy of the same influence with only the card params overridden, so
			// both cards keep the same side, flip state and power-point change.
			MatchHistoryPiece.Influence influence1 = influence_.GetCopy();
			influence1.OverrideCardParam = fromParams_.GetCopy();

			MatchHistoryPiece.Influence influence2 = influence_.GetCopy();
			influence2.OverrideCardParam = toParams_.GetCopy();

			MatchHistoryInfluenceCard card1 = Create(influence1);
			card1.BPartOfFromTo = true;

			MatchHistoryInfluenceCard card2 = Create(influence2);
			card2.BPartOfFromTo = true;

			// Uses Unity's implicit bool check, so the arrow is queued only when both cards exist.
			if (card1 && card2)
			{
				MarkShowArrowBetweenCards(card1, card2);
			}
		}

		private static void MarkShowArrowBetweenCards(MatchHistoryInfluenceCard card1_, MatchHistoryInfluenceCard card2_)
		{
			// This runs after the grids reposition, when the card positions are final, after the
			// FixRotation queued by card2's Initiate.
			MatchHistoryCardsPanel.AddNextOnInitiatedAction(() =>
			{
				List<Transform> transforms = new List<Transform>();
				transforms.Add(card1_.transform);
				transforms.Add(card2_.transform);
				// Both cards copy one influence, so card1's owner grid is also card2's, and the
				// pair is placed as that grid's children would be.
				RWUtils.PositionAsIfChildren(card1_.GetOwnerGrid(), transforms, false, false);

				// The arrow sits at the midpoint and is moved one unit toward the viewer on z; for
				// example, cards at x = -2 and x = 2 put it at x = 0.
				Vector3 arrowPosition = (card1_.transform.position + card2_.transform.position) / 2;
				arrowPosition += Vector3.forward * -1;
				GrantedAbilityPresentorArrowForEnlargedCard.Show(arrowPosition);
			});
		}

		private static MatchHistoryInfluenceCard Create(MatchHistoryPiece.Influence influence_)
		{
			if (RWUtils.IsNull(StorageGame.Instance, "1")) { return null; }
			if (RWUtils.IsNull(influence_, "2")) { return null; }

			// Pooled cards return already on the MatchHistory layer; new ones are added to
			// _visibles here because GetFromPool only tracks reused cards.
			MatchHistoryInfluenceCard pCard = GetFromPool();

			if (pCard == null)
			{
				pCard = NGUITools.AddChild(GameManager.MeMB.gameObject, StorageGame.Instance.prefab_matchHistoryInfluencePresentorCard).GetComponent<MatchHistoryInfluenceCard>();

				if (RWUtils.IsNull(pCard, "3")) { return null; }

				_visibles.Add(pCard);

				RWUtils.Do(pCard._gameCard, "4", x => { x.SetLayer("MatchHistory"); });
			}

			pCard.Initiate(influence_);

			return pCard;
		}

		private void DisableAllIdicators()
		{
			RWUtils.SetEnabled(_sprite_right, false, "1");
			RWUtils.SetEnabled(_sprite_left, false, "2");
			RWUtils.SetEnabled(_sprite_arrow, false, "3");
			RWUtils.RWSetTextMultilanguage(_textMesh_powerPointsAddition, string.Empty, "4", null, false);
		}

		/// <summary>
		/// DisableAllIdicators runs first so that indicators left over from a pooled card's
		/// previous use are cleared before new ones are set.
		/// </summary>
		private void Initiate(MatchHistoryPiece.Influence influence_)
		{
			if (RWUtils.IsNull(_gameCard, "1")) { return; }
			if (RWUtils.IsNull(influence_, "2")) { return; }
			if (RWUtils.IsNull(influence_.OnCard, "3")) { return; }

			_gameCard.SetCardActive(true);
			_gameCard.Player = RWNetworkManager.GetMyPlayer();

			DisableAllIdicators();

			_influence = influence_;

			Card.Params cardParams = null;
			// Override params from a before/after pair take priority over the target card's params
			// as they were before the influence.
			if (influence_.OverrideCardParam != null)
			{
				cardParams = influence_.OverrideCardParam;
			}
			else
			{
				cardParams = _influence.OnCardParamsBeforeInfluenced;
			}

			_gameCard.InitiateParams(cardParams, true, false, false);
			// DefaultParams is a fresh copy looked up by the shown card's id, not the shown params
			// themselves.
			_gameCard.DefaultParams = Card.Params.GetCopyByID(cardParams.id, false);
			_gameCard.RefreshPowerPointsDisplay();
			_gameCard.SetState(!influence_.BFlipped ? GameCard.State.FIELD_FRONT : GameCard.State.FIELD_BACK);

			if (influence_.MyDroZoneChange != null)
			{
				SetDropZoneChangeIndicator(influence_.MyDroZoneChange);
			}

			if (influence_.PowerPointsAddition != 0)
			{
				SetPowerPointsAdditionDisplay(influence_.PowerPointsAddition);
			}

			// Parenting must come before the panel's layout, which counts grid children; rotation
			// is reset now and again after the grids reposition.
			transform.SetParent(GetOwnerGrid().transform);

			FixRotation();

			MatchHistoryCardsPanel.AddNextOnInitiatedAction(FixRotation);
		}

		private void SetPowerPointsAdditionDisplay(int powerPoints_)
		{
			if (RWUtils.IsNull(_textMesh_powerPointsAddition, "176")) { return; }

			string pps = powerPoints_.ToString();

			// Positive values get a plus sign and green, and the rest are red with their own sign;
			// for example, 3 becomes "+3" in green and -2 stays "-2" in red.
			if (powerPoints_ > 0) { pps = "+" + pps; }

			_textMesh_powerPointsAddition.color = powerPoints_ <= 0 ? Color.red : Color.green;
			_textMesh_powerPointsAddition.text = pps;
		}

		private void SetDropZoneChangeIndicator(MatchHistoryPiece.Influence.DropZoneChange dropZoneChange_)
		{
			if (dropZoneChange_ == null) { return; }

			RWUtils.SetEnabled(_sprite_arrow, true, "186");
			RWUtils.SetEnabled(_sprite_left, true, "187");
			RWUtils.SetEnabled(_sprite_right, true, "188");

			RWUtils.RWSetSprite(_sprite_left, dropZoneChange_.fromSprite, "189");
			RWUtils.RWSetSprite(_sprite_right, dropZoneChange_.toSprite, "190");
		}

		private void FixRotation()
		{
			transform.localRotation = Quaternion.identity;
		}

		private static MatchHistoryInfluenceCard GetFromPool()
		{
			// Takes the first pooled card and moves it out from under its old parent before it is
			// initiated and parented to a grid.
			if (_pool.Count == 0) { return null; }

			MatchHistoryInfluenceCard pMatchHistoryInfluencePresentorCard = _pool[0];
			pMatchHistoryInfluencePresentorCard.transform.parent = GameManager.GetRealGameInstance().GetTransform();
			_pool.Remove(pMatchHistoryInfluencePresentorCard);

			if (!_visibles.Contains(pMatchHistoryInfluencePresentorCard))
			{
				_visibles.Add(pMatchHistoryInfluencePresentorCard);
			}
			else
			{
				RWDebug.LogError("MatchHistoryInfluencePresentorCard.GetFromPool: !_visible.Contains(this)");
			}

			return pMatchHistoryInfluencePresentorCard;
		}

		public static void RemoveAll()
		{
			if (_visibles.Count == 0) { return; }

			// Iterates over a copy because RemoveMe removes each card from _visibles.
			List<MatchHistoryInfluenceCard> visibles = new List<MatchHistoryInfluenceCard>();
			visibles.AddRange(_visibles);
			visibles.ForEach(dCard_ => { dCard_.RemoveMe(); });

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

			// Takes the card out of its grid so later layouts no longer count it, then parks it
			// out of view with the pair flag cleared.
			transform.parent = GameManager.GetRealGameInstance().GetTransform();
			transform.position = Constants.OUT_OF_VIEW;
			BPartOfFromTo = false;

			_gameCard.SetCardActive(false);
		}
	}
}
