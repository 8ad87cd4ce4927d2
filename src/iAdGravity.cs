/// <summary>
/// Banner placement: TOP is 0, BOTTOM is 1.
/// </summary>
public enum iAdGravity {
	TOP,
	BOTTOM
}
