/*
 * Works the same way as the deck-cards counter renderer. The minimum-cards object is registered
 * under State.DeckMinimumCards only when the inspector field is valid. Static Show and Hide
 * forward to the base class through the last instance to awake.
 */
using UnityEngine;
using ZalteNia;

namespace ZalteNia.DeckBuilder
{
	public class OnBoardingDeckBuilderHighlightBlackRenderer : OnBoardingHighlightBlackRendererBase
	{
	    public enum State {
	        None,
	        DeckMinimumCards,
	    }

	    [SerializeField]
	    private GameObject _deckMinimumCards = null;
	    
	    static OnBoardingDeckBuilderHighlightBlackRenderer instance;
	
	    void Awake()
	    {
	        instance = this;

			// When the field is unassigned, no entry is added for DeckMinimumCards.
			if (RWUtils.IsValid(_deckMinimumCards, "19"))
			{
				_dictionary[(int)State.DeckMinimumCards] 	= _deckMinimumCards;
			}
	    }
	
	    public static void Show(State type_) 
	    {
	       	if (RWUtils.IsNull(instance, "23"))
			{
				return;
			}
			
			instance.ShowProtected((int)type_);
	    }
	    
	    public static void Hide() 
	    {
	       	if (RWUtils.IsNull(instance, "28"))
			{
				return;
			}
			
			instance.HideProtected();
	    }
	}
}
