/// <summary>
/// IngredientDetails.ID values of the pizza street, as PizzaOven compares them: the bases are 7 to
/// 9 and the toppings 10 to 13.
/// </summary>
public enum IngredientID
{
	PizzaRoundShapedBase = 7,
	PizzaSquareShapedBase,
	PizzaTriangleShape,
	PizzaCheese,
	PizzaOlive,
	PizzaPepperoni,
	PizzaJalapeno
}
