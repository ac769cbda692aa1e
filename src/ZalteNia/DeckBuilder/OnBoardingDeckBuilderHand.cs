/*
 * Drives an onboarding hand animation in the deck builder. InitiateAnimations maps each Target
 * index to an animation clip name in the base _animations table. Static Show and Hide forward the
 * target as an int to the base class, through the last instance to awake.
 */
using UnityEngine;

namespace ZalteNia.DeckBuilder
{
	public class OnBoardingDeckBuilderHand : OnBoardingHandBase 
	{
	    public enum Target 
        {
	        None,
	        CreateDeck,
	        DragCardIntoTheDeck,
            FillDeck,
			BackButton,
	    }

	    private static OnBoardingDeckBuilderHand instance;

		public static bool IsVisible
		{
			get 
			{ 
				return instance && instance._isVisible;
			}
		}
		
		protected override void Awake()
	    {
	        base.Awake();
	        // This is set before Hide is called, so the static Hide finds the instance instead of
	        // returning early, and the hand starts hidden.
	        instance = this;

	        Hide();
	    }

	    protected override void InitiateAnimations()
	    {
	        // Target.None gets no entry, so it has no animation name here.
	        _animations[(int)Target.CreateDeck] = "Deckbuilder_CreateDeck_PressHand";
	        _animations[(int)Target.DragCardIntoTheDeck] = "Deckbuilder_DragCard_DragHand";
	        _animations[(int)Target.FillDeck] = "Deckbuilder_FillDeck_PressHand";
			_animations[(int)Target.BackButton] = "Deckbuilder_BackButton_PressHand";
		}

	    public static void Show(Target target_)
	    {
	       	if (RWUtils.IsNull(instance, "54"))
			{
				return;
			}
			
			instance.ShowProtected((int)target_);
	    }
	
	    public static void Hide()
	    {
	       	if (RWUtils.IsNull(instance, "119"))
			{
				return;
			}
			
			instance.HideProtected();
	    }
	}
}
