using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// XP of each ingredient, indexed by the ingredient ID that IngredientDetails carries, read from
/// the "Ingredients" list of the game configuration ({ "ingredient_id": id, "xp": xp }).
/// </summary>
public static class Ingredients
{
	public static int[] IngredientXP;

	public static void ParseIngredientDetails(string jsonString)
	{
		if (IngredientXP != null)
			return;
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> list = dict["Ingredients"] as List<object>;
		int size = 0;
		foreach (object o in list)
		{
			Dictionary<string, object> r = o as Dictionary<string, object>;
			size = System.Math.Max(size, int.Parse(r["ingredient_id"].ToString()) + 1);
		}
		int[] xp = new int[size];
		foreach (object o in list)
		{
			Dictionary<string, object> r = o as Dictionary<string, object>;
			xp[int.Parse(r["ingredient_id"].ToString())] = int.Parse(r["xp"].ToString());
		}
		IngredientXP = xp;
	}
}
