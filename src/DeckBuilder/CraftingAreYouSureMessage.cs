/*
 * Confirmation panel for salvaging, kept as a static singleton set in Awake. Show slides it in or
 * out using the base panel's animation and logs an error when no instance exists.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class CraftingAreYouSureMessage : MenuPanel
	{
		private static CraftingAreYouSureMessage instance;

		protected override void Awake ()
		{
			base.Awake ();

			instance = this;
		}

		public static void Show (bool show_, System.Action onYes_ = null)
		{
			if (instance == null) {
				RWDebug.LogError ("CraftingAreYouSureMessage.Show: instance is null!");
				return;
			}
			
			instance.ShowAnimate (show_);
		}

		protected override Vector3 GetShowPosition ()
		{
			// The panel's shown position is fixed at the origin on x and y, with a depth of 31.11.
			return new Vector3 (0.0f, 0.0f, 31.11f);
		}
	}
}
