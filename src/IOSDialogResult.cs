/// <summary>
/// Five dialog outcomes, YES being 0 and DECLINED being 4.
/// </summary>
public enum IOSDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
