/*
 * Models a purchasable item built from server data, and prices, grants and describes it on the
 * client. Instances live in the current user's VirtualGoods dictionary, reached through All, which
 * bundles, purchase-reply parsing and GiveLocally use to turn types into items. Pricing branches
 * on platform: desktop and Bazaar builds read fixed defaults or store SKU info, while other builds
 * query the purchaser and fall back to the USD default when anything is missing. Static type
 * arrays classify items for chest checks and timed-offer handling, and static tables hold discount
 * gold prices and display texts keyed by short code.
 */
using System;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.Purchasing;

public class VirtualGood
{
	public VirtualGood()
	{
	}

	/// <summary>
	/// Fields stay at their defaults unless the short code has content. A short code that does not
	/// parse becomes chest1, and float.MaxValue and 0 are passed as the fallbacks for the price and
	/// the counts.
	/// </summary>
	public VirtualGood(GSData data_)
	{
		this.shortCode = data_.GetString("shortCode");
		if (this.shortCode.HasContent("1"))
		{
			this.type = this.shortCode.GetAsEnum("1", VirtualGood.Type.chest1);
			this.defaultPriceInUSD = data_.GetFloat("priceUSD").ToFloat(string.Empty, float.MaxValue);
			this.currency1Cost = data_.GetInt("currency1Cost").ToInt(string.Empty, 0);
			this.currency2Cost = data_.GetInt("currency2Cost").ToInt(string.Empty, 0);
			this.amount = data_.GetInt("amount").ToInt(string.Empty, 0);
			List<GSData> gsdataList = data_.GetGSDataList("bundle");
			if (gsdataList.IsValid(string.Empty, LogType.Error))
			{
				foreach (GSData gsdata in gsdataList)
				{
					VirtualGood.Type item = gsdata.GetString("shortCode").GetAsEnum(string.Empty, VirtualGood.Type.chest1);
					// Each bundle entry is expanded by its qty, so an entry with qty 3 adds its
					// type three times, and qty 0 adds nothing.
					int num = gsdata.GetInt("qty").ToInt("73", 0);
					for (int i = 0; i < num; i++)
					{
						this.bundleTypes.Add(item);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns null for an empty bundle; otherwise it resolves the first bundle type through All.
	/// </summary>
	public VirtualGood GetFirstBundleItem()
	{
		if (this.bundleTypes.IsIndexNotValid(0, this.type + string.Empty))
		{
			return null;
		}
		return VirtualGood.All.Get(this.bundleTypes[0], string.Empty);
	}

	/// <summary>
	/// True when the item itself is a chest type or when any bundle entry is.
	/// </summary>
	public bool HasChest
	{
		get
		{
			return VirtualGood.ChestsTypes.Contains(this.type) || this.bundleTypes.Exists((VirtualGood.Type x) => VirtualGood.ChestsTypes.Contains(x));
		}
	}

	/// <summary>
	/// Desktop and Bazaar builds always use the default USD price. Elsewhere the store's localized
	/// price is used, falling back to the default when metadata is missing or the lookup throws.
	/// </summary>
	public float GetPrice()
	{
		if (RWUtils.IsDesktop)
		{
			return this.defaultPriceInUSD;
		}
		if (RWUtils.IsBazaar)
		{
			return this.defaultPriceInUSD;
		}
		try
		{
			ProductMetadata productMetadata = Purchaser.GetProductMetadata(this.shortCode);
			if (productMetadata.IsNull("235"))
			{
				return this.defaultPriceInUSD;
			}
			// The store's decimal price is narrowed to float.
			return (float)productMetadata.localizedPrice;
		}
		catch (Exception ex)
		{
			RWDebug.LogError(ex);
			return this.defaultPriceInUSD;
		}
	}

	/// <summary>
	/// Returns display text rather than a number. It tries the platform's price source first and
	/// drops back to the default price string or the Bazaar table whenever that source gives
	/// nothing usable.
	/// </summary>
	public string GetPriceString()
	{
		if (RWUtils.IsDesktop)
		{
			if (!RWUtils.IsBazaar)
			{
				return this.GetDefaultPrice();
			}
			return VirtualGood.BazaarDefaultPrices.Get(this.type, string.Empty);
		}
		else
		{
			if (RWUtils.IsBazaar)
			{
				string text = null;
				// Finds the SKU whose product ID equals this short code and reads its price text.
				text = BazaarIABEventListener.SkuInfo.Find((BazaarPlugin.BazaarSkuInfo x) => x.Get((BazaarPlugin.BazaarSkuInfo y) => y.ProductId) == this.shortCode).Get((BazaarPlugin.BazaarSkuInfo x) => x.Price);
				char[] array = (text ?? string.Empty).ToCharArray();
				// Replaces each occurrence of one specific code point with a comma and leaves
				// every other character as it is.
				for (int i = 0; i < array.Length; i++)
				{
					char c = array[i];
					int num = Convert.ToInt32(c);
					if (num == 1644)
					{
						array[i] = ',';
					}
				}
				text = new string(array);
				// An empty or missing SKU price falls back to the fixed Bazaar table entry for
				// this type.
				if (string.IsNullOrEmpty(text))
				{
					text = VirtualGood.BazaarDefaultPrices.Get(this.type, string.Empty);
				}
				return text;
			}
			if (!Purchaser.IsInitialized())
			{
				RWDebug.LogError("!Purchaser.IsInitialized()");
				return this.GetDefaultPrice();
			}
			string text2 = Purchaser.GetProductPriceString(this.shortCode);
			if (text2.GetIsNullOrEmpty(string.Empty))
			{
				RWDebug.LogError("1 MyVirtualGood.shortCode " + this.shortCode);
				return this.GetDefaultPrice();
			}
			// A price of exactly "$0.01" is treated as unusable and replaced by the default; it is
			// logged only outside the editor.
			if (text2 == "$0.01")
			{
				if (!Application.isEditor)
				{
					RWDebug.LogError("2 BuyShortCodeRealMoneyButtonBase.InitiatePrices price is " + text2);
				}
				return this.GetDefaultPrice();
			}
			// Strips the code points listed in FixPriceString before the price is shown.
			text2 = VirtualGood.FixPriceString(text2);
			return text2;
		}
	}

	/// <summary>
	/// Removes every occurrence of the code points in wrongUnicodes. Each occurrence is queued once
	/// in result, and each queued entry removes the first remaining match, so two occurrences cause
	/// two removals. The codes before and after are logged only when RWDebug.IsDebug is set.
	/// </summary>
	public static string FixPriceString(string price_)
	{
		List<int> asciiCodes = new List<int>();
		List<int> wrongUnicodes = new List<int>
		{
			8207
		};
		List<char> result = new List<char>();
		foreach (char c in price_)
		{
			int num = Convert.ToInt32(c);
			if (wrongUnicodes.Contains(num))
			{
				result.Add(c);
			}
			asciiCodes.Add(num);
		}
		if (RWDebug.IsDebug)
		{
			RWDebug.Log("BeforeFix: price: " + price_ + " asciiCodes: " + asciiCodes.ToPrint(false));
		}
		foreach (char c2 in result)
		{
			int num2 = price_.IndexOf(c2);
			if (num2 >= 0)
			{
				price_ = price_.Remove(num2, 1);
			}
		}
		if (RWDebug.IsDebug)
		{
			asciiCodes = new List<int>();
			foreach (char c3 in price_)
			{
				int item = Convert.ToInt32(c3);
				asciiCodes.Add(item);
			}
			RWDebug.Log("AfterFix: price: " + price_ + " asciiCodes: " + asciiCodes.ToPrint(false));
		}
		return price_;
	}

	/// <summary>
	/// Appends a dollar sign after the number, so 4.99 gives "4.99$" under a culture that uses a
	/// period as the decimal separator.
	/// </summary>
	private string GetDefaultPrice()
	{
		string result = this.defaultPriceInUSD + "$";
		return result;
	}

	/// <summary>
	/// A player with a discount for this type pays the parsed discount price instead of
	/// currency1Cost; GetOriginalGoldPrice always returns the undiscounted cost.
	/// </summary>
	public int GetGoldPrice()
	{
		if (RWPlayer.Me.HasDiscount(this.type))
		{
			return VirtualGood.GetDiscountPrice(this.type);
		}
		return this.currency1Cost;
	}

	public int GetOriginalGoldPrice()
	{
		return this.currency1Cost;
	}

	/// <summary>
	/// Replaces the whole discount table with the type-to-price pairs read from the data; null data
	/// keeps the previous table.
	/// </summary>
	public static void ParseDiscounts(GSData data_)
	{
		if (data_.IsNull("1"))
		{
			return;
		}
		VirtualGood._virtualGoodsDiscountGoldPrices = data_.BaseData.GetAsEnumsAndValues<VirtualGood.Type, double>("2");
	}

	/// <summary>
	/// The stored double is truncated toward zero, so 499.9 gives 499. price_ stays 0 unless the
	/// lookup inside Try assigns it.
	/// </summary>
	public static int GetDiscountPrice(VirtualGood.Type type_)
	{
		int price_ = 0;
		"1".Try(delegate
		{
			price_ = (int)VirtualGood._virtualGoodsDiscountGoldPrices.Get(type_, string.Empty);
		});
		return price_;
	}

	/// <summary>
	/// Reads through to the current profile on each access, so loading a different profile changes
	/// what every lookup through All resolves to.
	/// </summary>
	public static Dictionary<VirtualGood.Type, VirtualGood> All
	{
		get
		{
			return UserProfile.CurrentData.VirtualGoods;
		}
	}

	/// <summary>
	/// Grants the item on the client. A Valentine bundle also unlocks its card back, and each
	/// bundle entry is granted recursively, so a qty of 3 grants three times. The item itself is
	/// then granted either as gold and runes for a currency pack or as one unit of its own type.
	/// </summary>
	public void GiveLocally()
	{
		if (this.type == VirtualGood.Type.valentinepackbundle1)
		{
			UserProfile.CurrentData.AddCardBackLocally(CardBack.Type.Valentine);
		}
		if (this.bundleTypes.Count > 0)
		{
			foreach (VirtualGood.Type key in this.bundleTypes)
			{
				VirtualGood virtualGood = VirtualGood.All.Get(key, "1");
				virtualGood.GiveLocally();
			}
		}
		// Currency packs reuse the cost fields as the amounts credited and skip any that are zero
		// or below.
		if (this.isCurrencyPack)
		{
			if (this.currency1Cost > 0)
			{
				RWPlayer.Me.AddGold(this.currency1Cost, false);
			}
			if (this.currency2Cost > 0)
			{
				RWPlayer.Me.AddRunes(this.currency2Cost, false);
			}
		}
		else
		{
			RWPlayer.Me.AddVirtualGood(this.type, 1);
		}
	}

	/// <summary>
	/// Refreshes the UI after a purchase: chest and currency displays, the shop button effect,
	/// timed offers that can no longer be bought, and the one-time first-chest onboarding flag.
	/// </summary>
	public void RefreshVirtualGoodsView()
	{
		if (SceneInfo.InMainMenu || SceneInfo.InShop)
		{
			OpenOpenChestSceneButton.RefreshState();
		}
		WaitingForPurchaseToFinishMessage.SetFinished(true, string.Empty);
		if (UserGoldAmountViewer.IsValid)
		{
			UserGoldAmountViewer.RefreshWithAnimation(null);
		}
		if (UserRunesAmountDisplay.IsValid)
		{
			UserRunesAmountDisplay.RefreshWithAnimation();
		}
		if (SceneInfo.InMainMenu)
		{
			MainMenu.MainMenuOpenShopSceneButton.RefreshVFX();
		}
		// A bought timed offer is marked unavailable and its special-offer button hidden. Once no
		// timed offers remain and the shop is open, the shop switches its buttons to chest mode.
		if (VirtualGood.TimedOffersTypes.Contains(this.type))
		{
			RWTimedOffer.MakeUnavailable(this.type);
			OpenSpecialOfferMenuButton.Hide(this.type);
		}
		if (!RWTimedOffer.BAreAnyAvailable && SceneInfo.InShop)
		{
			Shop.ShopBuyButtonsTweener.SetMode(Shop.ShopBuyButtonsTweener.Mode.Chests, false);
		}
		// Runs only for players registered in this version whose purchase contains a chest while
		// the flag is still false. Setting the flag makes later purchases skip this branch, and
		// the pointing hand is hidden if it is showing in the shop.
		if (RWPlayer.Me.GetBRegisteredInThisVersion() && this.HasChest && RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.OnBoarding2_BoughtFirstChest))
		{
			if (SceneInfo.InShop && Shop.ShopBuyFirstChestHand.IsVisible)
			{
				Shop.ShopBuyFirstChestHand.Hide();
			}
			RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.OnBoarding2_BoughtFirstChest, true);
		}
	}

	/// <summary>
	/// Each text property returns an empty string when Texts has no valid entry for this short
	/// code, instead of indexing a missing key.
	/// </summary>
	public string Headline
	{
		get
		{
			if (!this.IsValid)
			{
				return string.Empty;
			}
			return VirtualGood.Texts[this.shortCode].headline;
		}
	}

	public string Subtitle
	{
		get
		{
			if (!this.IsValid)
			{
				return string.Empty;
			}
			return VirtualGood.Texts[this.shortCode].subtitle;
		}
	}

	public string Description
	{
		get
		{
			if (!this.IsValid)
			{
				return string.Empty;
			}
			return VirtualGood.Texts[this.shortCode].description;
		}
	}

	public string SubtitleBonus
	{
		get
		{
			if (!this.IsValid)
			{
				return string.Empty;
			}
			return VirtualGood.Texts[this.shortCode].subtitleBonus;
		}
	}

	public string DescriptionBonus
	{
		get
		{
			if (!this.IsValid)
			{
				return string.Empty;
			}
			return VirtualGood.Texts[this.shortCode].descriptionBonus;
		}
	}

	private bool IsValid
	{
		get
		{
			return VirtualGood.Texts.IsKeyValid(this.shortCode, "30");
		}
	}

	public VirtualGood.Type type;
	public string shortCode;
	public bool isCurrencyPack;
	public float defaultPriceInUSD;
	public int currency1Cost;
	public int currency2Cost;
	public int amount;
	public List<VirtualGood.Type> bundleTypes = new List<VirtualGood.Type>();
	/// <summary>
	/// Static classification lists; a type may appear in several, for example specialofferbundle1
	/// is in both RealMoneyProducts and TimedOffersTypes.
	/// </summary>
	public static VirtualGood.Type[] RealMoneyProducts = new VirtualGood.Type[]
	{
		VirtualGood.Type.gold1,
		VirtualGood.Type.gold2,
		VirtualGood.Type.gold3,
		VirtualGood.Type.gold4,
		VirtualGood.Type.gold5,
		VirtualGood.Type.gold6,
		VirtualGood.Type.starterpackbundle1,
		VirtualGood.Type.starterpackbundle2,
		VirtualGood.Type.specialofferbundle1,
		VirtualGood.Type.valentinepackbundle1,
		VirtualGood.Type.specialofferbundle2,
		VirtualGood.Type.specialofferbundle3,
		VirtualGood.Type.gold1b,
		VirtualGood.Type.gold2b,
		VirtualGood.Type.gold3b,
		VirtualGood.Type.gold4b,
		VirtualGood.Type.gold5b,
		VirtualGood.Type.gold6b,
		VirtualGood.Type.easterpackbundle1
	};
	/// <summary>
	/// RefreshVirtualGoodsView checks membership here to decide whether a purchase disables a timed
	/// offer.
	/// </summary>
	public static VirtualGood.Type[] TimedOffersTypes = new VirtualGood.Type[]
	{
		VirtualGood.Type.starterpackbundle1,
		VirtualGood.Type.starterpackbundle2,
		VirtualGood.Type.specialofferbundle1,
		VirtualGood.Type.valentinepackbundle1,
		VirtualGood.Type.specialofferbundle2,
		VirtualGood.Type.specialofferbundle3,
		VirtualGood.Type.easterpackbundle1
	};
	public static VirtualGood.Type[] GoldTypes = new VirtualGood.Type[]
	{
		VirtualGood.Type.gold1,
		VirtualGood.Type.gold2,
		VirtualGood.Type.gold3,
		VirtualGood.Type.gold4,
		VirtualGood.Type.gold5,
		VirtualGood.Type.gold6,
		VirtualGood.Type.specialoffer1000gold,
		VirtualGood.Type.gold1b,
		VirtualGood.Type.gold2b,
		VirtualGood.Type.gold3b,
		VirtualGood.Type.gold4b,
		VirtualGood.Type.gold5b,
		VirtualGood.Type.gold6b
	};
	public static VirtualGood.Type[] RunesTypes = new VirtualGood.Type[]
	{
		VirtualGood.Type.runes1,
		VirtualGood.Type.runes2,
		VirtualGood.Type.runes3,
		VirtualGood.Type.runes4,
		VirtualGood.Type.runes5,
		VirtualGood.Type.runes6,
		VirtualGood.Type.specialoffer1000runes,
		VirtualGood.Type.specialoffer3000runes,
		VirtualGood.Type.runes1CurrencyPack,
		VirtualGood.Type.runes2CurrencyPack,
		VirtualGood.Type.runes3CurrencyPack,
		VirtualGood.Type.runes4CurrencyPack,
		VirtualGood.Type.runes5CurrencyPack,
		VirtualGood.Type.runes6CurrencyPack
	};
	/// <summary>
	/// HasChest checks the item and every bundle entry against this list; ChestsForGoldTypes below
	/// is its first six entries.
	/// </summary>
	public static VirtualGood.Type[] ChestsTypes = new VirtualGood.Type[]
	{
		VirtualGood.Type.chest1,
		VirtualGood.Type.chest2,
		VirtualGood.Type.chest3,
		VirtualGood.Type.chest4,
		VirtualGood.Type.chest5,
		VirtualGood.Type.chest6,
		VirtualGood.Type.special_chest1,
		VirtualGood.Type.snow_chest1,
		VirtualGood.Type.valentine_chest1
	};
	public static VirtualGood.Type[] ChestsForGoldTypes = new VirtualGood.Type[]
	{
		VirtualGood.Type.chest1,
		VirtualGood.Type.chest2,
		VirtualGood.Type.chest3,
		VirtualGood.Type.chest4,
		VirtualGood.Type.chest5,
		VirtualGood.Type.chest6
	};
	/// <summary>
	/// Fixed price strings for the Bazaar store. They are used on desktop Bazaar builds and
	/// whenever a Bazaar SKU price is missing; types not listed have no entry here.
	/// </summary>
	public static Dictionary<VirtualGood.Type, string> BazaarDefaultPrices = new Dictionary<VirtualGood.Type, string>
	{
		{
			VirtualGood.Type.gold1,
			"16500 تومان"
		},
		{
			VirtualGood.Type.gold2,
			"33000 تومان"
		},
		{
			VirtualGood.Type.gold2b,
			"27500 تومان"
		},
		{
			VirtualGood.Type.gold3,
			"66000 تومان"
		},
		{
			VirtualGood.Type.gold3b,
			"49500 تومان"
		},
		{
			VirtualGood.Type.gold4,
			"121000 تومان"
		},
		{
			VirtualGood.Type.gold4b,
			"82500 تومان"
		},
		{
			VirtualGood.Type.gold5,
			"236500 تومان"
		},
		{
			VirtualGood.Type.gold5b,
			"137500 تومان"
		},
		{
			VirtualGood.Type.gold6,
			"495000 تومان"
		},
		{
			VirtualGood.Type.gold6b,
			"242000 تومان"
		},
		{
			VirtualGood.Type.easterpackbundle1,
			"54900 تومان"
		},
		{
			VirtualGood.Type.specialofferbundle1,
			"110000 تومان"
		},
		{
			VirtualGood.Type.specialofferbundle2,
			"110000 تومان"
		},
		{
			VirtualGood.Type.specialofferbundle3,
			"165000 تومان"
		},
		{
			VirtualGood.Type.starterpackbundle1,
			"54900 تومان"
		},
		{
			VirtualGood.Type.starterpackbundle2,
			"54900 تومان"
		},
		{
			VirtualGood.Type.valentinepackbundle1,
			"110000 تومان"
		}
	};
	/// <summary>
	/// Filled only by ParseDiscounts, which replaces it as a whole.
	/// </summary>
	private static Dictionary<VirtualGood.Type, double> _virtualGoodsDiscountGoldPrices = new Dictionary<VirtualGood.Type, double>();
	/// <summary>
	/// Keyed by short code, not by type; IsValid checks for a key here before the text properties
	/// index it.
	/// </summary>
	public static Dictionary<string, VirtualGood.LanguageTexts> Texts = new Dictionary<string, VirtualGood.LanguageTexts>();

	/// <summary>
	/// With None set to -1, chest1 is 0 and the rest count up in order, so inserting a member
	/// shifts the values of every later one.
	/// </summary>
	public enum Type
	{
		None = -1,
		chest1,
		chest2,
		chest3,
		chest4,
		chest5,
		chest6,
		campaign_act2,
		campaign_act3,
		special_chest1,
		runes1,
		runes2,
		runes3,
		runes4,
		runes5,
		runes6,
		adventure_type_b,
		specialofferbundle1,
		starterpackbundle1,
		gold1,
		gold2,
		gold3,
		gold4,
		gold5,
		gold6,
		starterpackgold1,
		campaign_act4,
		snow_chest1,
		valentinepackbundle1,
		specialoffer1000gold,
		specialoffer1000runes,
		valentine_chest1,
		runes1CurrencyPack,
		runes2CurrencyPack,
		runes3CurrencyPack,
		runes4CurrencyPack,
		runes5CurrencyPack,
		runes6CurrencyPack,
		starterpackbundle2,
		specialofferbundle2,
		specialofferbundle3,
		specialoffer3000runes,
		adventure_type_c,
		adventure_type_d,
		adventure_type_e,
		gold1b,
		gold2b,
		gold3b,
		gold4b,
		gold5b,
		gold6b,
		easterpackbundle1,
		recover_health
	}

	public class LanguageTexts
	{
		public string headline;
		public string subtitle;
		public string description;
		public string subtitleBonus;
		public string descriptionBonus;
	}
}
