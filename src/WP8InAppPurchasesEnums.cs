/// <summary>
/// Purchase result codes, SUCCSES being 0, and two product kinds.
/// </summary>
public enum WP8PurchaseCodes {
	SUCCSES,
	CANCELED,
	ERROR,
	PURCHASED
}

public enum WP8PurchaseProductType {
	Consumable,
	Durable
}
