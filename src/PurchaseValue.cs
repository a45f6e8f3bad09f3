/*
 * Serializable pair of coin and gem counts.
 */
using System;

[System.Serializable]
public class PurchaseValue {

	public int coins;
	public int gems;
}
