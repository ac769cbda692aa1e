/*
 * Displays a notice that a combination will not work, using the same static-instance pattern as
 * the maximum-decks notice.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class NoSuchCombinationTransmuteMessage : InnKeeperMessage
	{
		private static NoSuchCombinationTransmuteMessage instance;

		public NoSuchCombinationTransmuteMessage() {}

		protected override void Awake()
		{
			base.Awake();
			// Registers this component for the static Show, and a later Awake replaces it.
			instance = this;
		}

		public static void Show()
		{
			// Calling Show before any Awake logs an error and returns without showing anything.
			if (instance == null)
			{
				Debug.LogError("DeckBuilder.NoSuchCombinationTransmuteMessage.Show: instance is null!");
				return;
			}

			instance.ShowInternal(true, null);
		}

		protected override string GetText()
		{
			// Only RU and POR get their own wording, and an unlisted language value yields an
			// empty string.
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				return "This combination will not work.";
			case UserProfile.LanguageType.RU:
				return "Эта комбинация не сработает.";
			case UserProfile.LanguageType.HE:
				return "This combination will not work.";
			case UserProfile.LanguageType.POR:
				return "Esta combinação não funcionará.";
			case UserProfile.LanguageType.GER:
				return "This combination will not work.";
			case UserProfile.LanguageType.FR:
				return "This combination will not work.";
			default:
				return string.Empty;
			}
		}
	}
}
