using System;
[Flags]
public enum tk2dTileFlags
{
	/// <summary>
	/// The flag bits are 24, 25 and 26, above any value under 2^24.
	/// </summary>
	None = 0,
    /// <summary>
    /// Tile should be flipped horizontally.
    /// </summary>
    FlipX = (1 << 24),
    /// <summary>
    /// Tile should be flipped vertically.
    /// </summary>
    FlipY = (2 << 24),
    /// <summary>
    /// Tile should be rotated 90 degrees after flipping.
    /// </summary>
    Rot90 = (4 << 24),
};
