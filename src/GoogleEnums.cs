/// <summary>
/// Hit types, gender values and purchase states, each numbered from zero in declared order.
/// </summary>
public enum GoogleAnalyticsHitType
{
	PAGEVIEW,
	APPVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING
}
public enum GoogleGender
{
	Unknown,
	Male,
	Female
}
public enum GooglePurchaseState
{
	PURCHASED,
	CANCELED,
	REFUNDED
}
