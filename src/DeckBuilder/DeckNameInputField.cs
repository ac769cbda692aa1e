/*
 * Static singleton input field for the current deck's name. Until the user types, it shows a
 * localized "Enter Name" placeholder, and that placeholder is refreshed when the language changes.
 * Once the user edits the field, each change is written to DeckBuilderDeck.CurrentDeck.Name. The
 * field is hidden by moving it off screen and shown again by restoring the local position it had
 * at Awake.
 */
using UnityEngine;

namespace DeckBuilder
{
	public class DeckNameInputField : RWInputField
	{
		private bool _bWaitingForUserToEnterText;
		private static DeckNameInputField instance;
		/// <summary>
		/// Captured in Awake before the first hide, so ShowInternal(true) can put the field back in
		/// its scene-authored place.
		/// </summary>
		private Vector3 _defaultPosition = Vector3.zero;

		/// <summary>
		/// While this is false, SetName returns at once, so writing the placeholder neither renames
		/// the deck nor ends the waiting state.
		/// </summary>
		private bool _bListenToChangedTextEvent = true;

		public static DeckNameInputField Instance {
			get {
				return instance;
			}
		}

		protected override void Awake ()
		{
			base.Awake ();

			instance = this;

			_defaultPosition = transform.localPosition;
			// The field starts hidden, and only after its default position has been stored.
			Show (false);
		}

		public static void SetInitialEnterNameValue ()
		{
			if (RWUtils.IsNull (instance, "24")) {
				return;
			}
			instance.SetInitialEnterNameValueInternal ();
		}

		private void SetInitialEnterNameValueInternal ()
		{
			// The listener is switched off around the refresh and back on afterwards, so the
			// placeholder is written as display text only.
			_bListenToChangedTextEvent = false;
			_bWaitingForUserToEnterText = true;
			RefreshTextsToFitCurrentLanguage ();
			_bListenToChangedTextEvent = true;
		}

		public static void RefreshTextsToFitCurrentLanguage ()
		{
			if (RWUtils.IsNull (instance, "36")) {
				return;
			}
			instance.RefreshTextToFitCurrentLanguageInternal ();
		}

		private void RefreshTextToFitCurrentLanguageInternal ()
		{
			// The text is replaced only while the placeholder is showing, so a name the user typed
			// survives a language change.
			if (_bWaitingForUserToEnterText) {
				string enterName = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "EnterName");
				enterName = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (enterName, "Enter Name", "34");
				Value = enterName;
			}
		}

		public static void Show (bool show_)
		{
			if (RWUtils.IsNull (instance, "22 show_")) {
				return;
			}
			instance.ShowInternal (show_);
		}

		private void ShowInternal (bool show_)
		{
			if (show_ == true) {
				transform.localPosition = _defaultPosition;
			} else {
				// Hiding uses the world-space OUT_OF_VIEW position, while showing restores the
				// stored local position.
				transform.position = Constants.OUT_OF_VIEW;
			}
		}

		protected override void OnChange ()
		{
			SetName (ValueInternal);
		}

		public void SetName (string name_)
		{
			if (_bListenToChangedTextEvent == false) {
				return;
			}

			// The first real edit ends the placeholder state for good, so later language refreshes
			// leave the text alone.
			_bWaitingForUserToEnterText = false;

			if (DeckBuilderDeck.CurrentDeck != null) {
				DeckBuilderDeck.CurrentDeck.Name = name_;
			}
		}

		public static string Value {
			get {
				if (RWUtils.IsNull (instance, "41 instance")) {
					return string.Empty;
				}
				return instance.ValueInternal;
			}
			set {
				if (RWUtils.IsNull (instance, "46 instance")) {
					return;
				}
				instance.ValueInternal = value;
			}
		}
	}
}
