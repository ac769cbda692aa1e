/*
 * Shows a card beside the enlarged card view through one scene instance that static Show and Hide
 * reach. Show does nothing while the card is visible. Otherwise it loads the parameters for the
 * local player at once. After a start delay it places the card at the given position plus a start
 * offset and start scale, then tweens it to a destination offset and the target scale. When that
 * move ends it shows an arrow halfway toward the enlarged card. Hide cancels this work, reparents
 * the card, parks it out of view and deactivates it. The _isVisible flag pairs each Show with one
 * Hide.
 */
namespace Game
{
	using UnityEngine;
	using System.Collections;

	public class GrantedAbilityPresentorCardForEnlargedCard : MonoBehaviour {

		GameCard _thisGameCard;
		TweenPosition _tweenPosition;
		TweenScale    _tweenScale;
		Coroutine     _timerCoroutine;
		/// <summary>
		/// This flag is set before the delayed work starts, so repeated Show calls during the delay
		/// are dropped and a second Hide does nothing.
		/// </summary>
		bool          _isVisible = false;

		private static GrantedAbilityPresentorCardForEnlargedCard instance = null;

		void Awake()
		{
			instance      = this;
			_thisGameCard = GetComponent<GameCard>();
			_tweenPosition= GetComponent<TweenPosition>();
			_tweenScale = GetComponent<TweenScale>();
		}

		IEnumerator Start()
		{
			yield return null; // go one frame until game is initiated
			_thisGameCard.SetCardActive(false);	
		}

		public static void Show( Card.Params cardParams_, Vector3 position_, Vector3 scale_ )
		{
			if (RWUtils.IsNull(instance, "33 instance"))
			return;

			instance.ShowInternal(cardParams_, position_, scale_);
		}

		void ShowInternal( Card.Params cardParams_, Vector3 position_, Vector3 scale_ )
		{
			if (_isVisible)
				return;

			_isVisible = true;

			if (RWUtils.IsValid(_thisGameCard, "42 _thisGameCard"))
			{
				_thisGameCard.SetCardActive(true);

				_thisGameCard.Player = RWNetworkManager.GetMyPlayer();
				_thisGameCard.InitiateParams(cardParams_, true, false, false);
				_thisGameCard.SetState(GameCard.State.Normal);
			}

			// Kept so HideInternal can cancel the delayed start if Hide arrives before the delay
			// has elapsed.
			_timerCoroutine = RWUtils.SetTimer(this, () => 
			{
				// The world position is set first and the start offset is then added in local
				// space, so the offset is relative to the parent.
				transform.position = position_;
				transform.localPosition += Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.POSITION_START_OFFSET;

				transform.localScale = Vector3.one * Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.SCALE_START;

				float duration = Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.DURATION;
				// The destination is measured from the already-offset local position, so the total
				// move from position_ is the start offset plus the destination offset.
				Vector3 destination = transform.localPosition + Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.POSITION_DESTINATION_OFFSET;
				if(RWUtils.IsValid(_tweenPosition, "59 _tweenPosition"))
				RWUtils.CustomPlay(_tweenPosition, destination, duration, () =>
				{
					if (RWUtils.IsValid(EnlargedCard.Instance, "61 EnlargedCard.Instance"))
					{
						// The arrow sits at the midpoint: the direction times half the distance,
						// counted from the enlarged card. Example: a 4-unit gap along x puts the
						// arrow 2 units from the enlarged card.
						Vector3 arrowVector = transform.position - EnlargedCard.Instance.transform.position;
						Vector3 arrowVectorDirection = arrowVector.normalized;
						Vector3 arrowPosition = EnlargedCard.Instance.transform.position + arrowVectorDirection * arrowVector.magnitude / 2f;

						GrantedAbilityPresentorArrowForEnlargedCard.Show( arrowPosition );
					}
				});
				if(RWUtils.IsValid(_tweenScale, "73 _tweenScale"))
				RWUtils.CustomPlay(_tweenScale, scale_, duration);

			}, Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.DELAY_BEFORE_START);
		}

		public static void Hide()
		{
			if (RWUtils.IsNull(instance, "76 instance"))
				return;

			instance.HideInternal();
		}

		void HideInternal()
		{
			if (!_isVisible)
				return;

			_isVisible = false;

			Transform parent = GameManager.GetRealGameInstance().GetTransform();

			// The tweens, the timer and the arrow are stopped only when the parent is valid.
			// Moving out of view and deactivating happen either way.
			if (RWUtils.IsValid(parent, "86 parent_"))
			{

				if (RWUtils.IsValid(_tweenPosition, "89 _tweenPosition"))
					RWUtils.Stop(_tweenPosition);

				if (RWUtils.IsValid(_tweenScale, "94 _tweenScale"))
					RWUtils.Stop(_tweenScale);

				RWUtils.Stop(_timerCoroutine, this);

				if (RWUtils.IsValid(_thisGameCard, "101 _thisGameCard"))
				{
					_thisGameCard.transform.SetParent(parent);
				} 

				GrantedAbilityPresentorArrowForEnlargedCard.Hide();

			}
			
			transform.position = Constants.OUT_OF_VIEW;
			if(RWUtils.IsValid(_thisGameCard, "103 _thisGameCard"))
			_thisGameCard.SetCardActive(false);
		}
	}
}
