/*
 * Plain serializable containers holding integer flags, a SKU group pair, and an achievement string
 * under enable, disable, set and clear groupings.
 */
using System;

[Serializable]
public class Enable
{
	public int[] AutoCooker;
	public int Offer;
	public int Challenge;
	public int challengeProgress;
}

[Serializable]
public class Disable
{
	public int AllOffers;
	public int DisableAllChallenges;
}

[Serializable]
public class Set
{
	public int DefaultSKUGroup;
	public int SKUGroup;
}

[Serializable]
public class Clear
{
	public string Achievement;
}
