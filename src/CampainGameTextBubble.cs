/*
 * Shows a single persistent speech bubble for campaign dialogue, chosen by the Type enum. The
 * first instance to wake becomes the static singleton and fills three static tables once: the text
 * for each type, an optional delay before showing, and optional extra time after the clip. Callers
 * run ShowCoroutine, which waits the before-delay, calls ShowImplement, then waits for the clip to
 * start, for its length plus the after-delay, and for the hide duration. ShowImplement looks up
 * the Inspector Bubble entry for the type to pick the voice clip and the player-side or
 * opponent-side layout, then hands timing to the inherited show logic.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CampainGameTextBubble : InnKeeperMessage {
    /// <summary>
    /// Inspector entry pairing a message type with its voice clip; bInnkeeperMessage true selects
    /// the player-side layout in SetPlayerOrAOpponentPosition, false the opponent side.
    /// </summary>
    [Serializable]
    public class Bubble {
        public bool                           bInnkeeperMessage = false;
        public CampainGameTextBubble.Type    type              = CampainGameTextBubble.Type.Stage1PlayerWinMessage;
        /// <summary>
        /// Becomes _showSound, whose length sets the stay duration in ShowImplement and the wait in
        /// ShowCoroutine.
        /// </summary>
        public AudioClip                     audioClip         = null;
    }

    //since innkeeper and Rhanger and Enemy Queen are the same game object, i use this bool in order to say this innkeeper message,
    //Rhanger message, or Enemy Queen, message and not the other
    public enum Type {
		/// <summary>
		/// Unity serializes these values by integer index in _bubbles, so inserting or reordering
		/// members would remap saved Bubble entries.
		/// </summary>
		Stage1PlayerWinMessage,
        Act1InnkeeperBeginMessage,
        Act1WitchQueenBeginMessage,
        Act1WitchQueenRound1Message,
        Act2Round1InnkeeperBeginMessage,
        Act2Round1RhinomerBeginMessage,
        Act2Round1RhinomerGorgatzhulMessage, // both innkeeper and Rhinomer on this one
        Act2Round1InnkeeperSecondMessage,
        Act2Round1RhinomerThirdMessage,
        Act2Round2InnkeeperAbilityUse,
        Act2Round2RhinomerEndRound2Message,
        Act2Round3RhinomerEndMessage,
        Act2Round3InnkeeperEndMessage,
        Act3Round1RhangerBeginMessage,
        Act3Round1InnkeeperRedrawCardsMessage,
        Act3Round1InnkeeperRhangerIsAnArchonMessage,
        Act3Round1RhangerRedrawCardsMessage,
        Act3RhangerSecondWinConditionMessage,
        Act3InnkeeperFirstLoseConditionMessage,
        Act3Round2RhangerDominationSpellMessage,
        Act3Round2InnkeeperDominationSpellMessage,
        Act3RhangerFirstWinConditionMessage,
        Act2Round2InnkeeperEndMessage,
        Act3Round3RhangerHeroAbilityMessage,
        Act3Round3InnkeeperHeroAbilityMessage,
        Act3Round3RhangerEndMessage,
        Act3Round3InnkeeperEndMessage,
        InnkeeperEndGameByDrawMessage,
        Act3InnkeeperSecondLoseConditionMessage,
    }

    [SerializeField] TextMeshPro  _textMesh_text    = null;
    [SerializeField] UISprite _sprite_bubble     = null;
    /// <summary>
    /// Set only by the first Awake; every static method goes through it, and Initiate reads the
    /// bubble list from it.
    /// </summary>
    static      CampainGameTextBubble  instance            = null;
    /// <summary>
    /// Searched by type with List.Find, so only the first entry per type counts; a type with no
    /// entry makes Initiate log an error and return early.
    /// </summary>
    [SerializeField] List<Bubble>       _bubbles             = new   List<Bubble>();


    /// <summary>
    /// Both layouts share x and z and differ only in y; SetPlayerOrAOpponentPosition copies one of
    /// them into the inherited _position.
    /// </summary>
    Vector3   _playerPossition      = new   Vector3   (4.88f, -2f   , 39.49f);
    Vector3   _opponentPossition    = new   Vector3   (4.88f, 2.97f , 39.49f);


    /// <summary>
    /// Static so they outlive any instance; types missing from _delaysBefore or _delaysAfter get no
    /// wait before and zero extra time after.
    /// </summary>
    static  Dictionary<CampainGameTextBubble.Type, string>  _texts              = new   Dictionary<CampainGameTextBubble.Type, string>  ();
    static  Dictionary<CampainGameTextBubble.Type, float>   _delaysBefore       = new   Dictionary<CampainGameTextBubble.Type, float>   ();
    static  Dictionary<CampainGameTextBubble.Type, float>   _delaysAfter        = new   Dictionary<CampainGameTextBubble.Type, float>   ();

    /// <summary>
    /// A second copy, for example from reloading a scene that contains one, destroys its own game
    /// object before base.Awake runs, so only the surviving singleton is initialised.
    /// </summary>
    protected override void Awake() {

        if (instance == null) {
         
            base.Awake  ();

            instance              = this;
            DontDestroyOnLoad(gameObject);


            InitiateTexts();

            _bAllowMultiple = true;

        }
        else
            Destroy(gameObject);
    }



    /// <summary>
    /// The Count check keeps the static tables from being filled twice. Types with no text entry,
    /// such as the two witch queen types, leave the text mesh showing whatever it last held.
    /// </summary>
    void InitiateTexts() {

        if (_texts.Count > 0)
           return;

        //innkeeper
        _texts[Type.InnkeeperEndGameByDrawMessage] = "Maybe next time Runeseeker";


        _texts[Type.Stage1PlayerWinMessage]               = "Hmm. It seems you're out of cards Runeseeker." +
                                                            "\nFortunately, the gods smile upon you, your power seems greater than your foe!";

        //innkeeper
        _texts[Type.Act1InnkeeperBeginMessage]               = "The challange begins! " +
                                                              "\nTime to test your mettle!";

        //innkeeper
        _texts[Type.Act2Round1InnkeeperBeginMessage]     = "Your next opponent is Rhinomer of the Black Peaks. I'm going to take some distance now...";

        //Rhinomer
        _texts[Type.Act2Round1RhinomerBeginMessage]    = "All hail the Ivory King!";

        // both innkeeper and Rhinomer

        _delaysBefore[Type.Act2Round1RhinomerGorgatzhulMessage]   = 0f;
        _texts[Type.Act2Round1RhinomerGorgatzhulMessage]          = "Now you will feel the wrath of the Forest Troll!";
        // A negative value shortens the wait after the clip: ShowCoroutine waits clip length plus
        // this, so a 5 s clip is followed by 3 s before the hide wait.
        _delaysAfter[Type.Act2Round1RhinomerGorgatzhulMessage]    = -2f;

        //innkeeper
        _delaysBefore[Type.Act2Round1InnkeeperSecondMessage]  = 0.25f;        
        _texts[Type.Act2Round1InnkeeperSecondMessage]         = "Don't let the powerful unit he placed there scare you, Just bait him with your weaker cards so you can gain an advantage next round!";

        //Rhinomer
        _texts[Type.Act2Round1RhinomerThirdMessage]           = "I can break you like a twig.";

        //innkeeper
        _texts[Type.Act2Round2InnkeeperAbilityUse]            = "You have drawn a card with an ability! Wait for Rhinomer to play an enemy strength unit and use the ability to steal it's power";

        //Rhinomer
        _texts[Type.Act2Round2RhinomerEndRound2Message]       = "Not even Baeron himself could challange me!";

        //Rhinomer
        _texts[Type.Act2Round3RhinomerEndMessage]             = "How can a rabbit defeat a lion!?";

        //innkeeper
        _texts[Type.Act2Round3InnkeeperEndMessage]            = "That will show him size isn't everything. Well done Runeseeker!";

        //Rhanger
        _texts[Type.Act3Round1RhangerBeginMessage]            = "I am Rhanger, Archon of this land. Bow down before your superior.";

        //innkeeper
        _texts[Type.Act3Round1InnkeeperRedrawCardsMessage]          = "Wow, those cards you have doesn't look too good, luckily you can replace some of them.";

        //innkeeper
        _texts[Type.Act3Round1InnkeeperRhangerIsAnArchonMessage]    = "Rhanger is an Archon, that's another word for 'Full of Hot Air!' Errr… But don't tell him I told you that...";

        //Rhanger
        _texts[Type.Act3Round1RhangerRedrawCardsMessage]            = "I do not need to replace my cards. I have everything I need to win this battle";

        //Rhanger
        _texts[Type.Act3RhangerSecondWinConditionMessage]     = "Everybody obeys my command. Who are you to question my authority.";

        //innkeeper
        _texts[Type.Act3InnkeeperFirstLoseConditionMessage]   = "Don't let Rhanger's taunt sway you. You are getting stronger with every challenge, Runeseeker.";

        //Rhanger
        _texts[Type.Act3Round2RhangerDominationSpellMessage]      = "My court, my rules!";

        //innkeeper
        _texts[Type.Act3Round2InnkeeperDominationSpellMessage]    = "Hey, that's cheating!";

        //Rhanger
        _texts[Type.Act3RhangerFirstWinConditionMessage]      = "You really think you can face an Archon and win?";

        //innkeeper
        _texts[Type.Act2Round2InnkeeperEndMessage]            = "Steel your mind and body, Runeseeker. You have one more round to win";

        //Rhanger
        _delaysBefore[Type.Act3Round3RhangerHeroAbilityMessage] = ZalteNia.TurnChangeNotifierDisplay.GetTotalDuration() + Constants.DELAY_BEFORE_TURN_CHANGE_NOTIFIER;
        // The before-delay set just above is computed once, when the tables are filled, so later
        // changes to the notifier duration are not picked up.
        _texts[Type.Act3Round3RhangerHeroAbilityMessage]      = "Enough, I shall take matters into my own hands.";

        //innkeeper
        _delaysBefore[Type.Act3Round3InnkeeperHeroAbilityMessage] = Constants.DELAY_BEFORE_TURN_CHANGE_NOTIFIER;
        _texts[Type.Act3Round3InnkeeperHeroAbilityMessage]    = "Here, take this Runeseeker! I've been keeping this card for a special occasion. I think this qualifies as one!";
        // This replaces the constant assigned two lines up, so this message waits 1 second before
        // showing.
        _delaysBefore[Type.Act3Round3InnkeeperHeroAbilityMessage] = 1;

        //Rhanger
        _texts[Type.Act3Round3RhangerEndMessage]              = "Impossible, you will pay for this!";

        //innkeeper
        _texts[Type.Act3Round3InnkeeperEndMessage]             = "Amazing! Are you the one I sought all this time?";

        _texts[Type.Act3InnkeeperSecondLoseConditionMessage] = "Well… you did face an Archon. Perhaps you'll win next time.";
    }

    /// <summary>
    /// Editor context-menu helper that also moves the transform, so each layout can be previewed
    /// outside play mode.
    /// </summary>
    [ContextMenu("LoadPlayerPosition")]
    void LoadPlayerPosition(){


        SetPlayerOrAOpponentPosition(true);
        transform.localPosition = _playerPossition;



    }

    [ContextMenu("LoadOpponentPosition")]
    void LoadOpponentPosition(){


        SetPlayerOrAOpponentPosition(false);
        transform.localPosition = _opponentPossition;
    }

    /// <summary>
    /// Player side puts the text at y -3.9, flips the sprite horizontally with no rotation and puts
    /// it at y -39.1; opponent side puts the text at y -65.03 and leaves the sprite unflipped but
    /// rotated -180 degrees about z at y -33.03. The root transform isn't moved here; only the
    /// inherited _position target is stored.
    /// </summary>
    void SetPlayerOrAOpponentPosition(bool bPlayer_) {
        _position = bPlayer_ ? _playerPossition : _opponentPossition;
        float y = bPlayer_ ? -3.9f : -65.03f;
        _textMesh_text.transform.localPosition = new Vector3(
            _textMesh_text.transform.localPosition.x, 
            y,
            _textMesh_text.transform.localPosition.z);
        
        _sprite_bubble.flip = bPlayer_ ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
        // Sets world rotation, not local, so the parent's rotation does not add to it.
        _sprite_bubble.transform.rotation = bPlayer_ ? Quaternion.identity : Quaternion.Euler(0,0, -180) ;
		y = bPlayer_ ? -39.1f : -33.03f;
		_sprite_bubble.transform.localPosition = new Vector3(
            _sprite_bubble.transform.localPosition.x, 
            y, 
            _sprite_bubble.transform.localPosition.z);
        
    }

    void Initiate(CampainGameTextBubble.Type type_) {

        if (_texts.ContainsKey(type_))
            _textMesh_text.text = _texts[type_];

        
        Bubble  bubble = instance._bubbles.Find(dBubble_ => dBubble_.type == type_);

        // Returning here leaves _showSound and the layout from the previous message in place, and
        // ShowImplement then uses them.
        if (bubble == null) {

            Debug.LogError("TutorialGameInKeeperTextBubble.Initiate: bubble_ is null!");
            return;

        }

        _showSound = bubble.audioClip;


        SetPlayerOrAOpponentPosition(bubble.bInnkeeperMessage);
            
    }

    /// <summary>
    /// Yielding on this coroutine blocks for the whole life of one message, which lets callers
    /// sequence dialogue. After showing it waits clip length + after-delay + hide duration + 0.1 s;
    /// a 4 s clip, no after-delay and a 0.5 s hide give 4.6 s.
    /// </summary>
    public static System.Collections.IEnumerator ShowCoroutine(Type type_, System.Action onHideFinish_ = null) {

        if (_delaysBefore.ContainsKey(type_)) {
            yield return CoroutinesYieldsCollection.GetForDuration(_delaysBefore[type_]);
        }

        float delayAfter_ = 0;
        if (_delaysAfter.ContainsKey(type_)) {
            delayAfter_ = _delaysAfter[type_];
        }

        ShowImplement(type_, onHideFinish_);

        // Polls each frame until the clip handler reports playback, so the clip-length wait starts
        // when the sound actually begins, not at the show call.
        while (!instance.MyClipHandler.IsPlaying) {
            yield return null;
        }

        yield return CoroutinesYieldsCollection.GetForDuration(instance.MyClipHandler.clip.length + delayAfter_);

        yield return CoroutinesYieldsCollection.GetForDuration(instance.GetHideDuration() + 0.1f);


    }

    public static void ShowImplement(Type type_, System.Action onHideFinish_ = null) {

        if (RWUtils.IsNull(instance, "1"))
            return;

        instance.Initiate(type_);

        // Stay time is the voice clip length plus the inherited show and hide animation time, so
        // the bubble stays up at least as long as the line is spoken.
        instance._stayDuration = instance._showSound.length + instance.GetShowAndHideDuration();


        instance.ShowProtected(true, onHideFinish_);
    }

    public static void HideNow() {


        if (RWUtils.IsNull(instance, "1"))
            return;

        // Hides at once and passes no completion callback.
        instance.HideImmediately(null);
    }

}
