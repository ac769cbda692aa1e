/*
 * Holds a short code and an amount, both set by the constructor and exposed through plain
 * read-write properties with no checks on either value.
 */
using UnityEngine;
public class Chest
{
	public Chest(string shortCode, int amount)
	{
		this.shortCode = shortCode;
		this.amount = amount;
	}

	public string ShortCode
	{
		get
		{
			return this.shortCode;
		}
		set
		{
			this.shortCode = value;
		}
	}

	public int Amount
	{
		get
		{
			return this.amount;
		}
		set
		{
			this.amount = value;
		}
	}

	private string shortCode;

	private int amount;
}
