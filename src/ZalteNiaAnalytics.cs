/*
 * Sends gameplay, account, shop and resource telemetry to GameAnalytics by building
 * colon-separated design event names that start with "RW" and passing them to the SDK's static
 * event calls. The Start method initializes the SDK, and every other entry point is static, so
 * callers use the class without holding an instance. Purchase reporting shares the static
 * LastUsedBuyType, which callers set before a success or failure report. One-time events check a
 * persisted list of sent names before sending. Resource events pass the names of nested enums as
 * GameAnalytics currency and item type strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameSparks.Core;
using GameSparks;
using GameSparks.Api.Messages;
using GameAnalyticsSDK;
using GameSparks.Api.Requests;

/// <summary>
/// A scene component whose only instance work is SDK initialization; the static methods below do
/// not check that Start has already run.
/// </summary>
public class ZalteNiaAnalytics : MonoBehaviour {

    #region Getters and Setters

    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start () {
		// Runs once, when Unity first enables this component.
		GameAnalytics.Initialize ();
	}

	#endregion

	#region Public Methods

	#region Framework Specific
    #endregion

	#region Game Match Events
	/// <summary>
	/// Produces "RW:StartedMatch:&lt;match type&gt;:&lt;details&gt;", with the enum member name as
	/// the match type and details_ passed through unchanged.
	/// </summary>
	public static void SendMatchStarted (Constants.MatchType matchType, string details_){
		GameAnalytics.NewDesignEvent ("RW:StartedMatch:" + matchType.ToString () + ":" + details_); 
	}

	/// <summary>
	/// Adds the outcome's enum member name, such as Win, as a last segment after the same match
	/// type and details used by SendMatchStarted.
	/// </summary>
	public static void SendMatchFinished (Constants.MatchType matchType, string details_, MatchOutCome outCome_) {
		GameAnalytics.NewDesignEvent ("RW:FinishedMatch:" + matchType.ToString () + ":" + details_ + ":" + outCome_.ToString ());
	}

	/// <summary>
	/// Sends one event per list entry, so a card id listed twice is counted twice and an empty list
	/// sends nothing.
	/// </summary>
	public static void SendPlayedCardIDs (List<int> cardIds_) {
        foreach (int cardId in cardIds_)
            GameAnalytics.NewDesignEvent("RW:PlayedCardID:" + cardId);
	}

    /// <summary>
    /// The three search-duration reporters below differ only in the Challenge, Found or Canceled
    /// segment.
    /// </summary>
    public static void SendSearchingForMatchTillChallengeDuration (Constants.MatchType matchType_, int seconds_) {
        // The last segment is the string the helper returns, not the raw second count.
        string secondsBin = RWUtils.GetStringFromNumberForGameAnalytics (seconds_);
        GameAnalytics.NewDesignEvent ("RW:SearchingMatch:Challenge:" + matchType_.ToString () + ":" + secondsBin);
    }

    public static void SendSearchingForMatchTillFoundDuration (Constants.MatchType matchType_, int seconds_) {
        string secondsBin = RWUtils.GetStringFromNumberForGameAnalytics (seconds_);
        GameAnalytics.NewDesignEvent ("RW:SearchingMatch:Found:" + matchType_.ToString () + ":" + secondsBin);
    }

    public static void SendSearchingForMatchTillCanceledDuration (Constants.MatchType matchType_, int seconds_) {
        string secondsBin = RWUtils.GetStringFromNumberForGameAnalytics (seconds_);
        GameAnalytics.NewDesignEvent ("RW:SearchingMatch:Canceled:" + matchType_.ToString () + ":" + secondsBin);
    }
    #endregion

    #region Player Account
    /// <summary>
    /// The name, display name and email are not included in the event; only the login type's enum
    /// member name is sent.
    /// </summary>
    public static void SendUserRegistered (string userName_, string displayName_, string email_, UserProfile.LoginType type_) {
		GameAnalytics.NewDesignEvent ("RW:UserRegistered:" + type_.ToString ());
	}

	/// <summary>
	/// Sends only the login type, like SendUserRegistered.
	/// </summary>
	public static void SendUserLogin (string userName_, string displayName_, string email_, UserProfile.LoginType type_) {
		GameAnalytics.NewDesignEvent ("RW:UserLogin:" + type_.ToString ());
	}
	#endregion

	#region Shop
	/// <summary>
	/// amount_ goes to the design event's numeric value rather than into its name.
	/// </summary>
	public static void SendTryingToBuy (string itemName_, Constants.VirtualGoodBuyType buyType_, int amount_) {
		GameAnalytics.NewDesignEvent ("RW:TryingToBuy:" + buyType_.ToString () + ":" + itemName_, amount_);
	}
	/// <summary>
	/// Read by SendSuccessToBuy and SendFailedToBuy to label the event; when it has never been set,
	/// those events carry the enum's zero value.
	/// </summary>
	public static Constants.VirtualGoodBuyType LastUsedBuyType;
	/// <summary>
	/// Reports a completed purchase in three steps: a design event, a business event with price and
	/// store receipt, and a FredBear purchase event by good type.
	/// </summary>
	public static void SendSuccessToBuy (VirtualGood virtualGood_, string receipt_ = null, string signature_ = null) {
		// A missing good is replaced by a placeholder whose shortCode is "unknown", so the events
		// below still send; its type is whatever a new VirtualGood holds.
		if (RWUtils.IsNull (virtualGood_, "1")) {
			virtualGood_ = new VirtualGood ();
			virtualGood_.shortCode = "unknown";
		}
        // The trailing 1 is the event value, so each call counts as a single purchase.
        GameAnalytics.NewDesignEvent ("RW:SuccessToBuy:" + LastUsedBuyType.ToString () + ":" + virtualGood_.shortCode, 1);
        SendTransaction (virtualGood_, receipt_, signature_);
        FredBear.IAPPurchase (virtualGood_.type);
    }

	/// <summary>
	/// Unlike SendSuccessToBuy, sends no business event, and the FredBear failure event goes out
	/// before the design event.
	/// </summary>
	public static void SendFailedToBuy (VirtualGood virtualGood_) {
		if (RWUtils.IsNull (virtualGood_, string.Empty)) {
			virtualGood_ = new VirtualGood ();
			virtualGood_.shortCode = "unknown";
		}
    FredBear.IAPPurchaseFail (virtualGood_.type);
    GameAnalytics.NewDesignEvent ("RW:FailedToBuy:" + LastUsedBuyType.ToString () + ":" + virtualGood_.shortCode, 1);
    }

   
    /// <summary>
    /// Converts the good's price to whole cents and reports it as a GameAnalytics Google Play
    /// business event on every platform, with "CurrencyPack" as item type and "shop" as cart.
    /// </summary>
    static void SendTransaction (VirtualGood virtualGood_, string receipt_, string signature_) {
        if (RWUtils.IsNull (virtualGood_, "1")) {
            virtualGood_ = new VirtualGood ();
            virtualGood_.shortCode = "unknown";
        }

		// Send the transaction
		string product_ = virtualGood_.shortCode;
        // Both values are overwritten in either branch below.
        string currency = string.Empty;
        int cents = 0;
        // On mobile the store's localized currency code and price are looked up by the good's
        // shortCode; elsewhere the good's own default USD price is used.
        if (RWUtils.IsMobile) {
            currency = Purchaser.GetProductPriceCurrencyCode(product_);
            // The decimal price goes through float, is scaled by 100, and the int cast drops any
            // fraction; a price of 2.50 yields 250 cents.
            cents = (int)(decimal.ToSingle(Purchaser.GetProductPriceDecimal(product_)) * 100);
        }
        else {
            currency = "USD";
            // A defaultPriceInUSD of 1.5 yields 150 cents.
            cents = (int)(virtualGood_.defaultPriceInUSD * 100);
        }
		// receipt_ and signature_ may be null here, because SendSuccessToBuy makes them optional.
		GameAnalytics.NewBusinessEventGooglePlay (currency, cents, "CurrencyPack", product_, "shop", receipt_, signature_);
    }

    #region FredBear
    /// <summary>
    /// Groups milestone and purchase design events under an "RW:FredBear" prefix; the
    /// purchase-related ones append the good type's enum member name.
    /// </summary>
    public static class FredBear {
        /// <summary>
        /// The level goes in the event's numeric value, so every level-up shares one event name.
        /// </summary>
        public static void LevelUp (long level_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:LevelUp", level_);
        }
        /// <summary>
        /// The act number goes in the numeric value, as LevelUp does for its level.
        /// </summary>
        public static void FinishedCampaignAct (int act_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:FinishedCampaignAct", act_);
        }
        public static void CompletedTutorial () {
            GameAnalytics.NewDesignEvent ("RW:FredBear:CompletedTutorial");
        }
        public static void MultiplayerGamesStarted () {
            GameAnalytics.NewDesignEvent ("RW:FredBear:MultiplayerGamesStarted");
        }
        public static void OpenShop () {
            GameAnalytics.NewDesignEvent ("RW:FredBear:OpenShop");
        }
        public static void IAPPurchase (VirtualGood.Type type_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:IAPPurchase:" + type_.ToString ());
        }
        public static void IAPPurchaseFail (VirtualGood.Type type_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:IAPPurchaseFail:" + type_.ToString ());
        }
        public static void RunePackagesBought (VirtualGood.Type type_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:RunePackagesBought:" + type_.ToString ());
        }
        public static void ChestsPurchased (VirtualGood.Type type_) {
            GameAnalytics.NewDesignEvent ("RW:FredBear:ChestsPurchased:" + type_.ToString ());
        }
    }

    #endregion

    #endregion

    #region Retentions

    #region Play Session
    #endregion

    #region Achievements
    #endregion

    /// <summary>
    /// The member name becomes the last segment of the finished-match event.
    /// </summary>
    public enum MatchOutCome {
		Win,
		Lose,
		Draw
	}

    #region One Time Events
    /// <summary>
    /// Design events sent at most once per exact event name, based on a list kept in
    /// RWServerPlayerPrefs.
    /// </summary>
    public static class OneTimeEvents {
        /// <summary>
        /// Sends only when AddToStringList_NoDuplicates returns true for this name; with a false
        /// result the method does nothing.
        /// </summary>
        private static void SendDesignEvent_Once (string eventName_) {
            if (RWServerPlayerPrefs.AddToStringList_NoDuplicates (RWServerPlayerPrefs.Type.GameAnalyticsEventsSent, eventName_)) {
                // The log line is produced only when RWDebug.IsDebug is set.
                if (RWDebug.IsDebug)
                    RWDebug.Log ("<color=#ff00ff>GameAnalytics: Sendieng OneTime Event " + eventName_ + "</color>");
                GameAnalytics.NewDesignEvent (eventName_);
            }
        }
        public static void SendUpgradedAdventureType (string type_) {
            SendDesignEvent_Once ("RW:UpgradedAdventureType:" + type_);
        }
        public static void SendOnBoardingStatus (Constants.UserOnBoardingStatus newStatus_) {
            SendDesignEvent_Once ("RW:OnboardingStatus:" + newStatus_.ToString ());
        }
        public static void SendLeague (League.Name leagueName_) {
            SendDesignEvent_Once ("RW:League:" + leagueName_.ToString ());
        }
        /// <summary>
        /// Each level gives a distinct name, so level 5 sends "RW:Level:Level5" once while level 6
        /// can still send its own event.
        /// </summary>
        public static void SendLevel (long level_) {
            SendDesignEvent_Once ("RW:Level:Level" + level_);
        }
        /// <summary>
        /// String concatenation takes the enum member name here, as the explicit ToString calls
        /// elsewhere do.
        /// </summary>
        public static void SendMatchStarted_FirstTime (Constants.MatchType matchType) {
            SendDesignEvent_Once ("RW:PlayedFirstTimeMatch:" + matchType);
        }
        public static void SendCampaignStage (int stage_) {
            SendDesignEvent_Once ("RW:Campaign:Stage" + stage_);
        }
        /// <summary>
        /// Converts the map type to a LevelN label before sending; TypeC with stage 2 gives
        /// "RW:Adventure:Level3Stage2", with no separator before Stage.
        /// </summary>
        public static void SendAdventureTypeAndStage (Adventure.AdventureMap.Type type_, int stage_) {
            string typeName = string.Empty;
            switch (type_) {
                case Adventure.AdventureMap.Type.TypeA:
                    typeName = "Level1";
                    break;
                case Adventure.AdventureMap.Type.TypeB:
                    typeName = "Level2";
                    break;
                case Adventure.AdventureMap.Type.TypeC:
                    typeName = "Level3";
                    break;
                case Adventure.AdventureMap.Type.TypeD:
                    typeName = "Level4";
                    break;
                case Adventure.AdventureMap.Type.TypeE:
                    typeName = "Level5";
                    break;
                // An unmapped type logs an error but still sends, using the enum member name in
                // place of LevelN.
                default:
                    RWDebug.LogError ("NO CASE FOUND FOR " + type_);
                    typeName = type_.ToString ();
                    break;
            }
            SendDesignEvent_Once ("RW:Adventure:" + typeName + "Stage" + stage_);
        }
        /// <summary>
        /// Because sending keys on the full name, repeated counts that the helper turns into the
        /// same string produce only the first event.
        /// </summary>
        public static void SendGamesAmount (Constants.MatchType matchType_, long amount_) {
            string amountBin = RWUtils.GetStringFromNumberForGameAnalytics (amount_);
            SendDesignEvent_Once ("RW:GamesAmount:" + matchType_.ToString () + ":" + amountBin);
        }
        public static void SendPlayerStatus (Constants.PLAYERSTATUS status_) {
            SendDesignEvent_Once ("RW:PlayerStatus:" + status_.ToString ());
        }
        public static void SendFriendsAmount (long amount_) {
            string amountBin = RWUtils.GetStringFromNumberForGameAnalytics (amount_);
            SendDesignEvent_Once ("RW:FriendsAmount:" + amountBin);
        }
        public static void SendUniqueCardsAmount (long amount_) {
            string amountBin = RWUtils.GetStringFromNumberForGameAnalytics (amount_);
            SendDesignEvent_Once ("RW:UniqueCardsAmount:" + amountBin);
        }
        public static void SendTotalCardsAmount (long amount_) {
            string amountBin = RWUtils.GetStringFromNumberForGameAnalytics (amount_);
            SendDesignEvent_Once ("RW:TotalCardsAmount:" + amountBin);
        }
        public static void SendCardBacksAmount (long amount_) {
            string amountBin = RWUtils.GetStringFromNumberForGameAnalytics (amount_);
            SendDesignEvent_Once ("RW:CardBacksAmount:" + amountBin);
        }
    }
	#endregion

	#region Resources/Progression
	/// <summary>
	/// Resource flow events: Source records what the player gains and Sink what the player spends,
	/// each naming a currency, an amount, an item type and an item id.
	/// </summary>
	public static class ResourcesEvents {
		#region Resources

		#region Types
		/// <summary>
		/// Member names are sent as item type strings, so renaming one changes the reported value.
		/// </summary>
		public enum ItemType {
			goldPack,
			runesPack,
			reward,
			craftCard,
			craftCardBack,
			salvage,
			virtualGood,
            openChest,
            transmuteCards
		}
		/// <summary>
		/// Member names are sent as currency strings; a rename changes the reported currency name.
		/// </summary>
		public enum ResourceCurrency {
			gold,
			runes,
			xp,
			chest,
			campaginAct,
			adventureLevel,
			bundle,
			card,
			cardBack
		}
		#endregion

		/// <summary>
		/// The one place that passes data to NewResourceEvent; both enums are converted with
		/// ToString.
		/// </summary>
		static void SendBaseEvent (GAResourceFlowType type_, ResourceCurrency currency_, long amount_, ItemType itemType_, string itemId_) {
            GameAnalytics.NewResourceEvent (type_, currency_.ToString (), amount_, itemType_.ToString (), itemId_);
		}

		public static class Source {
			static void SendSourceEvent (ResourceCurrency currency_, long amount_, ItemType itemType_, string itemId_) {
				SendBaseEvent (GAResourceFlowType.Source, currency_, amount_, itemType_, itemId_);
			}
			/// <summary>
			/// The amount is the currency1Cost of the entry that RWUtils.Get returns from
			/// VirtualGood.All for this type, and the event is sent from the callback given to
			/// RWUtils.Do.
			/// </summary>
			public static void PurchaseGoldPack (VirtualGood.Type type_) {
				RWUtils.Do (RWUtils.Get (VirtualGood.All, type_, "1"), "2", x => {
                    SendSourceEvent (ResourceCurrency.gold, x.currency1Cost, ItemType.goldPack, type_.ToString ());
				});
			}
			/// <summary>
			/// Same lookup as PurchaseGoldPack, but uses currency2Cost and reports runes.
			/// </summary>
			public static void PurchaseRunesPack (VirtualGood.Type type_) {
				RWUtils.Do (RWUtils.Get (VirtualGood.All, type_, "1"), "2", x => {
					SendSourceEvent (ResourceCurrency.runes, x.currency2Cost, ItemType.runesPack, type_.ToString ());
				});
			}
			/// <summary>
			/// Records one bundle gained, with the good type's name as item id.
			/// </summary>
			public static void PurchaseBundle (VirtualGood.Type type_) {
				SendSourceEvent (ResourceCurrency.bundle, 1, ItemType.virtualGood, type_.ToString ());
			}
			public static void PurchaseChest (VirtualGood.Type type_) {
                SendSourceEvent (ResourceCurrency.chest, 1, ItemType.virtualGood, type_.ToString ());
            }
			/// <summary>
			/// The item id is the currency's own name, "gold".
			/// </summary>
			public static void RewardGold (long amount_) {
				SendSourceEvent (ResourceCurrency.gold, amount_, ItemType.reward, ResourceCurrency.gold.ToString ());
			}
            public static void RewardRunes (long amount_) {
                SendSourceEvent (ResourceCurrency.runes, amount_, ItemType.reward, ResourceCurrency.runes.ToString ());
            }
			public static void RewardChest (long amount_, VirtualGood.Type type_) {
				SendSourceEvent (ResourceCurrency.chest, amount_, ItemType.reward, type_.ToString ());
			}
			public static void RewardXp (long amount_) {
				SendSourceEvent (ResourceCurrency.xp, amount_, ItemType.reward, ResourceCurrency.xp.ToString ());
			}
			/// <summary>
			/// amount_ is the number of copies; the card id becomes the item id.
			/// </summary>
			public static void RewardCard (long amount_, int cardId_) {
				SendSourceEvent (ResourceCurrency.card, amount_, ItemType.reward, cardId_.ToString ());
			}
			public static void RewardCardBack (long amount_, CardBack.Type type_) {
				SendSourceEvent (ResourceCurrency.cardBack, amount_, ItemType.reward, type_.ToString ());
			}

			/// <summary>
			/// Records runes gained from salvaging; Sink.SalvageCard records the card given up.
			/// </summary>
			public static void SalvageCard (long amount_, int cardId_) {
				SendSourceEvent (ResourceCurrency.runes, amount_, ItemType.salvage, cardId_.ToString ());
			}

			public static void CraftCardBack (CardBack.Type type_) {
				SendSourceEvent (ResourceCurrency.cardBack, 1, ItemType.craftCardBack, type_.ToString ());
			}
            public static void TransmuteCard (int cardId_) {
                SendSourceEvent (ResourceCurrency.card, 1, ItemType.transmuteCards, cardId_.ToString ());
            }
			/// <summary>
			/// Records one card gained; Sink.CraftCard records the runes spent on it.
			/// </summary>
			public static void CraftCard (int cardId_) {
				SendSourceEvent (ResourceCurrency.card, 1, ItemType.craftCard, cardId_.ToString ());
			}
			/// <summary>
			/// One event per card, each with amount 1, so duplicate ids are reported separately.
			/// </summary>
			public static void OpenChest (List<int> cardIds_) {
				foreach (var cardId in cardIds_)
					SendSourceEvent (ResourceCurrency.card, 1, ItemType.openChest, cardId.ToString ());
			}
		}

		/// <summary>
		/// Spending events; each mirrors a Source event for the same action.
		/// </summary>
		public static class Sink {
			static void SendSinkEvent (ResourceCurrency currency_, long amount_, ItemType itemType_, string itemId_) {
				SendBaseEvent (GAResourceFlowType.Sink, currency_, amount_, itemType_, itemId_);
			}
			public static void UseGold (long amount_, VirtualGood.Type type_) {
				SendSinkEvent (ResourceCurrency.gold, amount_, ItemType.virtualGood, type_.ToString ());
			}
			/// <summary>
			/// Here amount_ is the rune cost, not a card count.
			/// </summary>
			public static void CraftCard (long amount_, int cardId_) {
				SendSinkEvent (ResourceCurrency.runes, amount_, ItemType.craftCard, cardId_.ToString ());
			}
			public static void SalvageCard (int cardId_) {
				SendSinkEvent (ResourceCurrency.card, 1, ItemType.salvage, cardId_.ToString ());
			}
			public static void CraftCardBack (long amount_, CardBack.Type type_) {
				SendSinkEvent (ResourceCurrency.runes, amount_, ItemType.craftCardBack, type_.ToString ());
			}
            /// <summary>
            /// One event per listed card, each counted as a single card spent.
            /// </summary>
            public static void TransmuteCards (List<int> cardIds_) {
                foreach (var cardId in cardIds_)
                    SendSinkEvent (ResourceCurrency.card, 1, ItemType.transmuteCards, cardId.ToString ());
            }
			/// <summary>
			/// Records one chest consumed; the cards received are reported by Source.OpenChest.
			/// </summary>
			public static void OpenChest (VirtualGood.Type type_) {
                SendSinkEvent (ResourceCurrency.chest, 1, ItemType.openChest, type_.ToString ());
            }
        }
		#endregion



		#region Durable vs Non-Durable Items
		#endregion



		#region Other Progression Events

		#endregion
	}
	#endregion
    #endregion
    #endregion
}
