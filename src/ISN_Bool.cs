/// <summary>
/// Yes is 0 and No is 1, so default(ISN_Bool) is Yes.
/// </summary>
public enum ISN_Bool {
	Yes,
	No,
}
