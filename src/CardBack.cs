/*
 * Holds one card back's kind, its craft and salvage flags and its buy and sell prices, each read
 * from a GameSparks data record. Initiate rebuilds the static All list with one CardBack per
 * record, and Get looks one up by kind. GetDescription reads a localized text keyed by the kind's
 * name and passes it to RWUtils with that name as the alternative text.
 */
using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

public class CardBack
{
    public enum Type { None, Default, Simple, Humans, Monsters, Nature, Archon, Valentine, Winter, Runemaster, Halloween }
    public Type type;
    public bool bCraftable;
    public bool bSalvageable;
    public int buyPrice;
    public int sellPrice;

    public CardBack(GSData data_)
    {
        type = RWUtils.GetAsEnum<Type>(data_.GetString("type"), "1", Type.None);
        bCraftable = RWUtils.ToBool(data_.GetBoolean("bCraftable"), "2");
        bSalvageable = RWUtils.ToBool(data_.GetBoolean("bSalvageable"), "3");
        buyPrice = RWUtils.ToInt(data_.GetInt("buyPrice"), "4");
        sellPrice = RWUtils.ToInt(data_.GetInt("sellPrice"), "5");
    }

    public string GetDescription()
    {
        string desc = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "DeckBuilder", "CardBacks", type.ToString() });
        desc = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(desc, type.ToString(), "30");
        return desc;
    }

    public bool GetBUserHasIt()
    {
        return RWPlayer.Me.GetBHasCardBack(type);
    }

	#region Initiation
	public static List<CardBack> All = new List<CardBack>();

	/// <summary>
	/// Returns the first card back of the given kind, or null when none matches, as before Initiate
	/// has run.
	/// </summary>
	public static CardBack Get(Type name_)
	{
		return All.Find(x => x.type == name_);
	}

	public static void Initiate(List<GSData> dataList_)
    {
        if (RWUtils.IsNull(dataList_, "1")) return;

        // A null list returns early and keeps the previous All; otherwise the list is replaced, so
        // calling Initiate again does not duplicate entries.
        All = new List<CardBack>();
        foreach (var data in dataList_)
        {
            CardBack cardBack = new CardBack(data);
            All.Add(cardBack);
        }
    }
	#endregion
}
