/*
 * Adds the counter object to the base class's _dictionary under State.DeckCardsCounter. Static
 * Show and Hide pass through the last instance to awake and return early when there is none.
 */
using UnityEngine;
using ZalteNia;



public class OnBoardingDeckBuidllerHighlightBlackRenderer : OnBoardingHighlightBlackRendererBase
{
	public enum State {
		None,
		DeckCardsCounter,
	}

	[SerializeField]
	private GameObject _deckCardsCounter = null;
	
	static OnBoardingDeckBuidllerHighlightBlackRenderer instance;

	void Awake()
	{
		// Each Awake overwrites this static field, so the most recent instance receives every
		// static call.
		instance = this;
		
		if (RWUtils.IsValid(_deckCardsCounter, "19"))
		{
			_dictionary[(int)State.DeckCardsCounter] 	= _deckCardsCounter;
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
