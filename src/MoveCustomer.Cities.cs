public partial class MoveCustomer
{
	/// <summary>
	/// The streets by Global.cityID (0 to 7). Nested so that `Cities` here means this enum and not
	/// the UI class Cities in GUIAttributes.cs.
	/// </summary>
	enum Cities
	{
		SPAGHETTIVILLLAGE,
		PIZZAPLACE,
		MAXICONCOUNTRYSIDE,
		BAKERY,
		SANDWICHVILLAGE,
		ASIANTOWN,
		BBQ,
		BREAKFASTLAND
	}
}
