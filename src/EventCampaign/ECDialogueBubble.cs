/*
 * Shows one speech bubble from the event campaign's scripted lines, built on TweenMessage. Awake
 * records the starting layout of the bubble and the text rect, then hides the bubble. SetDialogue
 * takes a MessageType and picks the line for the current UserProfile language. It writes that line
 * to the TextMeshPro, chooses the matching dialogue sound, derives the stay duration from that
 * sound, and applies either a per-message layout override or the recorded defaults. Show stores a
 * completion callback and starts the inherited show with CallOnFinish as its action; CallOnFinish
 * holds the stored callback back until the game manager's AI is not thinking. SetDialogue
 * overwrites _stayDuration, so a value set through SetStayDuration only holds if it is set after
 * SetDialogue.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace EventCampaign
{
    /// <summary>
    /// One instance is reused for many lines. Besides what it inherits, it keeps a pending finish
    /// callback, a side flag, the bubble and text transforms, a list of per-message layout
    /// overrides and the layout captured in Awake. Each successful SetDialogue call rewrites the
    /// stay duration and all four layout values, so layout never carries over from one line to the
    /// next.
    /// </summary>
    public class ECDialogueBubble : TweenMessage
    {
        /// <summary>
        /// The callback handed to Show, held until CallOnFinish runs it. Only one is held at a
        /// time: a second Show before the first finishes replaces it. CallOnFinish clears it before
        /// invoking it, so it runs at most once for each Show.
        /// </summary>
        private Action onFinish;

        /// <summary>
        /// Inspector-edited layout override for one MessageType. SetDialogue takes the first entry
        /// whose message equals the requested type and copies all four values onto the bubble and
        /// text rect. There is no per-field fallback, so an entry must fill in scale and size as
        /// well, not only the positions it means to change.
        /// </summary>
        [Serializable]
        public class ExtraAdjustments
        {
            /// <summary>
            /// Key compared with == against the SetDialogue argument. If two entries share a key,
            /// List.Find returns the earlier one and the later one is never applied.
            /// </summary>
            public ECDialogueBubble.MessageType message;

            /// <summary>
            /// Copied straight to _bubble.localScale when this entry matches; a matching entry
            /// never falls back to the scale captured in Awake.
            /// </summary>
            public Vector3 bubbleScale;

            /// <summary>
            /// Copied to _bubble.localPosition, which Unity measures relative to the bubble's
            /// parent, so the same entry lands in a different place if the bubble is re-parented.
            /// </summary>
            public Vector3 bubblePosition;

            /// <summary>
            /// Assigned to the text rect's localPosition property when this entry matches.
            /// </summary>
            public Vector3 tmProPosition;

            /// <summary>
            /// Written to the text rect's sizeDelta. For a RectTransform this is the size beyond
            /// the distance between its anchors, so it equals the width and height only when the
            /// anchors sit together.
            /// </summary>
            public Vector2 tmProWidthHeight;
        }

        /// <summary>
        /// Inspector flag marking the opponent's bubble; Awake reads it to choose the mobile
        /// position, and nothing else in this class uses it.
        /// </summary>
        [SerializeField]
        private bool isOpponent;

        /// <summary>
        /// Transform that SetDialogue scales and moves for each message. Its starting scale and
        /// local position become the defaults restored for messages that have no override.
        /// </summary>
        [SerializeField]
        private Transform _bubble;

        /// <summary>
        /// RectTransform that must carry the TextMeshPro component SetDialogue writes to. If it or
        /// that component is missing, SetDialogue returns 0 and changes nothing.
        /// </summary>
        [SerializeField]
        private RectTransform _tmProRect;

        /// <summary>
        /// Per-message overrides. Because it starts as an empty list, SetDialogue's Find always has
        /// a list to search, and an empty list means every message uses the Awake defaults.
        /// </summary>
        [SerializeField]
        private List<ECDialogueBubble.ExtraAdjustments> _extraAdjustmentsList = new List<ECDialogueBubble.ExtraAdjustments>();

        /// <summary>
        /// Scale of _bubble captured in Awake. SetDialogue restores it for any message without an
        /// override, so an earlier override does not stick to the reused bubble.
        /// </summary>
        private Vector3 default_bubbleScale;

        /// <summary>
        /// Local position of _bubble from Awake, restored together with the scale whenever no
        /// override entry matches.
        /// </summary>
        private Vector3 default_bubblePosition;

        /// <summary>
        /// Local position of _tmProRect from Awake, the fallback text placement when no override
        /// entry matches.
        /// </summary>
        private Vector3 default_tmProPosition;

        /// <summary>
        /// sizeDelta of _tmProRect from Awake, the fallback width and height of the text area.
        /// </summary>
        private Vector2 default_tmProWidthHeight;

        /// <summary>
        /// Every line the bubble can be asked to show. The values are matched in SetDialogue's
        /// switch and in the message field of _extraAdjustmentsList entries. Unity stores
        /// serialized enum fields as their underlying numbers, so inserting or reordering members
        /// shifts which message each saved list entry points to.
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Win, lose and start members carry a level number from 1 to 3. SetDialogue passes
            /// that same number as the level argument of GetDialogueSound.
            /// </summary>
            Level1PlayerWinMessage,
            Level2PlayerWinMessage1,
            Level2PlayerWinMessage2,
            Level3PlayerWinMessage1,
            Level1OpponentWinMessage,
            Level2OpponentWinMessage1,
            Level3OpponentWinMessage1,
            Level1OpponentLoseMessage,
            Level2OpponentLoseMessage1,
            Level3OpponentLoseMessage1,
            /// <summary>
            /// Level 1 has two player start members; SetDialogue gives each its own text, tag and
            /// sound key, and callers choose which one to show.
            /// </summary>
            Level1PlayerStartMessage,
            Level1PlayerStartMessage2,
            Level2PlayerStartMessage1,
            Level3PlayerStartMessage1,
            Level1OpponentStartMessage,
            Level2OpponentStartMessage1,
            Level3OpponentStartMessage1,
            /// <summary>
            /// The cutscene members alternate between player and opponent. In SetDialogue the
            /// player ones take innkeeper sound keys and the opponent ones take alchemist sound
            /// keys.
            /// </summary>
            Level1CutscenePlayerMessage1,
            Level1CutsceneOpponentMessage1,
            Level1CutscenePlayerMessage2,
            Level1CutsceneOpponentMessage2,
            Level2CutscenePlayerMessage1,
            Level2CutsceneOpponentMessage1,
            Level3CutscenePlayerMessage1,
            Level3CutsceneOpponentMessage1,
            /// <summary>
            /// The three Finished members are all voiced with level 3 sounds: two on the opponent
            /// side and one on the player side.
            /// </summary>
            FinishedLevel3CutscenePlayerMessage1,
            FinishedLevel3CutsceneOpponentMessage1,
            FinishedLevel3CutsceneOpponentMessage2
        }

        /// <summary>
        /// Runs the base setup, then the mobile-only position change, then records the layout
        /// defaults, and finally hides the bubble. The defaults must be read here, before any
        /// SetDialogue call, because SetDialogue writes these same properties; reading them later
        /// could record an override instead of the prefab layout.
        /// </summary>
        protected override void Awake()
        {
            // Runs first, so any value the inherited Awake gives _position is replaced by the
            // mobile override below rather than the other way round.
            base.Awake();
            // Only the opponent bubble on mobile gets the fixed position; the player bubble, and
            // every bubble off mobile, keeps the inherited _position.
            if (RWUtils.IsMobile && isOpponent)
            {
                _position = new Vector3(3.3f, 1.1f, 20f);
            }
            // If _bubble is unset, the guard logs at error level with its tag and skips the
            // capture, and the two bubble defaults keep their field initial values.
            if (RWUtils.IsValid<Transform>(_bubble, "53", LogType.Error))
            {
                // Scale and position are read in local space, matching how SetDialogue writes
                // them, so the restore returns the bubble to where the prefab had it relative to
                // its parent.
                default_bubbleScale = _bubble.localScale;
                default_bubblePosition = _bubble.localPosition;
            }
            // Same guard for the text rect; if the rect is missing here, every SetDialogue call
            // will also return 0 at its own null check.
            if (RWUtils.IsValid<RectTransform>(_tmProRect, "59", LogType.Error))
            {
                default_tmProPosition = _tmProRect.localPosition;
                // sizeDelta is stored, rather than the computed rect size, because sizeDelta is
                // the property SetDialogue writes back.
                default_tmProWidthHeight = _tmProRect.sizeDelta;
            }
            // Hidden without animation and with no callback, so the bubble ends Awake in its
            // hidden state with the defaults already recorded.
            HideImmediately(null);
        }

        /// <summary>
        /// Records the callback, then starts the inherited show with CallOnFinish as the action it
        /// receives. bBlockClicks_ is passed straight through. When onHideFinished_ is null,
        /// CallOnFinish still runs but finds nothing to invoke.
        /// </summary>
        public void Show(bool bBlockClicks_ = true, Action onHideFinished_ = null)
        {
            // Stored before ShowProtected, so CallOnFinish already sees the new callback even if
            // the base class fires its action at once. It replaces any callback from an earlier
            // Show that has not finished yet.
            onFinish = onHideFinished_;
            // A new delegate to CallOnFinish is made on each call. Which callback runs is decided
            // by the onFinish field at run time, not by this delegate.
            ShowProtected(bBlockClicks_, new Action(this.CallOnFinish));
        }

        /// <summary>
        /// Public, so it can be called from outside as well as by the show sequence. Each call
        /// schedules one deferred check on MBInstance.Instance rather than on this bubble. Only the
        /// first check to run after a Show finds onFinish set; later ones do nothing.
        /// </summary>
        public void CallOnFinish()
        {
            // The delegate reads onFinish when it finally runs, not when it is scheduled, so a
            // Show during the wait changes which callback fires. It waits until the game manager's
            // AI is not thinking, or the manager is not valid, so a missing manager does not hold
            // the callback back.
            RWUtils.WaitForConditionBeforeExecute((MonoBehaviour)MBInstance.Instance, delegate
            {
                // Null when Show got no callback, or when an earlier scheduled run has already
                // used it; in both cases the deferred action does nothing.
                if (onFinish != null)
                {
                    Action callback = onFinish;
                    // onFinish is cleared before it runs. If the callback calls Show again, the new
                    // callback that Show stores is kept, so a chained Show made from inside the
                    // callback gets its own callback.
                    onFinish = null;
                    callback();
                }
            }, () => !ZalteNia.GameManager.IsAIThinking || !ZalteNia.GameManager.IsValid, 3f, "ECDB83");
        }

        /// <summary>
        /// Overrides how long the bubble stays. SetDialogue assigns _stayDuration on every call
        /// that gets past its null checks, so this must come after SetDialogue for the value to
        /// survive.
        /// </summary>
        public void SetStayDuration(float duration)
        {
            _stayDuration = duration;
        }

        /// <summary>
        /// After a successful SetDialogue this is the sound length plus 0.5, or 4 when there is no
        /// sound, unless SetStayDuration has changed it since.
        /// </summary>
        public float GetStayDuration()
        {
            return _stayDuration;
        }

        /// <summary>
        /// Fills the bubble for one message in five steps: check the text target, write the
        /// localized line, select the dialogue sound, derive the stay duration and apply the
        /// layout. It returns the stay duration so a caller can time what follows. It returns 0 if
        /// a required object is missing, and in that case nothing on the bubble has changed.
        /// </summary>
        public float SetDialogue(ECDialogueBubble.MessageType chapterDialogueType)
        {
            // A missing message object ends the call before the text, sound, duration or layout is
            // touched, and 0 is returned.
            if (RWUtils.IsNull<GameObject>(_messageObject, "1"))
            {
                return 0f;
            }
            // Filled by the language tests of whichever case runs, then handed to
            // RWSetTextMultilanguage at the end of that case.
            string text = string.Empty;
            // The text rect is needed for its TextMeshPro here and again for the layout step at
            // the end of the method.
            if (RWUtils.IsNull<RectTransform>(_tmProRect, "2"))
            {
                return 0f;
            }
            // Looked up on every call. GetComponent<TextMeshPro> finds only the world-space
            // TextMeshPro, not the UI TextMeshProUGUI, so a rect holding only the UI variant fails
            // the check below.
            TextMeshPro component = _tmProRect.GetComponent<TextMeshPro>();
            // Returning here also skips the sound, duration and layout steps, so whatever the
            // previous message set stays in place.
            if (RWUtils.IsNull<TextMeshPro>(component, "3"))
            {
                return 0f;
            }
            // Each case follows one pattern. It reads UserProfile.CurrentLanguage once and uses
            // the English line for EN. Otherwise it tests FAR, RU, HE, POR, GER and FR in that
            // order. It then sends the text to the TextMeshPro with a per-case tag and sets
            // _showSound from ECSoundStorageManager with a level number and a message key. A
            // language outside that list matches no test, and the case assigns no line of its own.
            switch (chapterDialogueType)
            {
                // Player's opening line for level 1. EN sits in the outer else; every other
                // language goes through the nested tests, and the cases below repeat this same
                // layout.
                case MessageType.Level1PlayerStartMessage:
                    {
                        // Read once into a local, so every test in this case compares one value
                        // instead of reading the property again.
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        // Comparing with != puts the English assignment in the else branch at the
                        // bottom of the case rather than in the first branch.
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            // FAR is the first language tested once EN is ruled out; the order of
                            // the tests does not matter, since each compares for equality with a
                            // distinct value.
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "اولین چیزی که نیاز داریم غدد عنکبوت مادره.";
                            }
                            else
                            {
                                // RU is tested only after FAR fails, so each non-English language
                                // takes exactly one path through the nesting.
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Сперва нужно добыть гланды Королевы пауков.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        // POR is tested after HE; each language reaches its own
                                        // branch after the tests above it fail.
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "A primeira coisa que precisamos é das glâdulas de uma Criadora.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                // FR is the last test. A language that reaches this
                                                // point without matching skips every assignment in
                                                // this case.
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Used only when CurrentLanguage is exactly EN.
                            text = "The first thing we need to acquire is the glands of a Broodmother.";
                        }
                        // Second argument is the chosen line and the third is a tag string that
                        // differs between cases; the null language and the false flag are the same
                        // in every case of this switch.
                        RWUtils.RWSetTextMultilanguage(component, text, "102 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with the level1PlayerStart1 key selects the voice clip. The
                        // clip's length later becomes the stay duration, so changing the clip
                        // changes how long this bubble stays.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1PlayerStart1);
                        break;
                    }
                // Opponent's line at the start of level 1. Same layout as the player start case,
                // but with its own tag and sound key.
                case MessageType.Level1OpponentStartMessage:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "این کار برات پایان خوشی نداره.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Для вас это дело добром не кончится.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Isso não acabará bem pra você.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "This will not end well for you.";
                        }
                        // This tag differs from the player start case. The tags are only passed to
                        // RWSetTextMultilanguage; this method never compares them.
                        RWUtils.RWSetTextMultilanguage(component, text, "110 textMesh", default(UserProfile.LanguageType?), false);
                        // Still level 1; the key is used exactly as spelled in
                        // ECSoundStorageManager.MessageTypeNumber, and the casing differs from its
                        // neighbours.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.Level1opponentStart1);
                        break;
                    }
                // Second level 1 player start line, with its own text, tag and level1playerStart2
                // sound, separate from Level1PlayerStartMessage.
                case MessageType.Level1PlayerStartMessage2:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "شاید پیر شده باشم، اما هنوز اسرار جادو رو فراموش نکردم.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Может, из меня и сыпется песок, но колдовских навыков я не утратил!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Estou enferrujado, mas não me esqueci como fazer magia!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I may be rusty, but I haven't forgotten how to do magic!";
                        }
                        // Tag for the second start line; it sits between the tags of the two level
                        // 1 start cases above.
                        RWUtils.RWSetTextMultilanguage(component, text, "106 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1playerStart2, so the two player start lines can have
                        // clips of different lengths and therefore different stay durations.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1playerStart2);
                        break;
                    }
                // Player's line after a level 1 win; the opponent's win line is the next case.
                case MessageType.Level1PlayerWinMessage:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "درست شد! حالا اولین عنصر دستورالعمل استادم در دست ماست.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Добыли! Первый ингредиент волшебного рецепта у нас в руках.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Entendi! O primeiro ingrediente para minha receita é seu.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "We got it! The first ingredient for my master recipe is ours.";
                        }
                        // Written the same way as the start lines; only the text and tag change.
                        RWUtils.RWSetTextMultilanguage(component, text, "114 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1PlayerWin1; the stay duration follows this clip's
                        // length.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1PlayerWin1);
                        break;
                    }
                // Opponent's line when the opponent wins level 1.
                case MessageType.Level1OpponentWinMessage:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "برنامه عوض شد موجودات فانی! حالا وقتشه که روی شماها آزمایش کنم.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Планы поменялись, смертные. Настал час моих экспериментов над вами.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Mudança de planos, mortais. Agora é hora de eu experimentar em você.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Change of plans, mortals. Now it is time for me to experiment on you.";
                        }
                        // Tag for the level 1 opponent win line.
                        RWUtils.RWSetTextMultilanguage(component, text, "122 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1OpponentWin1. If the lookup gives no sound, the stay
                        // duration falls back to 4 below.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1OpponentWin1);
                        break;
                    }
                // Opponent's start line for level 2. From here the level argument of the sound
                // lookup is 2 for the level 2 cases.
                case MessageType.Level2OpponentStartMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "تو بخاطر سنگ قیمتی من اومدی، درسته؟";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Пожаловали за моим драгоценным камнем, не так ли?";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Você veio pela minha pedra preciosa, não é?";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Did you come for my precious stone, have you?";
                        }
                        // Tag for the level 2 opponent start line.
                        RWUtils.RWSetTextMultilanguage(component, text, "132 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2OpponentStart1. The level argument matches the number
                        // in the case name for every non-Finished case in this switch.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2OpponentStart1);
                        break;
                    }
                // Player's start line for level 2; it has its own sound key, separate from the
                // opponent start line above.
                case MessageType.Level2PlayerStartMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "خیلی مشتاقم بدونم که آیا اون در هر ولنتاین میتونه چنین قراری داشته باشه؟";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Хотел бы я знать, как часто ее беспокоят подобные гости в канун Дня всех влюбленных.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Imagino se ela recebe estas visitas nas vésperas do Coração.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I wonder if she gets this visits every Heart eve.";
                        }
                        // Tag for the level 2 player start line.
                        RWUtils.RWSetTextMultilanguage(component, text, "128 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2PlayerStart1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2PlayerStart1);
                        break;
                    }
                // First of two player win lines for level 2; Level2PlayerWinMessage2 further down
                // is the second.
                case MessageType.Level2PlayerWinMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "اوه... این سنگ از نزدیک زیباتر از اون چیزیه که فکرش رو میکردم.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Ах!.. Вблизи камень выглядит намного симпатичней, чем я предполагал.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Oohhh... De perto a pedra parece mais linda do que eu pensava.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Oohhh... The stone looks prettier up close than I thought.";
                        }
                        // Same tag string as the Level2PlayerWinMessage2 case; only the text and
                        // the sound differ between the two.
                        RWUtils.RWSetTextMultilanguage(component, text, "136 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2PlayerWin1, the first of the two level 2 player win
                        // clips.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2PlayerWin1);
                        break;
                    }
                // Opponent's line after losing level 2.
                case MessageType.Level2OpponentLoseMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "اوه! سنگ من، اونو پس بده!";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Нет! Моя драгоценность! Верните его!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Não! Minha pedra, devolva!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "No! My stone, give it back!";
                        }
                        // Tag for the level 2 opponent lose line.
                        RWUtils.RWSetTextMultilanguage(component, text, "140 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2OpponentLose1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2OpponentLose1);
                        break;
                    }
                // Second player win line for level 2, with text and sound kept separate from the
                // first.
                case MessageType.Level2PlayerWinMessage2:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "متاسفم، این کیمیاگر یک سیاست بدون بازگشت داره.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Боюсь, Алхимик откажет в возврате товара.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Temo que este Alquimista não aceite devoluções.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I'm afraid this alchemist has a no-return policy.";
                        }
                        // Shares its tag with Level2PlayerWinMessage1; the text argument alone
                        // decides what is shown.
                        RWUtils.RWSetTextMultilanguage(component, text, "136 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2PlayerWin2, so this line's duration comes from its
                        // own clip, not the first win clip.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2PlayerWin2);
                        break;
                    }
                // Opponent's line when the opponent wins level 2.
                case MessageType.Level2OpponentWinMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "الان وقتشه که بهتون نشون بدم این سنگ چه کارهایی میتونه انجام بده!";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Пора показать вам всю силу камня!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Hora de mostrar o que essa pedra pode fazer!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Time for me to show you what this stone can do!";
                        }
                        // Tag for the level 2 opponent win line.
                        RWUtils.RWSetTextMultilanguage(component, text, "144 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2OpponentWin1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2OpponentWin1);
                        break;
                    }
                // Opponent's start line for level 3; the level 3 cases pass 3 to the sound lookup.
                case MessageType.Level3OpponentStartMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "آیینه، آیینه روی دیوار، این مزاحمین در سالن من چکار می کنند؟";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Свет мой зеркальце, скажи, что за незванные гости к нам пожаловали.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Espelho espelho meu, quem são estes intrusos em meus aposentos?";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Mirror, Mirror on the wall, who are these intruders in my hall?";
                        }
                        // Tag for the level 3 opponent start line.
                        RWUtils.RWSetTextMultilanguage(component, text, "154 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3OpponentStart1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3OpponentStart1);
                        break;
                    }
                // Player's start line for level 3.
                case MessageType.Level3PlayerStartMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "مطمئنم که این یک قرار ملاقات عاشقانه نیست.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Могу вас заверить, что это точно не свидание!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Pode ter certeza de que não é sua véspera do Coração!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "It can be sure it is not your Heart eve date!";
                        }
                        // Tag for the level 3 player start line.
                        RWUtils.RWSetTextMultilanguage(component, text, "150 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3PlayerStart1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3PlayerStart1);
                        break;
                    }
                // Player's line after winning level 3.
                case MessageType.Level3PlayerWinMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "فهمیدم!... ما... من فراموش کرده بودم که تو چقدر زیبایی.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Оно у нас! Мы... я и забыл, какой ты красивый.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Entendi! ... Nós ... esqueci o quão atraente você é.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I got it!... We... I forgot how pretty you look.";
                        }
                        // Tag for the level 3 player win line.
                        RWUtils.RWSetTextMultilanguage(component, text, "162 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3PlayerWin1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3PlayerWin1);
                        break;
                    }
                // Opponent's line after losing level 3.
                case MessageType.Level3OpponentLoseMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "نه! آیینه من!";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Нееет! Мое зеркало!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Nããão! Meu espelho!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Nooooo! My mirror!";
                        }
                        // Tag for the level 3 opponent lose line.
                        RWUtils.RWSetTextMultilanguage(component, text, "166 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3OpponentLose1; a short clip gives a short stay, for
                        // example a length of 1.0 gives 1.5.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3OpponentLose1);
                        break;
                    }
                // Opponent's line when the opponent wins level 3.
                case MessageType.Level3OpponentWinMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "این آیینه هرگز مال تو نخواهد بود.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Вам не заполучить мое зеркало!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "O espelho nunca será seu!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "The mirror will never be yours.";
                        }
                        // Tag for the level 3 opponent win line.
                        RWUtils.RWSetTextMultilanguage(component, text, "170 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3OpponentWin1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3OpponentWin1);
                        break;
                    }
                // First opponent line of the level 1 cutscene. The cutscene cases use the same
                // language tests, but their sound keys name the speaker instead of a win, lose or
                // start event.
                case MessageType.Level1CutsceneOpponentMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "خدمتکارررر. در این بعدازظهر دل انگیز کمی آبمیوه فایربرند برام بیار.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Тр..Тррактирщик!..  Прошу еще один бокальчик огненного винца в это прекрасный вечер";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Garçom... Aqui nesta mesa de bar... eu gostaria um um belo suco Firebrand";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Waiterrrrrrr. I'd like some Firebrand juice this fine evening.";
                        }
                        // The 226 tag is also passed by the level 2 and level 3 opponent cutscene
                        // lines and by both Finished opponent lines.
                        RWUtils.RWSetTextMultilanguage(component, text, "226 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1CutSceneAlchemist1: opponent-side cutscene lines use
                        // alchemist keys.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1CutSceneAlchemist1);
                        break;
                    }
                // First player line of the level 1 cutscene; it follows
                // Level1CutsceneOpponentMessage1 in the enum.
                case MessageType.Level1CutscenePlayerMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "شانس رو نگاه! یک آدم مناسب در وقت مناسب آمده. کیمیاگر عزیزم، ممکنه به این مرد دلشکسته کمک کنی؟";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Вот это удача! Как раз тот, кто нужен. Дорогой Алхимик, вы же не откажете в помощи человеку с разбитым сердцем?";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Por minha barba! O homem certo no momento certo. Você vai ajudar um homem com coração, meu querido Alquimista?";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "By my beard! The right man at the right time. Will you help a heartbroken man, my dear Alchemist?";
                        }
                        // The 230 tag is shared with the other player cutscene lines except
                        // Level1CutscenePlayerMessage2.
                        RWUtils.RWSetTextMultilanguage(component, text, "230 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1CutSceneInnkeeper1: player-side cutscene lines use
                        // innkeeper keys.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1CutSceneInnkeeper1);
                        break;
                    }
                // Second opponent line of the level 1 cutscene.
                case MessageType.Level1CutsceneOpponentMessage2:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "هممم.. یک معجون عشق؟ سالهاست که این کار رو نکردم! اما میتونم برای تو بازرگان عزیزم، استثنا قائل بشم.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Хм... Любовный эликсир? Уж и не вспомнить, когда я последний раз его готовил… Но для вас, уважаемый Трактирщик, я сделаю исключение.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Hmmm.. uma Poção do Amor? Não faço uma destas há eras! Mas para você, meu caro, farei uma exceção. ";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Hmmm.. a Love brew? I haven't done those in ages! But for you, dearest Innkeeper, I shall make an exception.";
                        }
                        // This case uses its own tag rather than the 226 shared by most opponent
                        // cutscene lines.
                        RWUtils.RWSetTextMultilanguage(component, text, "234 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1CutSceneAlchemist2, the second alchemist clip of this
                        // cutscene.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1CutSceneAlchemist2);
                        break;
                    }
                // Second player line of the level 1 cutscene.
                case MessageType.Level1CutscenePlayerMessage2:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "عالیه! حالا من باید چکار کنم؟ منظورم .. من و جویندگان مدال هستش.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Превосходно! Что я должен сделать? Точнее, что мы с охотником за рунами должны сделать?";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Esplêndido! Então, o que devemos fazer? Quero dizer... eu e o Runeseeker, é claro.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Splendid! So, what shall we do? I mean.. me and the Runeseeker, of course.";
                        }
                        // Its own tag as well, rather than the 230 shared by most player cutscene
                        // lines.
                        RWUtils.RWSetTextMultilanguage(component, text, "238 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 1 with level1CutSceneInnkeeper2.
                        _showSound = ECSoundStorageManager.GetDialogueSound(1, ECSoundStorageManager.MessageTypeNumber.level1CutSceneInnkeeper2);
                        break;
                    }
                // Opponent line of the level 2 cutscene; the level argument returns to 2 here.
                case MessageType.Level2CutsceneOpponentMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "بسیار خب.. کار بعدی ما در مورد سنگ آذرخشه. در واقع این عجیب ترین کار خواهد بود.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Итак... следующий ингредиент - фельзит. Весьма экзотичный ингредиент.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Agora... nossa próxima tarefa é uma Felstone. Sim, um item bem exótico.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "So... our next assignment is a Felstone. A most exotic item indeed.";
                        }
                        // Same 226 tag as the first level 1 cutscene opponent line.
                        RWUtils.RWSetTextMultilanguage(component, text, "226 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2CutSceneAlchemist1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2CutSceneAlchemist1);
                        break;
                    }
                // Player line of the level 2 cutscene.
                case MessageType.Level2CutscenePlayerMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "من به این کار آلرژی دارم. به همین خاطراین یکی رو به تو و جویندگان مدال واگذار میکنم.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Ох, терпеть не могу демоническую магию и все с нею связанное. Уверен, вы с охотником за рунами справитесь без меня.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Err ... Eu sou alérgico ... a todas as coisas. Eu vou deixar você e o Runeseeker fazerem isso.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Err… I'm allergic… to all things FEL. I'll let you and the Runeseeker do this one instead.";
                        }
                        // Same 230 tag as the first level 1 cutscene player line.
                        RWUtils.RWSetTextMultilanguage(component, text, "230 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 2 with level2CutSceneInnkeeper1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(2, ECSoundStorageManager.MessageTypeNumber.level2CutSceneInnkeeper1);
                        break;
                    }
                // Opponent line of the level 3 cutscene.
                case MessageType.Level3CutsceneOpponentMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "آخرین قطعه پازل آیینه آنگار است. خانمی به نام بانوی طوفان ازش نگهداری میکنه.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "И последний ингредиент - зеркало Ангхара. Им владеет некая дама, чье имя - Рожденная бурей.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Nossa peça final do quebra-cabeça é o Espelho de Anghar. Certa senhora chamada Stormborn o guarda.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Our final piece of the puzzle is Anghar's Mirror. A certain lady called Stormborn holds it.";
                        }
                        // Shared 226 tag.
                        RWUtils.RWSetTextMultilanguage(component, text, "226 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3CutSceneAlchemist1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3CutSceneAlchemist1);
                        break;
                    }
                // Player line of the level 3 cutscene.
                case MessageType.Level3CutscenePlayerMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "منظورت همون دارانا بانوی طوفانه؟ متاسفم ولی این کار رو هم به شما می سپارم. میدونید... به یک اختلاف عشقی قدیمی مربوط میشه.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Речь идет о Данаре, Рожденной бурей? Боюсь, что здесь я вам не помощник. Знаете, бывшая любовь и все дела…";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Você quer dizer Danara Stormborn? Tenho medo de deixar isso com vocês dois. Você sabe ... briga de velho amante.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "You mean Danara Stormborn? I'm afraid I leave this up to you two. You know…  Old lover's quarrel.";
                        }
                        // Shared 230 tag.
                        RWUtils.RWSetTextMultilanguage(component, text, "230 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with level3CutSceneInnkeeper1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.level3CutSceneInnkeeper1);
                        break;
                    }
                // First opponent line of the closing cutscene; the Finished cases pass level 3 to
                // the sound lookup.
                case MessageType.FinishedLevel3CutsceneOpponentMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "به نظرم این معجون یکی از بهترین ساخته های من خواهد بود! مجبورم در مورد عوارضش بهت اخطار بدم بازرگان عزیز.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Полагаю, это моя лучшая работа! Но, достопочтенный Трактирщик, должен тебя предупредить…";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Eu acho que este é o meu melhor trabalho de sempre! Eu tenho que avisá-lo, meu caro.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I think this is my finest work ever! I do have to warn you, dear Innkeeper.";
                        }
                        // Shared 226 tag, the same as the other opponent cutscene lines apart from
                        // the second level 1 one.
                        RWUtils.RWSetTextMultilanguage(component, text, "226 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with finishedLevel3CutSceneAlchemist1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.finishedLevel3CutSceneAlchemist1);
                        break;
                    }
                // Second opponent line of the closing cutscene, the longest text in this switch.
                // An override entry in _extraAdjustmentsList is where a bigger text area for it
                // would be set.
                case MessageType.FinishedLevel3CutsceneOpponentMessage2:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "عوارض جانبی عبارتند از: سرگیجه، سردرد، توهم تبدیل شدن به گرگ و توانایی ناگهانی جابجاکردن اجسام با ذهن و ذهن خوانی! البته همه اینها با دلیل اتفاق می افتند.";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Есть побочные эффекты, такие как: головокружение, головная боль, ликантропия и возможны внезапные приступы телепатии и телекинеза! В пределах разумного, конечно.";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Os efeitos colaterais incluem: Tonturas, dores de cabeça, licantropia e possível capacidade súbita de Telepatía e Telequinese! Tudo com razão, é claro.";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "Side effects include: Dizziness, Headaches, Lycanthropy and possible sudden ability of Telepathy and Telekinesis! All within reason of course.";
                        }
                        // Shared 226 tag.
                        RWUtils.RWSetTextMultilanguage(component, text, "226 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with finishedLevel3CutSceneAlchemist2; a longer clip here
                        // directly lengthens how long this line stays.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.finishedLevel3CutSceneAlchemist2);
                        break;
                    }
                // Player line of the closing cutscene, and the last case in the switch.
                case MessageType.FinishedLevel3CutscenePlayerMessage1:
                    {
                        UserProfile.LanguageType currentLanguage = UserProfile.CurrentLanguage;
                        if (currentLanguage != UserProfile.LanguageType.EN)
                        {
                            if (currentLanguage == UserProfile.LanguageType.FAR)
                            {
                                text = "به خاطر اخطار ازت ممنونم، کرسوس عزیز. مورتیسیا! عزیزم! من دارم میام!";
                            }
                            else
                            {
                                if (currentLanguage == UserProfile.LanguageType.RU)
                                {
                                    text = "Благодарю за заботу, Карсус. Мартиша! ЛЮБИМАЯ! Лечу к тебе!";
                                }
                                else
                                {
                                    if (currentLanguage == UserProfile.LanguageType.HE)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        if (currentLanguage == UserProfile.LanguageType.POR)
                                        {
                                            text = "Agradeço estas advertências, Karsus. Morticia! MEU AMOR! Estou chegando!";
                                        }
                                        else
                                        {
                                            if (currentLanguage == UserProfile.LanguageType.GER)
                                            {
                                                text = string.Empty;
                                            }
                                            else
                                            {
                                                if (currentLanguage == UserProfile.LanguageType.FR)
                                                {
                                                    text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            text = "I thank you for these warnings, Karsus. Morticia! my love! I'm coming!";
                        }
                        // Shared 230 tag.
                        RWUtils.RWSetTextMultilanguage(component, text, "230 textMesh", default(UserProfile.LanguageType?), false);
                        // Level 3 with finishedLevel3CutSceneInnkeeper1.
                        _showSound = ECSoundStorageManager.GetDialogueSound(3, ECSoundStorageManager.MessageTypeNumber.finishedLevel3CutSceneInnkeeper1);
                        break;
                    }
            }
            // Checks whatever _showSound holds after the switch. If the lookup left it null, a
            // fixed duration is used instead of a clip length.
            if (_showSound != null)
            {
                // The bubble's time outlasts the clip by 0.5: a clip of length 3.2 gives 3.7, and
                // one of length 0 gives 0.5.
                _stayDuration = _showSound.length + 0.5f;
            }
            else
            {
                // Fallback when there is no sound; SetStayDuration can still change it after this
                // call returns.
                _stayDuration = 4f;
            }
            // Linear search for the first override whose message equals the requested type, so
            // each call costs at most one comparison per list entry. The lambda captures
            // chapterDialogueType.
            ECDialogueBubble.ExtraAdjustments extraAdjustments = _extraAdjustmentsList.Find((ECDialogueBubble.ExtraAdjustments x) => x.message == chapterDialogueType);
            // A match replaces all four layout values; no match restores all four Awake defaults.
            // Both branches write every value, so the reused bubble never keeps part of an earlier
            // override.
            if (extraAdjustments != null)
            {
                // If _bubble is missing, this guard logs and skips only the bubble; the text rect
                // below is still updated.
                if (RWUtils.IsValid<Transform>(_bubble, "357", LogType.Error))
                {
                    _bubble.localScale = extraAdjustments.bubbleScale;
                    _bubble.localPosition = extraAdjustments.bubblePosition;
                }
                // Each transform has its own guard, so a problem with one does not stop the other
                // from getting the override.
                if (RWUtils.IsValid<RectTransform>(_tmProRect, "362", LogType.Error))
                {
                    // Position and size are written together, so one override entry fully
                    // describes the text area for its message.
                    _tmProRect.localPosition = extraAdjustments.tmProPosition;
                    _tmProRect.sizeDelta = extraAdjustments.tmProWidthHeight;
                }
            }
            else
            {
                // Runs for every message that has no entry, including every message when the list
                // is empty.
                if (RWUtils.IsValid<Transform>(_bubble, "391", LogType.Error))
                {
                    // These are the values captured in Awake; if Awake's guard skipped the
                    // capture, they are still the field initial values.
                    _bubble.localScale = default_bubbleScale;
                    _bubble.localPosition = default_bubblePosition;
                }
                if (RWUtils.IsValid<RectTransform>(_tmProRect, "397", LogType.Error))
                {
                    // Restores the text rect's Awake position and size, undoing any override a
                    // previous message applied.
                    _tmProRect.localPosition = default_tmProPosition;
                    _tmProRect.sizeDelta = default_tmProWidthHeight;
                }
            }
            // Returns the value just stored in _stayDuration. For example, a clip of length 2.5
            // gives 2.5 + 0.5 = 3.0, and no clip gives 4.
            return _stayDuration;
        }
    }
}
