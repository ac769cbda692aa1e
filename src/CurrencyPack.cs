/*
 * Holds a currency pack's type, short code, amount and default price in USD.
 */
using System;


public class CurrencyPack
{
	public enum Type 
	{
		gold1,
		gold2,
		gold3,
		gold4,
		gold5,
		gold6,
	}

	public CurrencyPack.Type type;
	public string shortCode;
	public int amount;
	public float defaultPriceInUSD;
}
