/*
 * Yes or No button on the salvage confirmation panel. Either button hides the panel first, and
 * only Yes then runs the salvage.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class CraftingAreYouSureYesNoButton : Button3DBase
	{
		public enum Type
		{
			Yes,
			No
		};

		[SerializeField]
		private Type _type;

		public void OnClick ()
		{
			CraftingAreYouSureMessage.Show (false);

			if (_type == Type.Yes) {
				SalvageButton.Salvage ();
			}
		}

	}
}
