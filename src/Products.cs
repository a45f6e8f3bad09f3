/*
 * Holds the dessert base prices (25 coins) and XP values (5) until ParseProductDetails overwrites
 * them from the configuration JSON. Entries whose product name matches no case change nothing.
 */
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Base price and XP of the desserts, read from the "Products" list of the game configuration
/// ({ "product": name, "base_price": coins, "xp": xp }); names are those of the product upgrades.
/// </summary>
public static class Products
{
	public static int ChocolateTruffleBasePrice = 25;
	public static int churrosBasePrice = 25;
	public static int donutBasePrice = 25;
	public static int sandwichCookiesBasePrice = 25;
	public static int asianPuddingBasePrice = 25;

	public static int SpecialItem2_XP = 5;
	public static int ChocolateTruffleXP = 5;
	public static int churrosXP = 5;
	public static int donutXP = 5;
	public static int sandwichCookiesXP = 5;
	public static int asianPuddingXP = 5;
	public static int bbqMiniKeyLimePieXP = 5;
	public static int breakfastDanishPastryXP = 5;

	public static void ParseProductDetails(string jsonString)
	{
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		foreach (object o in dict["Products"] as List<object>)
		{
			Dictionary<string, object> r = o as Dictionary<string, object>;
			// A missing base_price counts as 0, so { "product": "Churros", "xp": 8 } sets
			// churrosBasePrice to 0 and churrosXP to 8.
			int price = r.ContainsKey("base_price") ? int.Parse(r["base_price"].ToString()) : 0;
			// Unlike the price, xp has no fallback: a missing key or non-integer text throws, and
			// later entries are not read.
			int xp = int.Parse(r["xp"].ToString());
			switch (r["product"].ToString())
			{
			// Cheese Cake, Key Lime Pie and Danish Pastry take only XP; any price given for them
			// is read and dropped.
			case "Cheese Cake":
				SpecialItem2_XP = xp;
				break;
			case "Chocolate Truffle":
				ChocolateTruffleBasePrice = price;
				ChocolateTruffleXP = xp;
				break;
			case "Churros":
				churrosBasePrice = price;
				churrosXP = xp;
				break;
			case "Donuts":
				donutBasePrice = price;
				donutXP = xp;
				break;
			case "Cookies":
				sandwichCookiesBasePrice = price;
				sandwichCookiesXP = xp;
				break;
			case "AsianPudding":
				asianPuddingBasePrice = price;
				asianPuddingXP = xp;
				break;
			case "Key Lime Pie":
				bbqMiniKeyLimePieXP = xp;
				break;
			case "Danish Pastry":
				breakfastDanishPastryXP = xp;
				break;
			}
		}
	}
}
