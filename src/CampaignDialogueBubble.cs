/*
 * Shows one line of campaign chatter in a speech bubble. SetDialogue looks up the line by
 * MessageType and the current UserProfile language. It writes the line into the TextMeshPro under
 * _tmProRect, fetches a clip from CampaignSoundStorageManager and derives _stayDuration from that
 * clip. It then applies the Inspector layout for that message, or restores the bubble and text
 * layout captured in Awake. Show stores a one-shot callback and hands CallOnFinish to the
 * inherited ShowInternal, and CallOnFinish clears the slot before running the callback. Awake has
 * to run before SetDialogue so the default layout exists to fall back on, and any SetStayDuration
 * call must come after SetDialogue, which rewrites the duration.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System;

/// <summary>
/// Stores all dialogues for the campaign mode NPC chatter and tween animates them
/// </summary>
public class CampaignDialogueBubble : TweenMessage
{
    #region Enums.

    /// <summary>
    /// Values are implicit integers counted from 0 in declaration order, 113 of them running 0 to
    /// 112. Unity stores serialized enum fields such as ExtraAdjustments.message as that integer.
    /// Inserting, removing or reordering an entry therefore shifts what every saved Inspector entry
    /// after it points at, which is why new lines go at the end.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Win and lose groups hold exactly one entry per chapter 1 to 10, so a value is the group
        /// base plus the chapter minus one: PlayerWin starts at 0, so Chapter4PlayerWinMessage is 0
        /// + 3 = 3.
        /// </summary>
        Chapter1PlayerWinMessage,
        Chapter2PlayerWinMessage,
        Chapter3PlayerWinMessage,
        Chapter4PlayerWinMessage,
        Chapter5PlayerWinMessage,
        Chapter6PlayerWinMessage,
        Chapter7PlayerWinMessage,
        Chapter8PlayerWinMessage,
        Chapter9PlayerWinMessage,
        Chapter10PlayerWinMessage,

        /// <summary>
        /// PlayerLose runs from 10 to 19. None of these values has a case in SetDialogue's switch,
        /// so passing one leaves the text mesh and _showSound as an earlier call set them, while
        /// the duration and layout steps after the switch still run.
        /// </summary>
        Chapter1PlayerLoseMessage,
        Chapter2PlayerLoseMessage,
        Chapter3PlayerLoseMessage,
        Chapter4PlayerLoseMessage,
        Chapter5PlayerLoseMessage,
        Chapter6PlayerLoseMessage,
        Chapter7PlayerLoseMessage,
        Chapter8PlayerLoseMessage,
        Chapter9PlayerLoseMessage,
        Chapter10PlayerLoseMessage,

        /// <summary>
        /// OpponentWin runs from 20 to 29. In SetDialogue each of these is read with its own
        /// chapter number and the opponentWin1 sound slot.
        /// </summary>
        Chapter1OpponentWinMessage,
        Chapter2OpponentWinMessage,
        Chapter3OpponentWinMessage,
        Chapter4OpponentWinMessage,
        Chapter5OpponentWinMessage,
        Chapter6OpponentWinMessage,
        Chapter7OpponentWinMessage,
        Chapter8OpponentWinMessage,
        Chapter9OpponentWinMessage,
        Chapter10OpponentWinMessage,

        /// <summary>
        /// OpponentLose runs from 30 to 39. SetDialogue pairs each of these with its chapter number
        /// and the opponentLose1 slot.
        /// </summary>
        Chapter1OpponentLoseMessage,
        Chapter2OpponentLoseMessage,
        Chapter3OpponentLoseMessage,
        Chapter4OpponentLoseMessage,
        Chapter5OpponentLoseMessage,
        Chapter6OpponentLoseMessage,
        Chapter7OpponentLoseMessage,
        Chapter8OpponentLoseMessage,
        Chapter9OpponentLoseMessage,
        Chapter10OpponentLoseMessage,

        /// <summary>
        /// PlayerStart is not one entry per chapter: chapters 1, 3, 4, 5 and 10 have a second
        /// entry, so values follow no fixed stride. Chapter1PlayerStartMessage is 40,
        /// Chapter3PlayerStartMessage is 43 and Chapter10PlayerStartMessage2 is 54. Of the second
        /// entries, SetDialogue handles those of chapters 1, 3 and 4, each with the playerStart2
        /// slot.
        /// </summary>
        Chapter1PlayerStartMessage,
        Chapter1PlayerStartMessage2,
        Chapter2PlayerStartMessage,
        Chapter3PlayerStartMessage,
        Chapter3PlayerStartMessage2,
        Chapter4PlayerStartMessage,
        Chapter4PlayerStartMessage2,
        Chapter5PlayerStartMessage,
        Chapter5PlayerStartMessage2,
        Chapter6PlayerStartMessage,
        Chapter7PlayerStartMessage,
        Chapter8PlayerStartMessage,
        Chapter9PlayerStartMessage,
        Chapter10PlayerStartMessage,
        Chapter10PlayerStartMessage2,

        /// <summary>
        /// OpponentStart has one entry per chapter, from 55 for chapter 1 to 64 for chapter 10, and
        /// each is read with the opponentStart1 slot.
        /// </summary>
        Chapter1OpponentStartMessage,
        Chapter2OpponentStartMessage,
        Chapter3OpponentStartMessage,
        Chapter4OpponentStartMessage,
        Chapter5OpponentStartMessage,
        Chapter6OpponentStartMessage,
        Chapter7OpponentStartMessage,
        Chapter8OpponentStartMessage,
        Chapter9OpponentStartMessage,
        Chapter10OpponentStartMessage,

        /// <summary>
        /// The ability lines run from 65 to 69 and carry no chapter in their names. SetDialogue
        /// still fetches their clips under a chapter number: 4 for the alchemist, 7 for the
        /// butcher, 8 for both dragon lines and 9 for the reaper.
        /// </summary>
        AlchemistAbilityMessage,
        ButcherAbilityMessage,
        DragonAbilityMessage,
        DragonRessurectionMessage,
        ReaperAbilityMessage,

        /// <summary>
        /// The cutscene lines run from 70 to 73 in the order player, opponent, player, opponent.
        /// SetDialogue fetches all four clips under chapter 5, using the cutSceneInnkeeper slots
        /// for the player lines and the cutSceneOpponent slots for the opponent lines.
        /// </summary>
        Act1CutscenePlayerMessage1,
        Act1CutsceneOpponentMessage1,
        Act1CutscenePlayerMessage2,
        Act1CutsceneOpponentMessage2,

        /// <summary>
        /// Lines of the later chapters, added at the end so that no saved value moves.
        /// </summary>
        Chapter10PlayerWinMessage2,
        /// <summary>
        /// Values from 75 to 112 have no case in SetDialogue, so for them the previous text and
        /// clip remain while the stay duration and layout are recomputed. They can still key
        /// ExtraAdjustments entries, because matching there uses only the value.
        /// </summary>
        Chapter11PlayerStartMessage,
        Chapter11OpponentStartMessage,
        Chapter11PlayerWinMessage,
        Chapter11OpponentWinMessage,
        Chapter11OpponentWinMessage2,
        Chapter11OpponentWinMessage3,
        Chapter11OpponentLoseMessage,
        Chapter11OpponentLoseMessage2,
        Chapter11OpponentLoseMessage3,
        /// <summary>
        /// The three ability entries, 84 to 86, sit among chapter 11's lines rather than in the
        /// ability block at 65 to 69, because that block cannot grow in place without shifting
        /// every later value.
        /// </summary>
        Chapter11LaurielAbilityMessage,
        Chapter11LeyanaAbilityMessage,
        Chapter11LenoraAbilityMessage,
        /// <summary>
        /// Chapter 12 occupies 87 to 91, one entry for each start, win and lose role.
        /// </summary>
        Chapter12PlayerStartMessage,
        Chapter12OpponentStartMessage,
        Chapter12PlayerWinMessage,
        Chapter12OpponentWinMessage,
        Chapter12OpponentLoseMessage,
        /// <summary>
        /// Chapter 13 occupies 92 to 97, with a second opponent opener at 94.
        /// </summary>
        Chapter13PlayerStartMessage,
        Chapter13OpponentStartMessage,
        Chapter13OpponentStartMessage2,
        Chapter13PlayerWinMessage,
        Chapter13OpponentWinMessage,
        Chapter13OpponentLoseMessage,
        /// <summary>
        /// Chapter 14 occupies 98 to 103, with a second opponent opener at 100.
        /// </summary>
        Chapter14PlayerStartMessage,
        Chapter14OpponentStartMessage,
        Chapter14OpponentStartMessage2,
        Chapter14PlayerWinMessage,
        Chapter14OpponentWinMessage,
        Chapter14OpponentLoseMessage,
        /// <summary>
        /// Chapter 15 occupies 104 to 112 and ends the enum. Its four opponent-lose entries are 109
        /// to 112.
        /// </summary>
        Chapter15PlayerStartMessage,
        Chapter15OpponentStartMessage,
        Chapter15OpponentStartMessage2,
        Chapter15PlayerWinMessage,
        Chapter15OpponentWinMessage,
        Chapter15OpponentLoseMessage,
        Chapter15OpponentLoseMessage2,
        Chapter15OpponentLoseMessage3,
        Chapter15OpponentLoseMessage4,
    }
    #endregion

    #region Private internal attributes.

    /// <summary>
    /// Holds the callback from the latest Show until CallOnFinish takes it. A second Show before
    /// that replaces it, so the first callback is dropped without running.
    /// </summary>
    private System.Action onFinish; /// Variable to store an action to be called after the Hidding animation of this message.
    #endregion

    #region Private editor attributes

    /// <summary>
    /// Read only in Awake, where it combines with RWUtils.IsMobile to decide whether the inherited
    /// _position is overwritten. For the player bubble, or off mobile, the base class value stands.
    /// </summary>
    [SerializeField]
    /// Variable to indicate if this is the opponent dialogue or the player dialogue, so x position of dialogue box can be changed accordingly.
    /// The value of this variable is set from Inspector.
    private bool isOpponent;

    /// <summary>
    /// SetDialogue scales and moves this transform. Each access sits inside an RWUtils.IsValid
    /// check, so when that check fails the bubble layout steps are skipped and the rest of the
    /// method still runs.
    /// </summary>
    [SerializeField]
    /// Store the gameobject (in the UI Canvas) that functions as the dialogue box.
    /// This variable is set from Unity inspector not from code.
    private Transform _bubble;

    /// <summary>
    /// Serves two roles: its localPosition and sizeDelta are the text box layout, and its
    /// GameObject must carry the TextMeshPro that receives the text. SetDialogue returns early when
    /// the IsNull check reports it missing.
    /// </summary>
    [SerializeField]
    /// Store the rectTransform component of the text box.
    /// This variable is set from Unity inspector not from code.
    private RectTransform _tmProRect;

    /// <summary>
    /// Snapshots taken in Awake. SetDialogue copies them back whenever the chosen message has no
    /// ExtraAdjustments entry, so a resize made for one line does not carry into the next. If
    /// Awake's IsValid check fails, they keep their zero default.
    /// </summary>
    private Vector3 default_bubbleScale; /// default scale of the dialogue box
    /// <summary>
    /// Captured as localPosition, so it is relative to the bubble's parent, the same space the
    /// ExtraAdjustments positions are written in.
    /// </summary>
    private Vector3 default_bubblePosition; /// default position of the dialogue box.
    /// <summary>
    /// Paired with default_tmProWidthHeight and captured in the same guarded block, so either both
    /// are set from the rect or both stay zero.
    /// </summary>
    private Vector3 default_tmProPosition; /// default position of the Text box.
    /// <summary>
    /// A Vector2 because it mirrors RectTransform.sizeDelta, which is the rect's size relative to
    /// its anchors rather than always the absolute width and height.
    /// </summary>
    private Vector2 default_tmProWidthHeight; /// default width height of the text box.

    /// <summary>
    /// Starts as an empty list so that Find in SetDialogue has a list to search even before any
    /// entries are serialized. Entries are matched by message value, and an entry for a message
    /// with no text case still applies its layout.
    /// </summary>
    [SerializeField]
    /// Separate settings (width height,position and scale of the dialogue box) for each dialogue can be set through Unity inspector from this array.
    private List<ExtraAdjustments> _extraAdjustmentsList = new List<ExtraAdjustments>();

    /// <summary>
    /// Marked Serializable so Unity can show and store these entries in the Inspector list above.
    /// Its fields are public for the same serializer.
    /// </summary>
    [System.Serializable]
    /// See variable definition in private editor attributes.
    public class ExtraAdjustments
    {
        /// <summary>
        /// The key compared with == in SetDialogue's Find. It is stored as the enum's integer, so
        /// its meaning depends on MessageType keeping its order.
        /// </summary>
        public MessageType message;
        /// <summary>
        /// Assigned to localScale outright rather than multiplied with the default, so an entry
        /// left at its zero default collapses the bubble.
        /// </summary>
        public Vector3 bubbleScale;
        public Vector3 bubblePosition;
        /// <summary>
        /// Written to the text rect's localPosition. This moves the text independently of the
        /// bubble, so both must be set together for the text to stay inside the box.
        /// </summary>
        public Vector3 tmProPosition;
        /// <summary>
        /// Written to sizeDelta. Widening it lets TextMeshPro fit a long line on fewer rows, and
        /// this is the field to raise when a translation overflows.
        /// </summary>
        public Vector2 tmProWidthHeight;
    }
    #endregion

    #region Runtime implementation.

    /// <summary>
    /// Overrides the base Awake to add two steps: an optional mobile position change, then capture
    /// of the default bubble and text layout that SetDialogue falls back to.
    /// </summary>
    protected override void Awake()
    {
        // Runs first so that the base class initialises its state before the mobile override below
        // replaces _position. Doing it the other way round would let the base overwrite the mobile
        // value.
        base.Awake();

        // For mobile only change the start position.
        if (RWUtils.IsMobile && isOpponent)
			_position = new Vector3(3.3f,1.1f,20);

        // The bubble and the text rect are captured in separate guarded blocks, so a missing
        // reference to one does not stop the other from being recorded.
        if(RWUtils.IsValid(_bubble, "53"))
        {
            // Scale and position are read here, after base.Awake, and before any SetDialogue can
            // apply an adjustment. What is stored is therefore the untouched layout.
            default_bubbleScale = _bubble.localScale;
            default_bubblePosition = _bubble.localPosition;
        }
        // The text rect is checked separately from the bubble, with its own label string.
        if (RWUtils.IsValid(_tmProRect, "59"))
        {
            // localPosition comes from the rect's Transform side, while sizeDelta is specific to
            // RectTransform. Both are needed to restore the box fully.
            default_tmProPosition = _tmProRect.localPosition;
            default_tmProWidthHeight = _tmProRect.sizeDelta;
        }
    }

    /// <summary>
    /// Stores the callback, then starts the inherited show path. bBlockClicks_ defaults to true and
    /// is passed straight to ShowInternal, and the callback defaults to null, in which case
    /// CallOnFinish does nothing.
    /// </summary>
    public void Show(bool bBlockClicks_ = true, System.Action onHideFinished_ = null)
    {
        // Stored before ShowInternal is called, so anything that triggers CallOnFinish during that
        // call already finds the new callback.
        onFinish = onHideFinished_;
        // CallOnFinish goes to ShowInternal in place of the caller's action, so the stored
        // callback always runs through the clear-then-invoke step and runs at most once.
        ShowInternal(bBlockClicks_, CallOnFinish);
    }

    /// <summary>
    /// Public, so other code can fire the pending callback directly. A call with nothing stored is
    /// a no-op, and a second call after one Show finds the slot already empty.
    /// </summary>
    public void CallOnFinish()
    {
        if (onFinish != null)
        {
            // The slot is cleared before the action runs. A Show made from inside that action
            // stores a new callback, and that callback stays in place for the next hide.
            System.Action action = onFinish;
            onFinish = null;
            // onFinish is already null when the action runs, so if the action throws, a later
            // CallOnFinish does not retry it.
            action();
        }
    }

    /// <summary>
    /// SetDialogue overwrites _stayDuration from the clip at the end of every call that passes its
    /// null checks, so this value only sticks if it is set after SetDialogue.
    /// </summary>
    public void SetStayDuration(float duration)
    {
        // Writes the inherited field directly, with no range check. Zero or a negative value is
        // stored as given.
        _stayDuration = duration;
    }

    /// <summary>
    /// Returns whatever was last written: a clip length plus 0.5, the fallback of 4, or a value
    /// from SetStayDuration.
    /// </summary>
    public float GetStayDuration()
    {
        return _stayDuration;
    }
    #endregion

    #region Public Methods.
    /// <summary>
    /// Set the dialouge text according to the current dialogue type.
    /// Picks the text for the current language, sets it to the textMesh, gets the corresponding sound for palying the dialouge.
    /// </summary>
    /// <param name="chapterDialogueType">Type of the dialogue.</param>
    // Sets the dialouge text according to the current dialogue type , gets the sound associated with each dialogue type. 
    public void SetDialogue(MessageType chapterDialogueType)
    {
        // Checked before any state changes. An early return here or at the two checks below leaves
        // the text, clip, duration and layout exactly as the previous call left them.
        if (RWUtils.IsNull(_messageObject, "67"))
            return;
        // Starting from an empty string means that a language with no branch in a case writes
        // empty text rather than silently keeping the old line.
        string currentDialogue = string.Empty;

        // Get the text mesh to put text in.
        if (RWUtils.IsNull(_tmProRect, "98 _tmProRect"))
            return;
        // Looked up on every call rather than cached. GetComponent<TextMeshPro> finds only the
        // world-space TMP component, so a TextMeshProUGUI on this object yields null and the
        // method stops at the next check.
        TextMeshPro textMesh = _tmProRect.GetComponent<TextMeshPro>();

        if (RWUtils.IsNull(textMesh, "100 textMesh"))
            return;

        // Cases match by value, so their order here is free, and each one follows the same steps:
        // pick the language string, write it with RWSetText, then replace _showSound. A
        // MessageType with no case falls through with nothing changed, and the steps after the
        // switch still run.
        switch (chapterDialogueType)
        {
            //For each dialogue type the text for the current language is set directly. 
            //The corresponding dialogue sound is got from the campaignSoundStorageManager. 
            case MessageType.Chapter1PlayerStartMessage:
                // CurrentLanguage is read on every call, so a language change affects only lines
                // set afterwards; a bubble already showing keeps its text. A language without a
                // branch here leaves currentDialogue empty, and the empty text is still written.
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I have a friend here who can tell us where the Keystone can be found."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Мой друг может поведать нам, как найти краеугольный камень."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I have a friend here who can tell us where the Keystone can be found."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Tenho um amigo aqui que pode nos dizer onde a Keystone pode ser encontrada."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I have a friend here who can tell us where the Keystone can be found."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I have a friend here who can tell us where the Keystone can be found."; break;
                }

                // RWSetText receives the TextMeshPro fetched above. Each call site in the switch
                // passes its own label string as the last argument.
                RWUtils.RWSetText(textMesh, currentDialogue, "102 textMesh");
				// GetDialogueSound takes a chapter number and a MessageTypeNumber slot. Its result
				// replaces any clip left by an earlier call and alone decides the stay duration
				// worked out after the switch.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
                break;
            // Value 41, chapter 1's second player opener. It uses the playerStart2 slot, so the
            // slot number rather than the enum name is what separates the two chapter 1 player
            // clips.
            case MessageType.Chapter1PlayerStartMessage2:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Err.. my pockets are a bit empty, but I tell you what! We'll play you for it!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Ээ, в моих карманах пусто, но вот что я скажу:  давай мы с тобой сыграем."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Err.. my pockets are a bit empty, but I tell you what! We'll play you for it!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Err... meus bolsos estão vazios, mas te digo uma coisa! Vamos jogar por isso!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Err.. my pockets are a bit empty, but I tell you what! We'll play you for it!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Err.. my pockets are a bit empty, but I tell you what! We'll play you for it!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "106 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.playerStart2);
                break;
            // Value 55, chapter 1's opponent opener, read from the opponentStart1 slot.
            case MessageType.Chapter1OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        // The EN, HE, GER and FR branches hold the same string, so changing the
                        // English wording means editing each of those branches, not just the first
                        // one.
                        currentDialogue = "Your `Friend` is… Unavailable. I could of course make him available… if you pay his debt to me."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Ваш `друг`, мм, недоступен. Я, конечно, могу это исправить, если вы погасите его долг."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Your `Friend` is… Unavailable. I could of course make him available… if you pay his debt to me."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Seu `Amigo` está... Indisponível. Eu poderia torná-lo disponível... se você pagar a dívida para mim."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Your `Friend` is… Unavailable. I could of course make him available… if you pay his debt to me."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Your `Friend` is… Unavailable. I could of course make him available… if you pay his debt to me."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "110 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
                break;
            // Value 0, the first entry of the enum, so an ExtraAdjustments entry whose message was
            // never changed from its default matches this line.
            case MessageType.Chapter1PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        // \n is a C# newline escape, so the EN text breaks after the first
                        // sentence whatever the box width. The RU and POR strings have no escape
                        // and wrap only where the box forces it.
                        currentDialogue = "We Won!\n Ahem, i mean... release my friend now."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Мы победили! Кхе-кхе, то есть немедленно освободи моего друга!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We Won!\n Ahem, i mean... release my friend now."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Nós vencemos! Ahem, eu quero dizer ... liberte meu amigo agora."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We Won!\n Ahem, i mean... release my friend now."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We Won!\n Ahem, i mean... release my friend now."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "114 textMesh");
				// Chapter 2's win case asks for this same playerWin1 slot with 2 instead of 1, so
				// the chapter argument is what keeps the clips apart.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
                break;
            // Value 30, read from the opponentLose1 slot under chapter 1.
            case MessageType.Chapter1OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "A deal is a deal. He's free to go."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Уговор дороже денег. Он свободен."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "A deal is a deal. He's free to go."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Negócio é negócio. Ele está livre."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "A deal is a deal. He's free to go."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "A deal is a deal. He's free to go."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "118 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 20. Each branch of this case holds the same English string, so the shown text
            // does not change with the language setting.
            case MessageType.Chapter1OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "You are never going to see your friend ever again."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "122 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(1, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
            // Value 42. Chapter 2 has a single player opener, so only the playerStart1 slot is
            // used for it.
            case MessageType.Chapter2PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "We should probably be careful around these woods. They harbor outlaws and criminals."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "В этих лесах нам стоит быть настороже. Здесь полно разбойников и грабителей."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We should probably be careful around these woods. They harbor outlaws and criminals."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Devemos ter cuidado nestes bosques. Eles abrigam foras da lei e criminosos."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We should probably be careful around these woods. They harbor outlaws and criminals."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We should probably be careful around these woods. They harbor outlaws and criminals."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "128 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(2, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 56, chapter 2's opponent opener, which follows chapter 1's 55 in the
            // OpponentStart block.
            case MessageType.Chapter2OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "You seem lost. Perhaps me and my boys can help you, for a price of course..."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вы выглядите потерянными. Похоже, я и мои мальчики можем вам помочь, за хорошую цену, конечно."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "You seem lost. Perhaps me and my boys can help you, for a price of course..."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Você parece perdido. Talvez eu e meus meninos possam ajudá-lo, por um preço, é claro..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "You seem lost. Perhaps me and my boys can help you, for a price of course..."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "You seem lost. Perhaps me and my boys can help you, for a price of course..."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "132 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(2, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 1, chapter 2's player win line, read with chapter 2 and the playerWin1 slot.
            case MessageType.Chapter2PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Looks like we're going to find our own way out of here, lady."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Пожалуй, мы пойдем своим путем, мадам."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Looks like we're going to find our own way out of here, lady."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Parece que vamos encontrar o nosso próprio caminho para sair da aqui, senhora."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Looks like we're going to find our own way out of here, lady."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Looks like we're going to find our own way out of here, lady."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "136 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(2, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 31. The clip comes from the opponentLose1 slot under chapter 2.
            case MessageType.Chapter2OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Aah! You're not worth it. Boys, let's get out of here."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Что же, вы того не стоите. Мальчики, уходим."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Aah! You're not worth it. Boys, let's get out of here."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Aah! Você não merece. Meninos, vamos sair daqui."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Aah! You're not worth it. Boys, let's get out of here."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Aah! You're not worth it. Boys, let's get out of here."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "140 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(2, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 21, chapter 2's opponent win line.
            case MessageType.Chapter2OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Is this all you got? What a waste..."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "И это все? Какая трата времени…"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Is this all you got? What a waste..."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Isso é tudo que você tem? Que desperdício..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Is this all you got? What a waste..."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Is this all you got? What a waste..."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "144 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(2, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;

            // Value 43, chapter 3's first player opener. Its second opener, value 44, appears two
            // cases further down, after the opponent's line; case order has no effect on matching.
            case MessageType.Chapter3PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "We're almost at the Archenkeep. We just need to pass through this checkpoint."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "До замка Архонта уже близко. Нам осталось только пройти через этот пост."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We're almost at the Archenkeep. We just need to pass through this checkpoint."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Estamos quase chegando ao Arquiportal. Precisamos passar por esse ponto de verificação."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We're almost at the Archenkeep. We just need to pass through this checkpoint."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We're almost at the Archenkeep. We just need to pass through this checkpoint."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "150 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 57, chapter 3's opponent opener, read from opponentStart1.
            case MessageType.Chapter3OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Halt! Archenkeep is under lockdown."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Стоять! Замок Архонта закрыт для входа и выхода."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Halt! Archenkeep is under lockdown."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Alto! O Arquiportal está bloqueado."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Halt! Archenkeep is under lockdown."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Halt! Archenkeep is under lockdown."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "154 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 44, chapter 3's second player opener, read from the playerStart2 slot like
            // chapter 1's second opener.
            case MessageType.Chapter3PlayerStartMessage2:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Darn it! We have to find a way inside."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Черт побери! Нужно найти способ попасть внутрь."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Darn it! We have to find a way inside."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Droga! Temos que encontrar uma maneira de entrar."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Darn it! We have to find a way inside."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Darn it! We have to find a way inside."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "158 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.playerStart2);
				break;
            // Value 2. This is one of the longer EN lines; if it overflows the default box, an
            // ExtraAdjustments entry keyed to 2 resizes the box for this line only.
            case MessageType.Chapter3PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "We've done it! The keystone must be in the Archon's vault. We should head to the Mage's tower, as they are not too fond of the Archon and might help us."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Получилось! Должно быть, краеугольный камень находится в хранилище Архонта. Стоит посетить Башню магов. Коль маги не являются ярыми сторонниками Архонта, они могут быть нам полезны."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We've done it! The keystone must be in the Archon's vault. We should head to the Mage's tower, as they are not too fond of the Archon and might help us."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Conseguimos! A keystone deve estar no cofre Arconte. Devemos ir para a torre dos Magos, eles não gostam muito do Arcontete e podem nos ajudar."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We've done it! The keystone must be in the Archon's vault. We should head to the Mage's tower, as they are not too fond of the Archon and might help us."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We've done it! The keystone must be in the Archon's vault. We should head to the Mage's tower, as they are not too fond of the Archon and might help us."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "162 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 32, chapter 3's opponent lose line. Its RU and POR strings are much shorter
            // than the EN one, so the same box fits them with room to spare.
            case MessageType.Chapter3OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "You are clear to pass. You can go right in."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вы можете пройти."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "You are clear to pass. You can go right in."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Agora sim. Pode entrar."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "You are clear to pass. You can go right in."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "You are clear to pass. You can go right in."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "166 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 22, chapter 3's opponent win line, read from opponentWin1.
            case MessageType.Chapter3OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "By the law of the Archon, you are under arrest."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Именем закона Архонта, вы арестованы!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "By the law of the Archon, you are under arrest."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Pela lei do Arconte, você está preso."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "By the law of the Archon, you are under arrest."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "By the law of the Archon, you are under arrest."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "170 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(3, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;

            // Value 45, chapter 4's first player opener, read from playerStart1.
            case MessageType.Chapter4PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "The Mages will do anything in their Power to keep the Archon from getting his hands on the Keystone."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Маги сделают все возможное, чтобы Архонт не смог заполучить краеугольный камень."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "The Mages will do anything in their Power to keep the Archon from getting his hands on the Keystone."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Os Magos farão o possível para manter o Arconte longe da Keystone."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "The Mages will do anything in their Power to keep the Archon from getting his hands on the Keystone."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "The Mages will do anything in their Power to keep the Archon from getting his hands on the Keystone."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "176 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 58, chapter 4's opponent opener.
            case MessageType.Chapter4OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Wohoo! New visitors. I was JUST about to start a new experiment."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "О! Гости! А я тут было начал новый эксперимент."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Wohoo! New visitors. I was JUST about to start a new experiment."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Uhul! Novos visitantes. Eu estava prestes a começar um novo experimento."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Wohoo! New visitors. I was JUST about to start a new experiment."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Wohoo! New visitors. I was JUST about to start a new experiment."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "180 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 46, chapter 4's second player opener. Like chapters 1 and 3, it maps to
            // playerStart2.
            case MessageType.Chapter4PlayerStartMessage2:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Mage! We need to find out how to recover the Keystone from the Archon."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Маг! Нам нужно выяснить, как заполучить краеугольный камень Архонта."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Mage! We need to find out how to recover the Keystone from the Archon."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Mago! Precisamos descobrir como recuperar a Keystone do Arconte."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Mage! We need to find out how to recover the Keystone from the Archon."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Mage! We need to find out how to recover the Keystone from the Archon."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "184 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.playerStart2);
				break;
            // Value 3, chapter 4's player win line.
            case MessageType.Chapter4PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Oh! Great! We'll just take this secret map and be on our way..."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "О! Замечательно! Мы лишь возьмем эту секретную карту и направимся…"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Oh! Great! We'll just take this secret map and be on our way..."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Oh! Ótimo! Vamos pegar este mapa secreto e seguir caminho..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Oh! Great! We'll just take this secret map and be on our way..."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Oh! Great! We'll just take this secret map and be on our way..."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "188 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 33, chapter 4's opponent lose line, read from opponentLose1.
            case MessageType.Chapter4OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Per-fection! This potion will make me rich! Now... where did i put that secret map...?"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вот повезло! Этот эликсир сделает меня богатым! Погодите…куда я положил ту секретную карту...?"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Per-fection! This potion will make me rich! Now... where did i put that secret map...?"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Perfeito! Esta poção vai me deixar rico! Agora... onde foi que coloquei aquele mapa secreto...?"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Per-fection! This potion will make me rich! Now... where did i put that secret map...?"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Per-fection! This potion will make me rich! Now... where did i put that secret map...?"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "192 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 23, chapter 4's opponent win line.
            case MessageType.Chapter4OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I think i've done it! Ahh… Why are there two rabbits in my laboratory?"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Полагаю, мне удалось! Ах! Почему в моей лаборатории два кролика?"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I think i've done it! Ahh… Why are there two rabbits in my laboratory?"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu acho que terminei! Ahh... Por que há dois coelhos em meu laboratório?"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I think i've done it! Ahh… Why are there two rabbits in my laboratory?"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I think i've done it! Ahh… Why are there two rabbits in my laboratory?"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "196 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;

            // Value 65, the first of the ability lines. Its clip is fetched under chapter 4, so it
            // must stay in step with that chapter's sound set.
            case MessageType.AlchemistAbilityMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Let the experiments.. COMMENCE!!!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "И так… эксперимент НАЧИНАЕТСЯ!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Let the experiments.. COMMENCE!!!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Deixe os experimentos .. começarem!!!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Let the experiments.. COMMENCE!!!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Let the experiments.. COMMENCE!!!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "200 textMesh");
				// alchemistAbility is a slot of its own rather than one of the numbered start, win
				// or lose slots, so it does not clash with chapter 4's other clips.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(4, CampaignSoundStorageManager.MessageTypeNumber.alchemistAbility);
				break;

            // Value 47, chapter 5's first player opener. Its second opener, value 48, has no case
            // in this switch.
            case MessageType.Chapter5PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Be careful Runeseeker, the Countess has a sharp mind. She must not find out who we are."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Нужно быть осторожными, охотник за рунами. У Графини острый ум. Она не должна нас раскрыть."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Be careful Runeseeker, the Countess has a sharp mind. She must not find out who we are."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Tenha cuidado Runeseeker, a Condessa tem uma mente afiada. Ela não pode saber quem somos."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Be careful Runeseeker, the Countess has a sharp mind. She must not find out who we are."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Be careful Runeseeker, the Countess has a sharp mind. She must not find out who we are."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "205 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 59, chapter 5's opponent opener.
            case MessageType.Chapter5OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Welcome to the Grand Ball! New guests in the Archon's court?"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Добро пожаловать на Бал-маскарад! Рады приветствовать новых гостей во дворце Архонта!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Welcome to the Grand Ball! New guests in the Archon's court?"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Bem-vindo ao Grande Baile! Novos hóspedes na corte do Arconte?"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Welcome to the Grand Ball! New guests in the Archon's court?"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Welcome to the Grand Ball! New guests in the Archon's court?"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "209 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 4, chapter 5's player win line.
            case MessageType.Chapter5PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "You certainly caught her attention, Runeseeker. Now let's go find out what's in the vault."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вы однозначно привлекли ее внимание! Пора посмотреть, что в хранилище."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "You certainly caught her attention, Runeseeker. Now let's go find out what's in the vault."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Você lhe chamou a atenção, Runeseeker. Vamos descobrir o que está no cofre."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "You certainly caught her attention, Runeseeker. Now let's go find out what's in the vault."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "You certainly caught her attention, Runeseeker. Now let's go find out what's in the vault."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "213 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 34, chapter 5's opponent lose line.
            case MessageType.Chapter5OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I yield to this game. You certainly know how to play it better than I."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Сдаюсь! Вы играете намного лучше, чем я."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I yield to this game. You certainly know how to play it better than I."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu me rendo a este jogo. Você sabe como jogar melhor do que eu."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I yield to this game. You certainly know how to play it better than I."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I yield to this game. You certainly know how to play it better than I."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "217 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 24, chapter 5's opponent win line.
            case MessageType.Chapter5OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I do not know who you are but you clearly do not belong in here. Guards! Arrest this man."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Не знаю, кто вы, но вы не нашего круга. Стража! Арестуйте этого человека."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I do not know who you are but you clearly do not belong in here. Guards! Arrest this man."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu não sei quem você é, mas você não pertence a este lugar. Guardas! Prendam esse homem."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I do not know who you are but you clearly do not belong in here. Guards! Arrest this man."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I do not know who you are but you clearly do not belong in here. Guards! Arrest this man."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "221 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
            // Value 71, the first opponent line of the cutscene. It is fetched under chapter 5
            // with the cutSceneOpponent1 slot.
            case MessageType.Act1CutsceneOpponentMessage1:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Oh dear, it seems I've been caught."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вот так так! Похоже, меня поймали."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Oh dear, it seems I've been caught."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Oh, parece que eu fui descoberto."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Oh dear, it seems I've been caught."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Oh dear, it seems I've been caught."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "226 textMesh");
				// Cutscene clips share chapter 5 with that chapter's match lines and are kept
				// apart only by their cutScene slots.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.cutSceneOpponent1);
				break;
            // Value 70, the first player line of the cutscene.
            case MessageType.Act1CutscenePlayerMessage1:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Runeseeker, look! He has the Keystone."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Охотник за рунами, смотрите! У него краеугольный камень."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Runeseeker, look! He has the Keystone."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Runeseeker, veja! Ele tem a Keystone."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Runeseeker, look! He has the Keystone."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Runeseeker, look! He has the Keystone."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "230 textMesh");
				// The player side of the cutscene uses the cutSceneInnkeeper1 slot, not a player
				// slot, so the clip mapping has to be read from these calls rather than from the
				// MessageType name.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.cutSceneInnkeeper1);
				break;
            // Value 73, the second opponent line of the cutscene, paired with cutSceneOpponent2.
            case MessageType.Act1CutsceneOpponentMessage2:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Indeed I do. However, you are way out of your depth. My work here is done but please, allow me to show you the way out."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Это правда, камень у меня. Моя работа окончена, однако, вам здесь не место. Пора вас выпроводить."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Indeed I do. However, you are way out of your depth. My work here is done but please, allow me to show you the way out."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Na verdade eu  tenho. No entanto, você está fora de si. Meu trabalho aqui está feito, mas deixe-me mostrar-lhe a saída."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Indeed I do. However, you are way out of your depth. My work here is done but please, allow me to show you the way out."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Indeed I do. However, you are way out of your depth. My work here is done but please, allow me to show you the way out."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "234 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.cutSceneOpponent2);
				break;
            // Value 72, the second player line of the cutscene, paired with cutSceneInnkeeper2.
            case MessageType.Act1CutscenePlayerMessage2:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Look out! He's casting a spell!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Осторожней! Он накладывает заклинание!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Look out! He's casting a spell!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Tenha cuidado! Ele está lançando uma magia!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Look out! He's casting a spell!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Look out! He's casting a spell!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "238 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(5, CampaignSoundStorageManager.MessageTypeNumber.cutSceneInnkeeper2);
				break;

            // Value 49, chapter 6's player opener.
            case MessageType.Chapter6PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "By Johanna, what is that thing!?"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Черт побери, что это за тварь?"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "By Johanna, what is that thing!?"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Por Johanna, o que é essa coisa!?"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "By Johanna, what is that thing!?"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "By Johanna, what is that thing!?"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "243 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(6, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 60, chapter 6's opponent opener.
            case MessageType.Chapter6OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "It has been a long time since I've smelled a human around here."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Давненько человечиной тут не пахло."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "It has been a long time since I've smelled a human around here."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Já fazia um bom tempo que eu não farejava um ser humano por aqui."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "It has been a long time since I've smelled a human around here."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "It has been a long time since I've smelled a human around here."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "247 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(6, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 5, chapter 6's player win line.
            case MessageType.Chapter6PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Begone, foul beast! You will not find your prey in here!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Ступай прочь, ошибка природы! Тебе здесь на найти добычи."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Begone, foul beast! You will not find your prey in here!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Vade retro, besta imunda! Você não encontrará sua presa aqui!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Begone, foul beast! You will not find your prey in here!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Begone, foul beast! You will not find your prey in here!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "251 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(6, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 35, chapter 6's opponent lose line.
            case MessageType.Chapter6OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Ssssh! You will perish in this place, humans."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Тсс! Вы сгинете в этих краях, смертные!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Ssssh! You will perish in this place, humans."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Ssssh! Vocês morrerão aqui, humanos."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Ssssh! You will perish in this place, humans."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Ssssh! You will perish in this place, humans."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "255 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(6, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 25. This EN line is short, so with no clip it still gets the same fallback of
            // 4 seconds as a long line.
            case MessageType.Chapter6OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "The Time of the Feast has arrived."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Пора пировать!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "The Time of the Feast has arrived."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "A Hora do Jantar chegou."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "The Time of the Feast has arrived."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "The Time of the Feast has arrived."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "259 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(6, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;

            // Value 50, chapter 7's player opener.
            case MessageType.Chapter7PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I don't know who he is, but his bloody cleaver can't be good for us."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Не знаю, кто это, но его кровавый топор на нас недобро смотрит."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I don't know who he is, but his bloody cleaver can't be good for us."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu não sei quem ele é, mas seu cutelo sujo de sangue não é um bom sinal."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I don't know who he is, but his bloody cleaver can't be good for us."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I don't know who he is, but his bloody cleaver can't be good for us."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "264 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 61, chapter 7's opponent opener.
            case MessageType.Chapter7OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Oh, Oh, Oh, What is this I smell. Fresh meat for my belly..."; break;
                    case UserProfile.LanguageType.RU:
                        // The RU string ends with a space after the ellipsis, and that space is
                        // written into the mesh as part of the text.
                        currentDialogue = "Ба! Что это за чудный запах? Свежее мясо к обеду... "; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Oh, Oh, Oh, What is this I smell. Fresh meat for my belly..."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Oh, Oh, Oh, que cheiro é esse? Carne fresca pra minha pança..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Oh, Oh, Oh, What is this I smell. Fresh meat for my belly..."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Oh, Oh, Oh, What is this I smell. Fresh meat for my belly..."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "268 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 6, chapter 7's player win line.
            case MessageType.Chapter7PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I think he had his fill and some more. Let's see where this path lead us."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Полагаю, с него хватит. Давай-ка посмотрим, куда ведет эта тропинка."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I think he had his fill and some more. Let's see where this path lead us."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Acho que ele encheu a barriga e algo a mais. Vamos ver até onde este caminho nos levará."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I think he had his fill and some more. Let's see where this path lead us."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I think he had his fill and some more. Let's see where this path lead us."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "272 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 36, chapter 7's opponent lose line.
            case MessageType.Chapter7OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I wanted blood… just not my own..."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Я жаждал крови… но не своей…"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I wanted blood… just not my own..."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu queria sangue ... mas não o meu..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I wanted blood… just not my own..."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I wanted blood… just not my own..."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "276 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 26, chapter 7's opponent win line.
            case MessageType.Chapter7OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Time for my meal!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Пришло мне время пообедать!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Time for my meal!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Hora da janta!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Time for my meal!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Time for my meal!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "280 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
            // Value 66, the butcher ability line. Its clip is looked up under chapter 7 with the
            // butcherAbility slot.
            case MessageType.ButcherAbilityMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Here's come the Butcher!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "А вот и Мясник!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Here's come the Butcher!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Aí vem o Carniceiro!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Here's come the Butcher!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Here's come the Butcher!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "284 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(7, CampaignSoundStorageManager.MessageTypeNumber.butcherAbility);
				break;

            // Value 51, chapter 8's player opener.
            case MessageType.Chapter8PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I can't believe my eyes. That's a dragon!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Не верю своим глазам. Это дракон!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I can't believe my eyes. That's a dragon!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu não posso acreditar nos meus olhos. Isso é um dragão!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I can't believe my eyes. That's a dragon!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I can't believe my eyes. That's a dragon!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "289 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 62, chapter 8's opponent opener.
            case MessageType.Chapter8OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Who dared awaken me!?"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Кто посмел меня разбудить?!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Who dared awaken me!?"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Quem ousou despertar-me!?"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Who dared awaken me!?"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Who dared awaken me!?"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "293 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 7, chapter 8's player win line.
            case MessageType.Chapter8PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Wow. I'll certainly have one hell of a story to tell when we get back home."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вот это да! Отличнейшую же историю я привезу домой."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Wow. I'll certainly have one hell of a story to tell when we get back home."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Uau. Eu vou ter uma história incrível para contar quando voltar para casa."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Wow. I'll certainly have one hell of a story to tell when we get back home."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Wow. I'll certainly have one hell of a story to tell when we get back home."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "297 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 37, chapter 8's opponent lose line.
            case MessageType.Chapter8OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Begone from my Lair! I shall return to slumber."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Убирайтесь прочь из моей пещеры! Мне пора вздремнуть."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Begone from my Lair! I shall return to slumber."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Saia já de meu covil! Voltarei a dormir."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Begone from my Lair! I shall return to slumber."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Begone from my Lair! I shall return to slumber."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "301 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 27, chapter 8's opponent win line.
            case MessageType.Chapter8OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Time to die."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вас ждет смерть."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Time to die."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Hora de morrer."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Time to die."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Time to die."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "305 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
            // Value 67, the first of the two dragon lines, read from the dragonAbility1 slot under
            // chapter 8.
            case MessageType.DragonAbilityMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I have slept through a thousand lifetimes. You will regret waking me!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Мой сон длился тысячи веков. Вы пожалеете, что разбудили меня!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I have slept through a thousand lifetimes. You will regret waking me!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Dormi durante milhares de vidas. Você vai se arrepender por ter me acordado!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I have slept through a thousand lifetimes. You will regret waking me!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I have slept through a thousand lifetimes. You will regret waking me!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "310 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.dragonAbility1);
				break;
            // Value 68, the second dragon line.
            case MessageType.DragonRessurectionMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "I have endured since the beginning of time. You cannot kill me."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Моя жизнь длится с начала времен. Вы не можете убить меня."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "I have endured since the beginning of time. You cannot kill me."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Eu resisto desde o início dos tempos. Você não pode me matar."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "I have endured since the beginning of time. You cannot kill me."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "I have endured since the beginning of time. You cannot kill me."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "314 textMesh");
				// Both dragon lines use chapter 8 and differ only by slot, dragonAbility1 and
				// dragonAbility2, so swapping those slots swaps the clips.
				_showSound = CampaignSoundStorageManager.GetDialogueSound(8, CampaignSoundStorageManager.MessageTypeNumber.dragonAbility2);
				break;

            // Value 52. This is one of the longest player openers, a likely candidate for an
            // ExtraAdjustments entry if it spills past the box.
            case MessageType.Chapter9PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "We've been chased by a crawling monster, a bloody butcher and a giant dragon, I think we've had enough of this wretched land."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Нас преследовали крадущийся монстр, кровожадный мясник и гигантский дракон! Пора покинуть этот проклятый край."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We've been chased by a crawling monster, a bloody butcher and a giant dragon, I think we've had enough of this wretched land."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Fomos perseguidos por um monstro rastejante, um carniceiro sangrento e um dragão gigante, acho que já tivemos o suficiente desta terra infeliz."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We've been chased by a crawling monster, a bloody butcher and a giant dragon, I think we've had enough of this wretched land."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We've been chased by a crawling monster, a bloody butcher and a giant dragon, I think we've had enough of this wretched land."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "319 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 63, chapter 9's opponent opener.
            case MessageType.Chapter9OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "You've come far enough, mortals. You will not reach Gloomwatch Keep!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вы зашли слишком далеко, смертные… Вам не добраться до Сумрачного замка!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "You've come far enough, mortals. You will not reach Gloomwatch Keep!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Vocês chegaram longe o suficiente, mortais. Mas não chegarão ao reduto Gloomwatch."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "You've come far enough, mortals. You will not reach Gloomwatch Keep!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "You've come far enough, mortals. You will not reach Gloomwatch Keep!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "323 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 8, chapter 9's player win line.
            case MessageType.Chapter9PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "We've been delayed long enough. The keystone is most likely in the Keep ahead. Let's go."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Мы слишком задержались. Краеугольный камень, скорее всего, в замке. В путь!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "We've been delayed long enough. The keystone is most likely in the Keep ahead. Let's go."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Já perdemos tempo suficiente. A keystone está logo à frente. Vamos."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "We've been delayed long enough. The keystone is most likely in the Keep ahead. Let's go."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "We've been delayed long enough. The keystone is most likely in the Keep ahead. Let's go."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "327 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 38, chapter 9's opponent lose line.
            case MessageType.Chapter9OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "The King in Shadows will hear of you. You will not leave the Black Marshes alive!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Король теней узнает о вас. Вам не уйти живыми с Черных болот."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "The King in Shadows will hear of you. You will not leave the Black Marshes alive!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "O Rei nas Sombras ouvirá você. Você não deixará os Pântanos Negros com vida!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "The King in Shadows will hear of you. You will not leave the Black Marshes alive!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "The King in Shadows will hear of you. You will not leave the Black Marshes alive!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "331 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 28, chapter 9's opponent win line.
            case MessageType.Chapter9OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Death is only the beginning for you."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Смерть - это всего лишь начало."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Death is only the beginning for you."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "A morte é apenas o começo para você."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Death is only the beginning for you."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Death is only the beginning for you."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "335 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
            // Value 69, the last of the ability lines, fetched under chapter 9 with the
            // reaperAbility slot.
            case MessageType.ReaperAbilityMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "While you weaken, I grow stronger!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Пока вы слабеете, я становлюсь сильнее."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "While you weaken, I grow stronger!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Enquanto você enfraquece, eu fico mais forte!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "While you weaken, I grow stronger!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "While you weaken, I grow stronger!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "339 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(9, CampaignSoundStorageManager.MessageTypeNumber.reaperAbility);
				break;

            // Value 53, chapter 10's first player opener. The second, value 54, has no case here.
            case MessageType.Chapter10PlayerStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Ha! Not while we are here to stop you, Spawn of Darkness."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Ха! Мы здесь, чтобы остановить тебя, исчадье мрака."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Ha! Not while we are here to stop you, Spawn of Darkness."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Ha! Não enquanto estivermos aqui para impedi-lo, Evocado da Escuridão."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Ha! Not while we are here to stop you, Spawn of Darkness."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Ha! Not while we are here to stop you, Spawn of Darkness."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "344 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(10, CampaignSoundStorageManager.MessageTypeNumber.playerStart1);
				break;
            // Value 64, the last entry of the OpponentStart block.
            case MessageType.Chapter10OpponentStartMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Your journey ends here! My master will unlock the power of the Keystone and with it, the power of the Ixvenex!"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Здесь ваше путешествие подходит к концу. Мой мастер освободит силу краеугольного камня, а с ней и силу Ixvenex!"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Your journey ends here! My master will unlock the power of the Keystone and with it, the power of the Ixvenex!"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Sua jornada termina aqui! Meu mestre vai desbloquear o poder da Keystone e, com ela, o poder dos Ixvenex!"; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Your journey ends here! My master will unlock the power of the Keystone and with it, the power of the Ixvenex!"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Your journey ends here! My master will unlock the power of the Keystone and with it, the power of the Ixvenex!"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "348 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(10, CampaignSoundStorageManager.MessageTypeNumber.opponentStart1);
				break;
            // Value 9, the last PlayerWin entry. Its EN text is the longest in the switch, so the
            // default box is the most likely to need an ExtraAdjustments entry keyed to 9.
            case MessageType.Chapter10PlayerWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Vangharr was a powerful foe, but our real enemy has escaped. We must travel to the Emerald Forest and speak with the Elder Sisters, they are the only ones who could tell us where this… King in Shadows can be found."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Вангхарр был достойным соперником, но настоящему противнику удалось уйти. Пора отправиться в Изумрудный лес и повидать Сестричек, только они знают, где найти Короля теней…"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Vangharr was a powerful foe, but our real enemy has escaped. We must travel to the Emerald Forest and speak with the Elder Sisters, they are the only ones who could tell us where this… King in Shadows can be found."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Vangharr era um inimigo poderoso, mas o nosso verdadeiro inimigo escapou. Temos de viajar para a Floresta Esmeralda e falar com as Irmãs Anciãs, eles são as únicas que podem nos dizer onde este...Rei das Sombras pode ser encontrado."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Vangharr was a powerful foe, but our real enemy has escaped. We must travel to the Emerald Forest and speak with the Elder Sisters, they are the only ones who could tell us where this… King in Shadows can be found."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Vangharr was a powerful foe, but our real enemy has escaped. We must travel to the Emerald Forest and speak with the Elder Sisters, they are the only ones who could tell us where this… King in Shadows can be found."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "352 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(10, CampaignSoundStorageManager.MessageTypeNumber.playerWin1);
				break;
            // Value 39, the last OpponentLose entry.
            case MessageType.Chapter10OpponentLoseMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Incredible… The master told me…I would die…"; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Невероятно… мастер говорил мне… я умру…"; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Incredible… The master told me…I would die…"; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Incrível ... O mestre me disse... que eu iria morrer..."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Incredible… The master told me…I would die…"; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Incredible… The master told me…I would die…"; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "356 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(10, CampaignSoundStorageManager.MessageTypeNumber.opponentLose1);
				break;
            // Value 29, the last OpponentWin entry and the last case in the switch.
            case MessageType.Chapter10OpponentWinMessage:
                switch (UserProfile.CurrentLanguage)
                {
                    case UserProfile.LanguageType.EN:
                        currentDialogue = "Now you will become one of us, one of the Legion."; break;
                    case UserProfile.LanguageType.RU:
                        currentDialogue = "Теперь вы - один из нас, часть Легиона."; break;
                    case UserProfile.LanguageType.HE:
                        currentDialogue = "Now you will become one of us, one of the Legion."; break;
                    case UserProfile.LanguageType.POR:
                        currentDialogue = "Agora você vai se tornar um de nós, um da Legião."; break;
                    case UserProfile.LanguageType.GER:
                        currentDialogue = "Now you will become one of us, one of the Legion."; break;
                    case UserProfile.LanguageType.FR:
                        currentDialogue = "Now you will become one of us, one of the Legion."; break;
                }

                RWUtils.RWSetText(textMesh, currentDialogue, "360 textMesh");
				_showSound = CampaignSoundStorageManager.GetDialogueSound(10, CampaignSoundStorageManager.MessageTypeNumber.opponentWin1);
				break;
        }

        // _showSound is whatever the matched case assigned. For a value with no case, it is the
        // clip from an earlier call, so the duration follows that old clip too.
        if (_showSound != null)
        {
            // Example: a 2.8-second clip gives a stay of 2.8 + 0.5 = 3.3 seconds, so the bubble
            // outlasts its audio by half a second.
            _stayDuration = _showSound.length + 0.5f;
        }
        else
        {
            // With no clip, every line gets a flat 4 seconds regardless of its length, whether it
            // is chapter 8's "Time to die." or chapter 10's long win line.
            _stayDuration = 4;
        }

        //Search to see if a dialogue bubble size and position is added in ExtraAdjustments list.
        //If found set size and position accordingly so that all dialogue text fits perfectly into the dialogue box.
        ExtraAdjustments finalAdjustment = _extraAdjustmentsList.Find(x => x.message == chapterDialogueType);
        // List.Find returns the first entry whose message equals the requested value, or null, so
        // any later duplicate is never used. One of the two branches runs on every call that gets
        // this far, so the layout always matches the current message rather than the previous one.
        if (finalAdjustment != null)
        {
            // Each rect has its own guard, so an entry still sets the text box when the bubble
            // reference fails its check, and the reverse.
            if (RWUtils.IsValid(_bubble, "357"))
            {
                // Scale and position are set to the entry's values outright, not added to the
                // defaults, so an entry must hold the complete layout for its line.
                _bubble.localScale = finalAdjustment.bubbleScale;
                _bubble.localPosition = finalAdjustment.bubblePosition;
            }
            if (RWUtils.IsValid(_tmProRect, "362"))
            {
                // The text is moved separately from the bubble, so when only one of them is
                // adjusted the text can end up outside the box.
                _tmProRect.localPosition = finalAdjustment.tmProPosition;
                // Setting sizeDelta changes the wrap width, so this one field can turn a three-row
                // line into two rows without touching the bubble scale.
                _tmProRect.sizeDelta = finalAdjustment.tmProWidthHeight;
            }
        }
        else//Some Text might need adjustments to fit in to the bubble. Adjustments that don't need to change back to default dialog size and position. 
        {
            // Restoring here undoes whatever an earlier adjusted message left behind. Without
            // this, a short line shown after a resized long one would keep the long one's box.
            if (RWUtils.IsValid(_bubble, "391"))
            {
                // These are the values Awake read. If Awake's guard failed they are zero, and this
                // branch then applies a zero scale.
                _bubble.localScale = default_bubbleScale;
                _bubble.localPosition = default_bubblePosition;
            }
            if (RWUtils.IsValid(_tmProRect, "397"))
            {
                // Restores both text position and size together, matching how Awake captured them
                // in one block.
                _tmProRect.localPosition = default_tmProPosition;
                _tmProRect.sizeDelta = default_tmProWidthHeight;
            }
        }
    }
    #endregion
}
