/// <summary>
/// Product kinds and transaction outcomes for in-app purchases, each numbered from zero.
/// </summary>
public enum ISN_InAppType {
	Consumable,
	NonConsumable
}

public enum InAppPurchaseState {
	Purchased,
	Failed,
	Deferred,
	Restored
}
