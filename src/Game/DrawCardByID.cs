/*
 * A text box and a set of hotkeys that change the running match, active only when RWDebug.IsDebug
 * is set. Awake turns on the box's label, collider, sprite and input, sends submitted text to
 * SubmitValue and registers the object with the RWUpdate loop. SubmitValue tries each command
 * pattern in a fixed order and returns at the first that handles the text; anything left over is
 * looked up as a card ID or name and created for Player. Several commands call SubmitValue again
 * with a card ID, using the deck and graveyard flags to pick where that next card lands. Card
 * moves, hero setup and timer changes go through RWNetworkManager's debugging calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Awake fetches BoxCollider, UIInput and UISprite from this same GameObject, so those
    /// components must sit beside it; Player comes from the base class.
    /// </summary>
    public class DrawCardByID : UserSceneObject, IRWUpdate
    {
        [SerializeField]
        private UILabel _label;

        /// <summary>
        /// Assigned only in debug mode; RWUpdate checks RWDebug.IsDebug before it touches this
        /// field.
        /// </summary>
        private UIInput _input;
        /// <summary>
        /// One-shot flag: the next created card goes to the deck instead of the hand; it is cleared
        /// right after every creation, so "!dk" has to set it again before each recursive call.
        /// </summary>
        private bool _bSendNextCardToDeck;
        /// <summary>
        /// One-shot flag like the deck flag but for the graveyard; if both are set, the deck wins.
        /// </summary>
        private bool _bSendNextCardToGraveyard;
        /// <summary>
        /// IDs already created by "m" commands, so repeated "m" commands walk on through
        /// Card.CardsParamsCollection instead of creating the same cards again; it is emptied when
        /// a pass finds nothing new.
        /// </summary>
        private List<int> _iteratedIds = new List<int>();
        /// <summary>
        /// Number of unseen matching entries the "m" loop skips before it starts creating; reset to
        /// 0 whenever a command reaches the card lookup.
        /// </summary>
        private int _startAtLoopNumber;

        /// <summary>
        /// Outside debug mode nothing is enabled or registered, so the box stays hidden and
        /// RWUpdate is never added to the update loop.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            if (RWDebug.IsDebug)
            {
                _label.enabled = true;
                GetComponent<BoxCollider>().enabled = true;
                _input = GetComponent<UIInput>();
                _input.enabled = true;
                GetComponent<UISprite>().enabled = true;
                _input.onSubmit.Add(new EventDelegate(OnSubmit));
                // Paired with RWStopUpdating in OnDestroy.
                RWUpateFuncitons.RWStartUpdating(this);
            }
        }

        /// <summary>
        /// Submit callback hooked in Awake; passes the input's current text on unchanged.
        /// </summary>
        private void OnSubmit()
        {
            string value = _input.value;
            SubmitValue(value);
        }

        /// <summary>
        /// Click handler that submits only in the editor while RWUtils.IsMobile is true, and it
        /// reads the input label's text rather than its value.
        /// </summary>
        private void OnClick()
        {
            if ((RWUtils.IsMobile) && (Application.isEditor))
            {                
                SubmitValue(GetComponent<UIInput>().label.text);
            }
        }

        /// <summary>
        /// Checks run top to bottom and most use Contains, so an earlier pattern wins whenever the
        /// text matches more than one; for example "draw3" is handled before the general "d" rule
        /// can see it. Branches that do not return let the text fall through to later checks and
        /// finally to the card lookup.
        /// </summary>
        private void SubmitValue(string value_)
        {
            if (!RWDebug.IsDebug) return;

            // An empty command does nothing.
            if (value_ == string.Empty) return;

            if (value_.Contains("timescale"))
            {
                // "timescale3" is split at "scale" and the second piece is parsed as the new
                // Time.timeScale.
                string[] split = RWUtils.Split(value_, "scale");
                if (split.Length < 2)
                {
                    RWDebug.LogWarning("Example: timescale3");
                    return;
                }
                Time.timeScale = JsonUtil.ToFloat(split[1]);
                return;
            }

            if (value_.Contains("!mda"))
            {
                // Sets every match-data key to 100 and gives the local player 1000 power points.
                FillMatchDataAndAddPowerPoints();
                return;
            }
            
            if (value_.Contains("!md_"))
            {
                // Format is "!md_enumString_$amount": the key name is the second piece when split
                // on "_", and the amount is the second piece when split on "_$".
                string[] split = RWUtils.Split(value_, "_");
                if (split.Length < 2)
                {
                    RWDebug.LogError("Example: !md_enumString_$amount");
                    return;
                }
                string enumString = split[1];

                split = RWUtils.Split(value_, "_$");
                if (split.Length < 2)
                {
                    RWDebug.LogError("Example: !md_enumString_$amount");
                    return;
                }
                string amountString = split[1];
                int amount = JsonUtil.ToInt(amountString);

                // Enum.IsDefined with a string needs the exact, case-sensitive name of a
                // Constants.MatchDataKeys member.
                if (!Enum.IsDefined(typeof(Constants.MatchDataKeys), enumString))
                {
                    RWDebug.LogError("Constants.MatchDataKeys doesn't contain enum value: " + enumString);
                    return;
                }
                                
                // cardsPlayed always gets the amount as well as the named key, so
                // "!md_cardsPlayed_$5" updates that key twice.
                GameManager.UpdateValue(Constants.MatchDataKeys.cardsPlayed.ToString(), amount);
                GameManager.UpdateValue(enumString, amount);

                Debug.LogWarning("enumString: " + enumString + " set to amount: " + amountString);
                return;
            }
            
            // This and the following bot commands must match exactly, not as substrings.
            if(value_ == "!SendSyncTest")
            {
                RWNetworkManager.SendAutomaticNetworkDebuggingSyncCheckTest();
                return;
            }

            if (value_ == "!LogMD5")
            {
                Debug.LogWarning(GameManagerFunctions.GetStringForNetworkComparation(GameManager.GetRealGameInstance(), true));
                return;
            }
            
            if (value_ == "!boton")
            {
                // No bot mode invalid for offline
                if (GameManager.BOfflineMode)
                {
                    RWDebug.LogWarning("bot mode works only for Online games!");
                    return;
                }
                // BOT: Create AI Objects
                if (GameManager.SimulationGameManager == null)
                {
                    OpponentAI.CreateSimulationObjects();
                }

                // Both flags are turned on together here and off together by "!botoff".
                SingleplayerGameManager.BFastGame = true;                
                SingleplayerGameManager.BNetworkAutomaticDebuggingMode = true;
                RWDebug.LogWarning("bot on");
                return;
            }
            
            if (value_ == "!botoff")
            {
                // No bot mode invalid for offline
                if (GameManager.BOfflineMode)
                {
                    RWDebug.LogWarning("bot mode works only for Online games!");
                    return;
                }

                SingleplayerGameManager.BFastGame = false;                
                SingleplayerGameManager.BNetworkAutomaticDebuggingMode = false;
                RWDebug.LogWarning("bot off");
                return;
            }

            // "SaveDebug MyName" saves the story, a game image and the current record, all under
            // the text after "SaveDebug ".
            if (value_.Contains("SaveDebug"))
            {
                var split = RWUtils.Split(value_, "SaveDebug ");
                if (split.Length < 2)
                {
                    RWDebug.LogWarning("Please supply a name after the command, example: SaveDebug MyCoolDebug");
                    return;
                }

                string fileName = split[1];

                RWUtils.SaveStoryToFile();
                RWUtils.SaveGameImageToFileFromDebugLine(fileName);
                GameRecorder.SaveCurrentRecordFromDebugInputLine(fileName);
                return;
            }

            if (value_.Contains("LoadImage"))
            {
                // Records are fetched before the name is checked, so this runs even when the name
                // is missing.
                GameRecorder.FetchRecordsFromFilesFromDebugLine();
                var split = RWUtils.Split(value_, "LoadImage ");
                if (split.Length < 2)
                {
                    RWDebug.LogWarning("Please supply a name after the command, example: LoadImage MyCoolImage");
                    return;
                }

                string fileName = split[1];                
                RWUtils.LoadGameImageFromFile(fileName);
                return;
            }
            

            // The length of 6 limits this to a single-digit round such as "round3".
            if (value_.Contains("round") && value_.Length == 6)
            {
                var split = RWUtils.Split(value_, "round");
                if (split.Length < 2)
                {
                    RWDebug.LogWarning("Please supply a round number, Example: round3");
                    return;
                }

                int round = JsonUtil.ToInt(split[1]);
                
                // The stored round is one less than the typed number before StartNewRound is
                // called.
                GameManager.GetInterfaceInstance().CurrentRound = round - 1;
                GameManagerFunctions.StartNewRound(GameManager.GetInterfaceInstance());
                return;
            }
            
            if(value_.Contains("LoadRecord"))
            {
                // As with LoadImage, records are fetched first and the text after "LoadRecord "
                // names the one to run.
                GameRecorder.FetchRecordsFromFilesFromDebugLine();
                var split = RWUtils.Split(value_, "LoadRecord ");
                if (split.Length < 2)
                {
                    RWDebug.LogWarning("Please supply a name after the command, example: LoadRecord MyCoolRecord");
                    return;
                }

                string fileName = split[1];                
                GameRecorder.RunRecord(fileName);
                return;
            }

            // Accepted forms are "fw"/"fe" (end now), "fw"/"fe" plus one digit (end after a timer
            // of that digit), and four-character forms with "md" such as "fwmd", which fill match
            // data first.
            if ((value_.Contains("fw") || value_.Contains("fe")) && (value_.Length == 2 || value_.Length == 3 || value_.Contains("md") && value_.Length == 4) )
            {
                if (value_.Contains("md"))
                {
                    FillMatchDataAndAddPowerPoints();
                    // Removing "md" turns "fwmd" into "fw", so the combined form always ends the
                    // game at once.
                    value_ = value_.Remove(value_.IndexOf("md"), 2);
                }
                if(value_ == "fw")
                {
                    // "fw" makes the local player the forced winner before ending; "fe" ends with
                    // no forced winner.
                    GameManager.ForcedWinner = RWNetworkManager.GetMyPlayer();
                    GameManagerFunctions.EndGame(GameManager.GetInterfaceInstance());
                }
                else if(value_ == "fe")
                {
                    GameManagerFunctions.EndGame(GameManager.GetInterfaceInstance());
                }

                
                // Only a three-character text reaches this, since "fw" and "fe" are two characters
                // and the "md" forms shrink to two; "fw5" schedules the end using the digit 5 as
                // the SetTimer argument.
                if (value_.Length == 3)
                {
                    if (value_.Contains("fw"))
                    {
                        // The delayed win uses RWUtils.Me and RWUtils.GManager, while the
                        // immediate path uses GetMyPlayer and GetInterfaceInstance.
                        RWUtils.SetTimer(JsonUtil.ToFloat(value_[2].ToString()), () => 
                        {
                            GameManager.ForcedWinner = RWUtils.Me;
                            GameManagerFunctions.EndGame(RWUtils.GManager);
                        });
                    }
                    else if (value_.Contains("fe"))
                    {
                        // This SetTimer overload takes the owner first and the delay last, the
                        // reverse of the call above.
                        RWUtils.SetTimer(this, () =>
                        {
                            GameManagerFunctions.EndGame(RWUtils.GManager);
                        }, JsonUtil.ToFloat(value_[2].ToString()));
                    }
                }
                return;
            }

            if (value_.Contains("!dk"))
            {
                // "!dk1234" creates five cards from "1234" in Player's deck; the remaining text
                // may also be a card name, because the recursive call goes through the lookup.
                string valueAfterRemoval = value_.Replace("!dk", string.Empty);
                if (valueAfterRemoval != string.Empty)
                {
                    for (int idx = 0; idx < 5; idx++)
                    {
                        // Set on every pass because card creation clears it.
                        _bSendNextCardToDeck = true;
                        SubmitValue(valueAfterRemoval);
                        Debug.LogWarning("Sent 5 cards with ID " + valueAfterRemoval + " to deck");
                    }
                }
                return;
            }

            if (value_ == "!cd")
            {
                // Copying the deck's cards first means moving them to DestroyedCardsZone doesn't
                // change the sequence being looped over.
                List<IGameCard> deckCards = new List<IGameCard>(OwnerTools.GetDeck(Player).Cards);
                foreach (IGameCard deckCard in deckCards)
                {
                    SetDropZone(deckCard, DestroyedCardsZone.Instance);                    
                }
                Debug.LogWarning("Cleared deck of cards");
                return;
            }
            
            if (value_.Contains("refresh"))
            {
                GameCard.RefreshInteractionPermissions();
                GameManager.GetRealGameInstance().RefreshVisualEffects(false);
                return;
            }

            if (value_.Contains("infinity"))
            {
                // Sets Player's time left to 999999999, while "timeup" sets it to 1.
                DontTimeUp();
                return;
            }

            if (value_.Contains("timeup"))
            {
                ForceTimeUp();
                return;
            }

            if (value_.Contains("!ml"))
            {
                string valueAfterRemoval = value_.Replace("!ml", string.Empty);
                // Tops the hand up to 10 cards: with 7 in hand, "!ml1234" creates 3 cards. A hand
                // of 10 or more creates none.
                int howManyIsNeededToFillHand = 10 - OwnerTools.GetHand(Player).Cards.Count;
                if (valueAfterRemoval != string.Empty && howManyIsNeededToFillHand > 0)
                {                    
                    for (int idx = 0; idx < howManyIsNeededToFillHand; ++idx)
                    {
                        SubmitValue(valueAfterRemoval);
                    }                    
                }
                return;
            }

            if (value_.Contains("!gr"))
            {
                string valueAfterRemoval = value_.Replace("!gr", string.Empty);
                if (valueAfterRemoval != string.Empty)
                {
                    for (int idx = 0; idx < 5; idx++)
                    {
                        // Five copies go to Player's graveyard, and the flag is set again before
                        // each one for the same reason as in "!dk".
                        _bSendNextCardToGraveyard = true;
                        SubmitValue(valueAfterRemoval);
                    }
                }
                return;
            }

            if (value_.Contains("draw"))
            {
                // "draw3" moves the first three deck cards to the hand; a result of -1 means no
                // number was found, and the text falls through to later checks.
                float numberToSend = JsonUtil.ToInt(value_.Replace("draw", string.Empty));
                if (numberToSend != -1)
                {
                    if (OwnerTools.GetDeck(Player).Cards.Count == 0)
                    {                        
                        RWDebug.LogWarning("There are no more cards in the deck!");
                        return;
                    }

                    for (int i = 0; i < numberToSend; ++i)
                    {
                        // Stops early when the deck has fewer cards than requested.
                        if (OwnerTools.GetDeck(Player).Cards.Count <= i) break;
                        IGameCard cardToHand = OwnerTools.GetDeck(Player).Cards[i];
                        SetDropZone(cardToHand, OwnerTools.GetHand(cardToHand.Player));
                    }
                    return;
                }
            }

            if (value_.Contains("tobf"))
            {
                // "tobf2" puts hand cards onto Player's battlefield section for each card's
                // affiliation; there is no -1 check, so a -1 count just skips the loop.
                float numberToSend = JsonUtil.ToInt(value_.Replace("tobf", string.Empty));
                if (OwnerTools.GetHand(Player).Cards.Count == 0)
                {
                    RWDebug.LogWarning("There are no more cards in the hand!");
                    return;
                }
                for (int i = 0; i < numberToSend; ++i)
                {
                    if (OwnerTools.GetHand(Player).Cards.Count <= i) break;
                    IGameCard cardToHand = OwnerTools.GetHand(Player).Cards[i];
                    // Spells are skipped but still use up one of the requested slots, so "tobf2"
                    // with a spell first moves at most one card.
                    if (GameCardFunctions.GetIsSpell(cardToHand)) continue;
                    SetDropZone(cardToHand, UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(cardToHand.Player), cardToHand.MyAffiliation));
                }
                return;
            }

            if (value_.Contains("kbf"))
            {                
                // "kbf2" sends the first two cards on Player's battlefield to the graveyard
                // through the network debugging call.
                float numberToSend = JsonUtil.ToInt(value_.Replace("kbf", string.Empty));
                if (numberToSend != -1)
                {
                    // A snapshot, so cards leaving the battlefield don't shift the indexes being
                    // used.
                    List<IGameCard> cards = new List<IGameCard>(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Player)));

                    for (int i = 0; i < numberToSend; ++i)
                    {
                        if (!RWUtils.IsIndexValid(cards, i)) break;
                        if (cards[i] != null)
                        {
                            SendToGraveyard(cards[i]);
                        }
                    }
                    return;
                }
            }

            // "w" is a shortcut: it becomes "k1" to discard the first hand card, then "q" to
            // create the placeholder card, so one hand card is swapped for it.
            bool foundO = false;
            if (value_.Contains("w") && value_.Length == 1)
            {
                value_ = "k1";
                foundO = true;
            }

            // "k3" sends the first three hand cards to the graveyard; the length limit keeps
            // single-digit counts only.
            if (value_.Contains("k") && value_.Length < 3)
            {
                float numberToSend = JsonUtil.ToInt(value_.Replace("k", string.Empty));
                if (numberToSend != -1)
                {
                    List<IGameCard> cards = new List<IGameCard>(OwnerTools.GetHand(Player).Cards);

                    for (int i = 0; i < numberToSend; ++i)
                    {
                        if (!RWUtils.IsIndexValid(cards, i)) break;
                        if (cards[i] != null)
                        {
                            SendToGraveyard(cards[i]);                            
                        }
                    }
                    // Only the "w" shortcut goes on past this point; a plain "k" command ends
                    // here.
                    if (foundO)
                    {
                        value_ = "q";
                    }
                    else return;
                }
            }
            // "d2" moves the first two hand cards to DestroyedCardsZone; there is no return, so
            // the same text goes on to the "m" check and the card lookup.
            if (value_.Contains("d") && value_.Length < 3)
            {
                float numberToSend = JsonUtil.ToInt(value_.Replace("d", string.Empty));
                if (numberToSend != -1)
                {
                    List<IGameCard> cards = new List<IGameCard>(OwnerTools.GetHand(Player).Cards);

                    for (int i = 0; i < numberToSend; ++i)
                    {
                        if (!RWUtils.IsIndexValid(cards, i)) break;
                        if (cards[i] != null)
                        {
                            SetDropZone(cards[i], DestroyedCardsZone.Instance);                            
                        }
                    }
                }
            }

            // "q" registers a Basic Strength Humans card named "OP" with no ability under ID 3000,
            // replacing any entry already stored there, then goes on to create it.
            if(value_.Contains("q") && value_.Length == 1)
            {
                string name = "OP";
                int id = 3000;
                Ability.Params abilityParams = new Ability.Params
                {
                    myDelegate = Ability.NoAbilityDelegate
                };
                Card.Params param = new Card.Params(id, Card.Race.Humans, name, Card.Affiliation.Strength, Card.Rarity.Basic, 1, abilityParams, 100, 0, 0, 0, string.Empty, string.Empty);
                Card.CardsParamsCollection[param.id] = param;
                value_ = "3000";
            }

            // True if any character parses as a digit, meaning ToInt doesn't return -1; this lets
            // longer texts such as "m15" reach the "m" branch.
            bool bSearchForA = false;

            foreach (var c in value_)
            {
                if (JsonUtil.ToInt(c.ToString()) != -1)
                {
                    bSearchForA = true;
                    break;
                }
            }
            // "m" alone creates new non-hero cards until the hand holds 10; "m" followed by a
            // filter code limits which cards qualify, and a third character that is a digit sets
            // the count, so "m15" creates five Strength cards.
            if (value_.Contains("m"))
            {
                if(value_.Length < 3 || bSearchForA)
                {
                    if(value_.Contains("s"))
                    {
                        // The text after the first character is parsed as the skip offset, then a
                        // plain "m" is run with that offset.
                        _startAtLoopNumber = JsonUtil.ToInt(value_.Remove(0, 1));
                        SubmitValue("m");
                        return;
                    }

                    // Default count fills the hand to 10; zero or fewer stops here.
                    int amount = 10 - OwnerTools.GetHand(Player).Cards.Count;
                    if (value_.Length > 2)
                    {
                        amount = JsonUtil.ToInt(value_[2].ToString());
                    }                   

                    if (amount < 1) return;

                    int count = 0;
                    int loopNum = 0;
                    foreach (var param in Card.CardsParamsCollection.Values)
                    {
                        // Heroes are never created by this loop.
                        if (param.affiliation == Card.Affiliation.Hero) continue;                        

                        if (value_ != "m")
                        {
                            // Filter codes: 1 to 3 are Strength, Agility and Intelligence; 4 is
                            // spells; 5 to 8 are the Humans, Monsters, Nature and Mercenaries
                            // races; u is no ability; q, w, e and r are Basic, Rare, Unique and
                            // Mythical. All but 4 and u also exclude spells.
                            if (value_.Contains("m1"))
                            {
                                if (param.affiliation != Card.Affiliation.Strength || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m2"))
                            {
                                if (param.affiliation != Card.Affiliation.Agility || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m3"))
                            {
                                if (param.affiliation != Card.Affiliation.Intelligence || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m4"))
                            {
                                if (param.affiliation != Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m5"))
                            {
                                if (param.race != Card.Race.Humans || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m6"))
                            {
                                if (param.race != Card.Race.Monsters || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m7"))
                            {
                                if (param.race != Card.Race.Nature || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("m8"))
                            {
                                if (param.race != Card.Race.Mercenaries|| param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("mu"))
                            {
                                if (param.abilityParams.myDelegate != Ability.NoAbilityDelegate) continue;
                            }

                            if (value_.Contains("mq"))
                            {
                                if (param.rarity != Card.Rarity.Basic || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("mw"))
                            {
                                if (param.rarity != Card.Rarity.Rare || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("me"))
                            {
                                if (param.rarity != Card.Rarity.Unique || param.affiliation == Card.Affiliation.Spell) continue;
                            }

                            if (value_.Contains("mr"))
                            {
                                if (param.rarity != Card.Rarity.Mythical || param.affiliation == Card.Affiliation.Spell) continue;
                            }
                        }
                                                                           

                        // Each matching unseen ID counts toward loopNum, but only those at or past
                        // the offset are created and recorded. Each creation calls SubmitValue
                        // again, and that call resets the offset to 0 before the next entry is
                        // checked.
                        if (!_iteratedIds.Contains(param.id))
                        {
                            loopNum++;

                            if (loopNum < _startAtLoopNumber) continue;

                            SubmitValue(param.id.ToString());
                            _iteratedIds.Add(param.id);
                            count++;
                            if (count == amount) break;
                        }
                    }
                    // When a pass finds nothing new, the history is cleared so the next "m"
                    // command starts again from the top of the collection; the call that clears it
                    // creates nothing.
                    if (count == 0)
                    {
                        _iteratedIds = new List<int>();
                    }                    
                    return;
                }                
            }
            // Any command that reaches the lookup cancels a pending "m" skip offset.
            _startAtLoopNumber = 0;
            bool bFound = false;
            {
                bool bHero = false;
                foreach (var param in Card.CardsParamsCollection.Values)
                {
                    if (param == null) continue;
                    if (param.name == null) continue;
                    // Matches a name equal to the text ignoring case, a name containing the text
                    // as typed or in its lowercased form, or an ability name containing it. The
                    // first match in the collection's order wins, so "fire" picks the first card
                    // whose lowercased name contains "fire".
                    bool found = String.Equals(param.name, value_, StringComparison.OrdinalIgnoreCase) ||
                                 param.name.Contains(value_) || 
                                 param.name.ToLower().Contains(value_) || 
                                 (param.abilityParams != null && param.abilityParams.name != null && 
                                  (param.abilityParams.name.Contains(value_) || param.abilityParams.name.ToLower().Contains(value_)));
                    
                    if (param.id.ToString() == value_ || found)
                    {
                        // A hero is set up for Player through the network call rather than created
                        // as a card, and the command ends.
                        if (param.affiliation == Card.Affiliation.Hero)
                        {
                           InitiateHero(Player, param.id);
                           bHero = true;
                        }

                        if (found)
                        {
                           Debug.LogWarning(value_ + " ID: " + param.id.ToString());
                           // A name match is swapped for the card's ID so the creation below can
                           // parse it.
                           value_ = param.id.ToString();
                        }
                        bFound = true;
                        break;
                    }
                }
                if(bHero)
                {
                    return;
                }
                else if (!bFound)
                {
                    Debug.LogWarning("ID is not legal!");
                    return;
                }
            }

            // At this point value_ holds the text of a card's ID.
            int id_ = JsonUtil.ToInt(value_);

            // Default destination is Player's hand; the deck flag takes precedence over the
            // graveyard flag.
            int dropID = OwnerTools.GetHand(Player).ID;
            if(_bSendNextCardToDeck)
            {
                dropID = OwnerTools.GetDeck(Player).ID;
            }
            else if(_bSendNextCardToGraveyard)
            {
                dropID = OwnerTools.GetGraveyard(Player).ID;
            }

            GameCard.CreateCardForDebugging(id_, Player, dropID);

            // Both flags are cleared after every creation, which keeps a redirect from leaking
            // into later commands.
            _bSendNextCardToDeck = false;
            _bSendNextCardToGraveyard = false;

            // Interaction permissions and visual effects are refreshed after a delay of five
            // frames' worth of deltaTime, so they run after the card is in place.
            RWUtils.SetTimer(this, () =>
            {
                GameCard.RefreshInteractionPermissions();
                GameManager.GetRealGameInstance().RefreshVisualEffects(true);
            }, Time.deltaTime * 5);
        }

        /// <summary>
        /// Runs whether or not Awake registered the object.
        /// </summary>
        private void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);
        }

        public bool IsUpdating { get; set; }
        /// <summary>
        /// Turns the component off unless in debug mode and this object belongs to Player1. The
        /// number-key hotkeys act only when Player is also the local player.
        /// </summary>
        public void RWUpdate()
        {
            if (!RWDebug.IsDebug)
            {
                enabled = false;
                return;
            }
            if (Player != UserObject.Owner.Player1)
            {
                enabled = false;
                return;
            }

            // Keys pressed while the text box is selected are left to the box, so typing a command
            // doesn't trigger hotkeys.
            if (Input.anyKeyDown && _input.isSelected)
            {
                // user is typing in the debug
                return;
            }

            if (Input.GetKeyDown(KeyCode.Space) && TutorialManager.InTutorialMode)
            {
                TutorialGameTextBubble.SkipCurrentBubbleForDebugging();
                return;
            }

            // All three keys must be held, not just pressed this frame; a card being dragged is
            // marked as simulating, made interactable and force-released.
            if(Input.GetKey(KeyCode.Q) && Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.E))
            {
                if(CardDragDropBase.CurrentlyDragged)
                {
                    Debug.LogWarning("Released by debugging tools!");

                    var dragDrop = (GameCardDragDrop)CardDragDropBase.CurrentlyDragged;
                    dragDrop.SetIsSimulating(true);
                    dragDrop.interactable = true;
                    dragDrop.ForceRelease();
                }

                return;
            }  

            // Key 1 draws the top deck card into the hand.
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                // This return leaves RWUpdate entirely, so the later key checks are skipped this
                // frame too.
                if (Player != RWNetworkManager.GetMyPlayer())
                {
                    // we only want this to be in our hand
                    return;
                }

                if (OwnerTools.GetDeck(Player).Cards.Count > 0 && OwnerTools.GetDeck(Player).Cards[0] != null)
                {
                    IGameCard card_ = OwnerTools.GetDeck(Player).Cards[0];

                    // With a full hand, a spell isn't moved: the card from RWUtils.GetAsMB is
                    // shown in ShowBeforeGoArea and destroyed on a timer of 1.
                    if (DropZoneFunctions.GetIsFull(OwnerTools.GetHand(Player)) && GameCardFunctions.GetIsSpell(card_))
                    {
                        IGameCard tempCard = RWUtils.GetAsMB(card_);
                        ShowBeforeGoArea.Show((GameCard)tempCard, true);
                        RWUtils.SetTimer(this, () =>
                        {
                            GameCardFunctions.DestroyMe(tempCard, true);
                        }, 1);                        
                    }
                    else
                    {
                        GameActions.SetDropZone(null, card_, OwnerTools.GetHand(Player).ID);
                    }
                }
                else
                {
                    RWDebug.LogWarning("There are no more cards in the deck!");
                }
            }

            // Key 2 moves the first spell in the deck to the hand; if the deck has none, nothing
            // happens.
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                if (Player != RWNetworkManager.GetMyPlayer())
                {
                    // we only want this to be in our hand
                    return;
                }
                IGameCard card_ = null;

                foreach (IGameCard card_idx in OwnerTools.GetDeck(Player).Cards)
                {
                    if (GameCardFunctions.GetIsSpell(card_idx))
                    {
                        card_ = card_idx;
                        break;
                    }
                }

                if(card_ != null)
                {
                    GameActions.SetDropZone(null, card_, OwnerTools.GetHand(Player).ID);
                }
            }

            // Key 3 moves the first unit in the deck to the hand; the loop casts each deck card to
            // GameCard.
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                if (Player != RWNetworkManager.GetMyPlayer())
                {
                    // we only want this to be in our hand
                    return;
                }
                GameCard card_ = null;

                foreach (GameCard card_idx in OwnerTools.GetDeck(Player).Cards)
                {
                    if (card_idx.IsUnit)
                    {
                        card_ = card_idx;
                        break;
                    }
                }

                if (card_ != null)
                {
                    GameActions.SetDropZone(null, card_, OwnerTools.GetHand(Player).ID);
                }
            }
        }

        /// <summary>
        /// This helper and the four below send each change through RWNetworkManager's debugging
        /// calls instead of changing local state directly.
        /// </summary>
        private void SendToGraveyard(IGameCard card_)
        {
            RWNetworkManager.SendToGraveyard_Debugging(card_);
        }

        private void SetDropZone(IGameCard card_, IDropZone dropZone_)
        {
            RWNetworkManager.SetDropZone_Debugging(card_, dropZone_);
        }

        private void InitiateHero(UserObject.Owner player_, int id_)
        {
            RWNetworkManager.InitiateHero_Debugging(player_, id_);
        }

        private void ForceTimeUp()
        {
            RWNetworkManager.SetTimeLeft_Debugging(Player, 1);
        }

        private void DontTimeUp()
        {
            RWNetworkManager.SetTimeLeft_Debugging(Player, 999999999);
        }

        /// <summary>
        /// Puts 100 into every Constants.MatchDataKeys entry by name, then gives the local player,
        /// not Player, 1000 power points.
        /// </summary>
        private static void FillMatchDataAndAddPowerPoints()
        {
            int amount = 100;
            var strings = Enum.GetNames(typeof(Constants.MatchDataKeys));
            foreach (var enumString in strings)
            {
                GameManager.UpdateValue(enumString, amount);
            }

            Debug.LogWarning("Added " + amount + " to all matchData values");

            OwnerTools.AddPowerPoints(RWNetworkManager.GetMyPlayer(), 1000);
            Debug.LogWarning("Added 1000 powerpoints to player");            
        }
    }
}
