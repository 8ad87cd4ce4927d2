/// <summary>
/// The same five outcomes as IOSDialogResult, in the same order, plus CLOSED as 5.
/// </summary>
public enum MNDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
