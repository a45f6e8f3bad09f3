/// <summary>
/// Compared with Global.cityID in PizzaKitchenManager: NYC is street 0, where the pasta mission is
/// checked; the others follow in order.
/// </summary>
public enum CityId
{
	NYC,
	PARIS,
	INDIA,
	US,
	LONDON,
	TOKYO
}
