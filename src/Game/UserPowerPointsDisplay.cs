/*
 * Shows a player's board power-point total in a coloured label. When asked, it animates the change
 * since the last animated value with a one-second burst and a floating delta.
 */
namespace Game
{
	using UnityEngine;
	using TMPro;

	public class UserPowerPointsDisplay : UserSceneObject
	{
		[SerializeField] TextMeshPro _label = null;
		[SerializeField] PowerPointsChangeAnimator _powerPointsPlusIndicator = null;
		[SerializeField] GameObject _burstEffect = null;

		int _lastPowerPointsValue = 0;

		public void SetPowerPoints(int points_, Color color_, bool bAnimate_)
		{
			// _lastPowerPointsValue changes only on animated calls, so the next animated delta is
			// measured from the older value. Example: last value 5, a silent set to 8, then an
			// animated set to 9 animates +4.
			if ( bAnimate_ && _lastPowerPointsValue != points_)
			{
				AnimateChange(points_ - _lastPowerPointsValue);
				_lastPowerPointsValue = points_;
			}

			if(RWUtils.IsValid(_label, "25 _label"))
			{
				_label.color = color_;
				// Negative values are clamped to 0. The upper bound is the value itself, so
				// positive values pass unchanged; only the label is clamped.
				points_= Mathf.Clamp( points_, 0, points_ );
				_label.text = points_.ToString();
			}
		}

		void AnimateChange( int amount_ )
		{
			if (RWUtils.IsValid(_burstEffect, "33 _burstEffect"))
			{
				_burstEffect.SetActive(true);
				GameManager.GMSetTimer(() => 
				{
					_burstEffect.SetActive(false);
				}, 1f);
			}

			if(RWUtils.IsValid(_powerPointsPlusIndicator, "39 _powerPointsPlusIndicator"))
				_powerPointsPlusIndicator.AnimateChange(amount_);
		}

		public void Reset()
		{
			_lastPowerPointsValue = 0;
		}

		public void RefreshBoardDisplayPowerPoints( bool bAnimate_ )
		{
			int totalPowerPoints = UserBoardFunctions.GetTotalPowerPoints(OwnerTools.GetBoard(Player));
			Color color_ = OwnerTools.GetBoardMB(Player).GetColorForPowerPoints();
			SetPowerPoints(totalPowerPoints, color_, bAnimate_);
		}
	}
}
