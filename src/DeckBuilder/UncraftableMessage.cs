/*
 * Static singleton notice that a card cannot be crafted. Show enables its content and plays the
 * position tween forward. Hide plays the tween in reverse and disables the content once the
 * tween's duration has passed. _bVisible records the latest request, so a Show during the
 * slide-out keeps the content visible.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class UncraftableMessage : MonoBehaviour
	{
		[SerializeField]
		private GameObject _content;

		private TweenPosition _tweenPosition;
		private static UncraftableMessage instance;
		/// <summary>
		/// Reflects the last Show or Hide call, not the tween's progress.
		/// </summary>
		private bool _bVisible;

		private void Awake ()
		{
			instance = this;

			_tweenPosition = GetComponent <TweenPosition> ();
		}

		private void Start ()
		{
			ShowContent (false);
		}

		public static void Show ()
		{
			RWUtils.Do (instance, "1", (x) => {
				x._bVisible = true;
				x.ShowContent (true);
				x.PlayTweenIn ();
			});
		}

		public static bool GetIsVisible ()
		{
			if (RWUtils.IsNull (instance, "1")) {
				return false;
			}
			return instance._bVisible;
		}

		private void PlayTweenIn ()
		{
			_tweenPosition.PlayForward ();
		}

		private void PlayTweenOut ()
		{
			// The content is disabled after the reverse tween's duration, but only if no Show has
			// set _bVisible back to true in the meantime.
			RWUtils.SetTimer (this, () => {
				if (!_bVisible) {
					ShowContent (false);
				}
			}, _tweenPosition.duration);
			_tweenPosition.PlayReverse ();
		}

		private void ShowContent (bool bShow_)
		{
			_content.SetActive (bShow_);
		}

		public static void Hide ()
		{
			RWUtils.Do (instance, "1", (x) => {
				x.PlayTweenOut ();
				// The flag is cleared right after the timer is scheduled; the timer reads it only
				// when it fires later.
				x._bVisible = false;
			});
		}
	}
}
