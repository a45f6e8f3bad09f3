using UnityEngine;

/// <summary>
/// An ingredient on the counter, in storage or on a dish. The kitchens set price and XP from the
/// ingredient's upgrade level when it is cooked or stored; ProductManager adds them up into a dish.
/// </summary>
public class IngredientDetails : MonoBehaviour
{
	public int ID;

	public int price;

	public int XP;
}
