using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	/// <summary>
	/// Represents the button which one clicks to open the graveyard.
	/// Will open the graveyard and show more information about its 3D position.
	/// </summary>
	public class OpenGraveyardButton : UserSceneObject
	{
		#region Statics and singleton methods

		// static dictionary which holds the instances of this class keyed by Owner
		static private Dictionary<UserObject.Owner, OpenGraveyardButton> _dictionary = new Dictionary<UserObject.Owner, OpenGraveyardButton>();

		#endregion

		#region Fields
		// exposed in Unity Inspector
		[SerializeField] UnityEngine.GameObject _clickObject = null;
		[SerializeField] UnityEngine.GameObject _hoverEffect = null;
		[SerializeField] UnityEngine.GameObject _passiveEffect = null;
		[SerializeField] UnityEngine.GameObject _clickEffectPrefab = null;
		[SerializeField] UnityEngine.GameObject _cardDiedEffectPrefab = null;
		[SerializeField] UnityEngine.Transform _effectsContainer = null;
		#endregion

		#region Methods from MonoBehavior
		/// <summary>
		/// One instance per owner is registered. A later Awake for the same owner replaces the
		/// earlier one.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			// register events
			UIEventListener.Get(_clickObject).onClick += ClickObjectOnClick;
			UIEventListener.Get(_clickObject).onHover += ClickObjectOnHover;

			_dictionary[Player] = this;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Get an instance of this by a player enum. 
		/// </summary>
		static public OpenGraveyardButton Get (UserObject.Owner player_)
		{
			// An owner with no registered button gives null and an error log.
			if(!_dictionary.ContainsKey(player_))
			{
				RWDebug.LogError("OpenGraveyardButton.Get " + player_ + " is not in the dictionary!");
				return null;
			}

			return _dictionary[player_];
		}

		public void ActivateCardDiedEffect()
		{
			// The spawned effect lives 5 seconds under the effects container.
			RWUtils.Spawn(_cardDiedEffectPrefab, _effectsContainer, 5.0f, string.Empty);
		}

		public void SetPassiveEffectActive(bool bActivate_)
		{
			// The object stays active either way. Only emission follows bActivate_.
			RWUtils.SetActiveSafe(_passiveEffect, true);
			RWUtils.Emit(_passiveEffect, bActivate_);
		}

		/// <summary>
		/// Event fired when the button is clicked by the mouse.
		/// Handles the click on the button - if the graveyard is visible - close it, and vice versa.
		/// </summary>
		private void ClickObjectOnClick(UnityEngine.GameObject gameObject_)
		{
			// Clicks are ignored until the game has begun.
			if(!GameManager.MeMB.BGameHasBegan)
				return;

			UserGraveyard graveyardMB = OwnerTools.GetGraveyardMB(Player);

			RWUtils.Spawn(_clickEffectPrefab, _effectsContainer, 3.0f, string.Empty);

			// check if any graveyard is open
			if(HideGraveyardButton.GetIsVisible() == true)
			{
				// If this graveyard is the one already shown, the hide button toggles it.
				if(HideGraveyardButton.GetCurrentGraveyard() == graveyardMB)
					HideGraveyardButton.ClickMe();
				else
				{
					// Another graveyard is shown. Hide the hide button, then queue a one-off
					// callback for this graveyard's next hide before opening it.
					HideGraveyardButton.Hide();	// hide the graveyard
					graveyardMB.OnNextHideFinish += () => {
						// The callback brings back the hide button for the graveyard it last held,
						// then toggles it.
						HideGraveyardButton.Show(HideGraveyardButton.GetCurrentGraveyard());
						HideGraveyardButton.ClickMe();
					};
					OpenGraveyard(graveyardMB);
				}
			}
			else // no graveyard is open
				OpenGraveyard(graveyardMB);
		}

		private void OpenGraveyard (UserGraveyard graveyard_)
		{
			CloseGraveyardButton.Show(graveyard_);
			// The flag is set before Open so that Open can see this graveyard was opened by the
			// button.
			graveyard_.BOpenedByButton = true;
			graveyard_.Open();
		}
		
		private void ClickObjectOnHover(
			UnityEngine.GameObject gameObject_, bool isOver)
		{
			RWUtils.SetActiveSafe(_hoverEffect, isOver);
		}
		#endregion
	}
}
