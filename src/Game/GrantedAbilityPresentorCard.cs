/*
 * Shows a card through one scene instance that static methods reach. Show loads the given card
 * parameters for the local player and may first spawn an effect prefab. It then activates the card
 * in the show-before-go area and schedules Hide for five seconds later. Hide reparents the card
 * under the game manager's transform, deactivates it and moves the object back to where it stood
 * at Awake. Awake must run before Show or Hide, because both read the static fields it fills.
 */
namespace Game
{
	using UnityEngine;
	using System;
	using System.Collections;

	public class GrantedAbilityPresentorCard : MonoBehaviour {


		/// <summary>
		/// These are static, so whichever instance ran Awake last decides which card every static
		/// call drives.
		/// </summary>
		private static GameCard _thisGameCard;
		private static Vector3  _startingPosition;
		[SerializeField] private GameObject _alchemistEffectPrefab  = null;
		[SerializeField] private GameObject _BlacksmithEffectPrefab = null;

		private static GrantedAbilityPresentorCard instance = null;

		void Awake()
		{
			instance = this;
			_thisGameCard    = GetComponent<GameCard>();
			_startingPosition= transform.position;
		}

		IEnumerator Start()
		{
			yield return null; // go one frame until game is initiated
			_thisGameCard.SetCardActive(false);	
		}

		public static void Show( Card.Params cardParams_, EffectType effectType_ )
		{	
			if (instance == null)
			{
				RWDebug.LogError("GrantedAbilityPresentorCard.Show: instance is null!");
				return;
			}

			_thisGameCard.Player = RWNetworkManager.GetMyPlayer();
			_thisGameCard.InitiateParams(cardParams_, true, false, false);

			// Built as a delegate so it can run at once or be handed to the timer after the
			// effect's delay. Each run schedules its own Hide.
			Action showEffect = () =>
			{
				_thisGameCard.SetCardActive(true);
				ShowBeforeGoArea.Show(_thisGameCard, false, false);
				
				GameManager.GMSetTimer(() => 
				{ 
					Hide(); 
				}, 5f );
			}; // void delegate showEffect
			

			if(effectType_ == EffectType.None)
			{
				showEffect();	
			}
			else
			{
				GameObject prefab = instance.GetEffectByType(effectType_);

				// If an effect type has no prefab assigned, the card is shown at once with no
				// delay.
				if(!prefab)
				{
					RWDebug.LogError("GrantedAbilityPresentorCard.Show: prefab_ is null!");
					showEffect();
					return;
				}

				float destroyAfter;
				float showCardAfter;

				// Example: Blacksmith spawns its prefab to be destroyed after 4 seconds and shows
				// the card after 1.6, so the card stays up until about 6.6 seconds after Show.
				instance.GetDelaysByType(effectType_, out destroyAfter, out showCardAfter);

				RWUtils.Spawn(prefab, ShowBeforeGoArea.GetEffectsContainer(), destroyAfter);

				GameManager.GMSetTimer(showEffect, showCardAfter);
			}

			
		}

		GameObject GetEffectByType( EffectType type_ )
		{
			switch (type_)
			{
				case EffectType.Alchemist:  return _alchemistEffectPrefab;
				case EffectType.Blacksmith: return _BlacksmithEffectPrefab;
			}

			return null;
		}

		void GetDelaysByType( EffectType type_, out float destroyAfter, out float showCardAfter_ )
		{
			switch (type_)
			{
				case EffectType.Alchemist:  destroyAfter = 2.5f; showCardAfter_ = 0.85f;return;
				case EffectType.Blacksmith: destroyAfter = 4.0f; showCardAfter_ = 1.6f; return;
			}

			// Fallback for any other type. Show never asks for the delays of None.
			destroyAfter = 2f;
			showCardAfter_ = 1f;
		}

		static void Hide()
		{
			if (instance == null)
			{
				RWDebug.LogError("GrantedAbilityPresentorCard.Hide: instance is null!");
				return;
			}

			// If the transform is missing, the card keeps its current parent but is still
			// deactivated and repositioned below.
			if( GameManager.GetRealGameInstance().GetTransform() == null )
            {
                RWDebug.LogError("GrantedAbilityPresentorCard.Hide: GameManager.Instance.transform is null!");
            }
            else
            {
                _thisGameCard.transform.SetParent(GameManager.GetRealGameInstance().GetTransform());
            }

			_thisGameCard.SetCardActive(false);
			// The card and this presenter sit on the same GameObject, so this resets the card's
			// own position.
			instance.transform.position = _startingPosition;
		}

		public enum EffectType
		{
			None,
			Alchemist,
			Blacksmith
		}
	}
}
