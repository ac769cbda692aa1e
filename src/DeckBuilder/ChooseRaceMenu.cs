/*
 * Race selection menu. Show enables ChooseRaceButton clicks and animates in; Hide animates out and
 * then calls the given callback. Showing or hiding also creates or destroys the menu's VFX. During
 * new-hero onboarding, each animation ends by pointing the instruction hand at the onboarding
 * race's button and limiting UI events to it, and the back collider does nothing.
 */
using System;
using UnityEngine;
using ZalteNia.DeckBuilder;

namespace DeckBuilder
{
	public class ChooseRaceMenu : MenuPanel
	{
		#region Properties
		public static ChooseRaceMenu Instance { get; private set; }
		#endregion


		#region Members
		//--------------------------------------
		// Serialized
		//--------------------------------------
		[SerializeField]
		private VFXs_ChooseRaceMenu chooseRaceMenu_VFXs;
		#endregion


		#region Methods
		//--------------------------------------
		// MonoBehaviour Methods
		//--------------------------------------
        protected override void Awake()
		{
			base.Awake();

			Instance = this;
		}

		//--------------------------------------
		// Methods
		//--------------------------------------
		public static void Show()
		{
			ChooseRaceButton.BCanBeClicked = true;
			Instance.ShowAnimate(true);
		}

		public static void Hide(Action onFinish_)
		{
			if (Instance.IsNull("1"))
				return;
			
			Instance.ShowAnimate(false, onFinish_);
		}

		protected override void ShowImplement(bool bShow_)
		{
			// Wrapped in RWUtils.Try so the base show or hide still runs after a VFX failure.
			RWUtils.Try("1", () =>
				{
					if (bShow_)
						chooseRaceMenu_VFXs.AwakeVFX();
					else
						chooseRaceMenu_VFXs.DestroyVFX();
				});

			base.ShowImplement(bShow_);
		}

		public override void ShowAnimate(bool bShow_, Action onFinish_ = null)
		{
			if (DeckBuilderOnBoardingManager.IsOnboardingNewHero)
			{
				var race = DeckBuilderOnBoardingManager.OnBoardingNewHeroRace;

				// Added whether showing or hiding. If the race's button cannot be found, the event
				// constraint is cleared instead.
				onFinish_ += () => 
				{
					var chooseRace_btn = ChooseRaceButton.All.Find(x => 
						x.IsValid("1") &&
						x.MyRace == race);
					
					if (chooseRace_btn.IsNull("2"))
					{
						UICamera.constraintEventsTo = null;
						return;
					}

					InstructionsHand.ShowTap(chooseRace_btn.transform.position);
					InstructionsHand.SetLayer("Menus");

					UICamera.constraintEventsTo = chooseRace_btn.gameObject;
				};
			}

			base.ShowAnimate(bShow_, onFinish_);
		}
		#endregion



		#region Disables
		protected override void OnBackClickColliderClick()
		{
			// Before the first onboarding is finished, backing out brings back the create-deck
			// hand, partial click blocker and message, then falls through to the checks below.
			if (!UserProfile.BFinishedFirstOnBoarding )
			{
				OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.CreateDeck);
                OnBoardingDeckBuilderPartialClickBlocker.Show( OnBoardingDeckBuilderPartialClickBlocker.State.CreateDeck );
                OnBoardingDeckBuilderSmallMessage.Show( OnBoardingDeckBuilderSmallMessage.Type.CreateDeck );
			}

			if (DeckBuilderOnBoardingManager.IsOnboardingNewHero)
				return;
			
			base.OnBackClickColliderClick();
		}

		protected override Vector3 GetShowPosition()
		{
			return Constants.DECKBUILDER.GetRaceMenuPosition();
		}
		#endregion
	}
}
