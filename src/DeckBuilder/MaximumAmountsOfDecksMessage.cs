/*
 * Shows a fixed notice through the inherited InnKeeperMessage display, callable from anywhere via
 * the static Show once a component of this type has run Awake.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class MaximumAmountsOfDecksMessage : InnKeeperMessage
	{
		private static MaximumAmountsOfDecksMessage instance;

		public MaximumAmountsOfDecksMessage() {}

		protected override void Awake()
		{
			base.Awake();
			// Each Awake overwrites this static field, so Show always targets the most recently
			// awakened component.
			instance = this;
		}

		public static void Show()
		{
			// Before any Awake has run, Show only logs an error and displays nothing.
			if (instance == null)
			{
				Debug.LogError("DeckBuilder.MaximumAmountsOfDecksMessage.Show: instance is null!");
				return;
			}

			instance.ShowInternal(true, null);
		}

		protected override string GetText()
		{
			// HE, GER and FR share the English text, and any language value not listed here yields
			// an empty string.
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				return "You have reached the maximum amounts of Decks!";
			case UserProfile.LanguageType.RU:
				return "Вы достигли максимального количества колод!";
			case UserProfile.LanguageType.HE:
				return "You have reached the maximum amounts of Decks!";
			case UserProfile.LanguageType.POR:
				return "Você alcançou o máximo de Decks!";
			case UserProfile.LanguageType.GER:
				return "You have reached the maximum amounts of Decks!";
			case UserProfile.LanguageType.FR:
				return "You have reached the maximum amounts of Decks!";
			default:
				return string.Empty;
			}
		}
	}
}
