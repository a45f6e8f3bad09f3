public partial class ScaleItem
{
	/// <summary>
	/// The streets by Global.cityID (0 to 7) under country names. SpecialItem2 gives the order: it
	/// reads each street's dessert flag (newYork pasta street, beijing chocolate truffle on the pizza
	/// street, mexico churros, spain donut, france cookies, japan pudding, malaysia key lime pie,
	/// singapore danish pastry). Nested so that `Cities` here means this enum and not the UI class
	/// Cities in GUIAttributes.cs.
	/// </summary>
	enum Cities
	{
		newYork,
		beijing,
		mexico,
		spain,
		france,
		japan,
		malaysia,
		singapore
	}
}
