/// <summary>
/// The store pack a purchase was started for. Default (nothing pending) comes first, so a fresh
/// InAppPurchaseScript starts with no pack requested.
/// </summary>
public enum PackRequested
{
	Default,
	starter_coin_pack,
	coinpack1,
	coinpack2,
	coinpack3,
	coinpack4,
	coinpack5,
	coinpack6,
	starter_gem_pack,
	gempack1,
	gempack2,
	gempack3,
	gempack4,
	gempack5,
	gempack6,
	combopack1,
	starter_coin_pack1,
	offer_coin_pack1,
	offer_coin_pack2,
	offer_gem_pack1,
	offer_gem_pack2,
	starter_gem_pack1
}
