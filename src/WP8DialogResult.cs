/// <summary>
/// Five dialog outcomes in the same order as IOSDialogResult.
/// </summary>
public enum WP8DialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
