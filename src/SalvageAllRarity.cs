/*
 * Plain data holders for salvage-all. SalvageAllRarity is a per-rarity summary (rarity, card
 * count, card parameters, runes), and SalvageAllResult is the server response with card ids and a
 * rune total. Each property wraps a private field without checks.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Salvage all result entry for the client
/// </summary>
public class SalvageAllRarity
{
    public SalvageAllRarity()
    {
        // Defaults to rarity None with an empty list, so Cards is not null.
        this.rarity = Card.Rarity.None;
        this.cardNumber = 0;
        this.cards = new List<Card.Params>();
        this.runesSalvaged = 0;
    }

    public SalvageAllRarity(
    Card.Rarity rarity, 
    int cardNumber, 
    List<Card.Params> cards, 
    int runesSalvaged)
    {
        this.rarity = rarity;
        this.cardNumber = cardNumber;
        // Stores the caller's list by reference, so later changes to it show up here.
        this.cards = cards;
        this.runesSalvaged = runesSalvaged;
    }

    private Card.Rarity rarity;
    public Card.Rarity Rarity
    {
        get {
            return rarity;
        }
        set {
            rarity = value;
        }
    }
    private int cardNumber;
    public int CardNumber
    {
        get {
            return cardNumber;
        }
        set {
            cardNumber = value;
        }
    }
    private List<Card.Params> cards;
    public List<Card.Params> Cards
    {
        get {
            return cards;
        }
        set {
            cards = value;
        }
    }
    private int runesSalvaged;
    public int RunesSalvaged
    {
        get {
            return runesSalvaged;
        }
        set {
            runesSalvaged = value;
        }
    }
}


/// <summary>
/// Salvage all result format for the server response
/// </summary>
public class SalvageAllResult
{
    /// <summary>
    /// Leaves Cards null and Runes at 0.
    /// </summary>
    public SalvageAllResult() { }

    public SalvageAllResult(List<int> cards, int runes)
    {
        // The id list is stored by reference, not copied.
        this.cards = cards;
        this.runes = runes;
    }

    private List<int> cards;
    public List<int> Cards
    {
        get
        {
            return cards;
        }
        set
        {
            cards = value;
        }
    }

    private int runes;
    public int Runes
    {
        get
        {
            return runes;
        }
        set
        {
            runes = value;
        }
    }
}
