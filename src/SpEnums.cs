/// <summary>
/// Sprite flag states and pad styles, None and Transparent being zero.
/// </summary>
public enum SpFlag
{
	None,
	JustCreated,
	MarkedForDestruction
}
public enum SpPadStyle
{
	Transparent,
	Clamp,
	Repeat
}
