/*
 * Shows tutorial tip bubbles. Each tip's text, stay duration and position come from static tables
 * keyed by tip type and filled once. Each text is taken from the multilanguage manager, with a
 * built-in English fallback when the helper check flags the result. The first instance to wake
 * claims the static slot and fills the tables. The static Show copies one type's entries into the
 * text mesh and the base TweenMessage fields before starting the show, and HideNow dismisses the
 * tip at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;
using TMPro;


public class TutorialTip : TweenMessage
{
	/// <summary>
	/// Text mesh that receives the tip text on each show.
	/// </summary>
	[SerializeField] private TextMeshPro _textMesh_text;

	/// <summary>
	/// Every entry in _durations is set to this value.
	/// </summary>
	private const int FOREVER_OR_TILL_HIDE_MANUALLY = -1;

	#region STATIC
	private static TutorialTip instance;
	public static bool IsTipVisible {get {return instance && instance.IsVisible;}}

	/// <summary>
	/// Static, so the tables outlive any one instance. A type missing from a table keeps whatever
	/// text, duration or position the previous show left.
	/// </summary>
	private static Dictionary<Type, string> _texts = new Dictionary<Type, string> ();
	private static Dictionary<Type, float> _durations = new Dictionary<Type, float> ();
	private static Dictionary<Type, Vector3> _positions = new Dictionary<Type, Vector3> ();

	public enum Type
	{
		FirstTutorialTip,
		SomeUnitsHaveAbilities,
		SpellsExplanation,
		AffiliationExplanation,
		YouMayPassNow,
		YouHaveWonFirstRound,
		HeroesExplanation,
		GraveyardExplanation,
		TargetingTip,
	}
	#endregion


	#region INIT
	protected override void Awake ()
	{
		// Only the first instance initialises. A later TutorialTip skips even base.Awake and never
		// becomes the instance.
		if (instance == null)
		{
			base.Awake ();
			instance = this;
			InitiateDictionaries ();
			_bAllowMultiple = true;
		}
	}
	#endregion


	#region DICTIONARIES
	private void InitiateDictionaries ()
	{
		// The tables are static and survive across instances, so they are filled only once. Each
		// stored text is whatever the multilanguage manager returned at that first fill.
		if (_texts.Count > 0) {return;}

		//### First Tutorial Tip
		string sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "FirstTip"});
		// Keeps the looked-up string unless the helper check flags it, in which case the English
		// fallback is stored. Each tip below repeats this pattern with its own key path.
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "37") ? sText : "Hello and welcome to Ixvenex!\nYou start the game by placing a Unit on the battlefield. Every Unit has a Power value. The player with the most Total Power at the end of the round, wins the round.";
		_texts[Type.FirstTutorialTip] = sText;
		_durations[Type.FirstTutorialTip] = FOREVER_OR_TILL_HIDE_MANUALLY;
		// All tips sit at z 34 and x -5.5 except GraveyardExplanation at x 5.5.
		// SomeUnitsHaveAbilities uses y 3 and the rest use y -3.
		_positions[Type.FirstTutorialTip] = new Vector3 (-5.5f, -3, 34);


		//### Some Units have Abilities Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "SomeUnits"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "43") ? sText : "Some Units have Abilities. They will play an important part in the game.";
		_texts[Type.SomeUnitsHaveAbilities] = sText;
		_durations[Type.SomeUnitsHaveAbilities] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.SomeUnitsHaveAbilities] = new Vector3 (-5.5f, 3, 34);


		//### Spells Explanation Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "Spells"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "49") ? sText : "Spells have no Power but they can affect anything from a Unit up to the entire Battlefield.";
		_texts[Type.SpellsExplanation] = sText;
		_durations[Type.SpellsExplanation] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.SpellsExplanation] = new Vector3 (-5.5f, -3, 34);


		//### Affiliation Explanation Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "Affiliation"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "55") ? sText : "Each Unit has its own Affiliation, whether it's Strength, Agility or Intelligence.\nThe Affiliation indicates where the Unit can be placed on the Battlefield.";
		_texts[Type.AffiliationExplanation] = sText;
		_durations[Type.AffiliationExplanation] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.AffiliationExplanation] = new Vector3 (-5.5f, -3, 34);


		//### You May Pass Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "MayPass"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "61") ? sText : "Your Opponent has Passed. You can press Pass at any point in the match. When doing so, you effectively end your Round.\nHold down the PASS button to do so.";
		_texts[Type.YouMayPassNow] = sText;
		_durations[Type.YouMayPassNow] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.YouMayPassNow] = new Vector3 (-5.5f, -3, 34);


		//### You Won Tip!
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "WonRound"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "67") ? sText : "You have won the first round. The match is played in a best-of-3 rounds. At the beginning of the next rounds, each player draws 2 cards.";
		_texts[Type.YouHaveWonFirstRound] = sText;
		_durations[Type.YouHaveWonFirstRound] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.YouHaveWonFirstRound] = new Vector3 (-5.5f, -3, 34);


		//### Heroes Explanation Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "Heroes"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "73") ? sText : "Heroes, like Spells and Units, are additional cards you can use during the match.\nClick or Drag your Hero in order to use its Ability!";
		_texts[Type.HeroesExplanation] = sText;
		_durations[Type.HeroesExplanation] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.HeroesExplanation] = new Vector3 (-5.5f, -3, 34);


		//### Graveyard Explanation Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "Graveyard"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "79") ? sText : "A Unit is sent to the Graveyard when destroyed or when the round ends. Many Abilities can affect the Graveyard during the match.";
		_texts[Type.GraveyardExplanation] = sText;
		_durations[Type.GraveyardExplanation] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.GraveyardExplanation] = new Vector3 (5.5f, -3, 34);


		//### Targeting Tip
		sText = RWUIMultilanguageManager.GetString (new string[]{"Scenes", "Tutorial", "Tips", "Targeting"});
		sText = !RWUtils.GetIsNullOrEmptyForMultilanguage (sText, "85") ? sText : "Some cards can target other cards with their effects. If a card can be targeted it will have a blue glow.";
		_texts[Type.TargetingTip] = sText;
		_durations[Type.TargetingTip] = FOREVER_OR_TILL_HIDE_MANUALLY;
		_positions[Type.TargetingTip] = new Vector3 (-5.5f, -3, 34);
	}
	#endregion


	#region SHOW
	public static void Show (Type type_, System.Action onHideFinish_ = null)
	{
		// Calls made before an instance has registered return without showing.
		if (RWUtils.IsNull (instance, "TutorialTip.Show")) {return;}
		instance.ShowTipInternal (type_, onHideFinish_);
	}

	private void ShowTipInternal (Type type_, System.Action onHideFinish_)
	{

		// Puts the object on the proper camera layer list before any content is set.
		RWUtils.AddToProperCameraLayerList (gameObject);

		// The text, duration and position must all be copied before ShowProtected is called, since
		// they are written into fields it reads from the instance.
		if (_texts.ContainsKey (type_))
		{
			// Writes to the registered instance's mesh, which is this same object when called
			// through the static Show.
			RWUtils.RWSetTextMultilanguage (instance._textMesh_text, _texts[type_], "100");
		}

		if (_durations.ContainsKey (type_))
		{
			_stayDuration = _durations[type_];
		}

		if (_positions.ContainsKey (type_))
		{
			_position = _positions[type_];
		}

		// onHideFinish_ is handed through unchanged to the base show.
		ShowProtected (true, onHideFinish_);
	}
	#endregion


	#region HIDE
	public static void HideNow ()
	{
		// Returns quietly when no instance has registered.
		if (RWUtils.IsNull (instance, "1")) {return;}
		instance.HideImmediately ();
	}
	#endregion
}
