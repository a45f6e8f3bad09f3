/*
 * Holds one string key and its value; the constructor sets both, and the Key and Value properties
 * read or replace them.
 */
using UnityEngine;

public class CustomerLostData
{
	private string key;
	private string value;

	public CustomerLostData(string key, string value)
	{
		this.key = key;
		this.value = value;
	}

	public string Key
	{
		get
		{
			return key;
		}

		set
		{
			key = value;
		}
	}

	public string Value
	{
		get
		{
			return value;
		}

		set
		{
			this.value = value;
		}
	}
}
