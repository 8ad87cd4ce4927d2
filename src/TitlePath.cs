/// <summary>
/// Tells the map whether to move the player's marker along the level path: the level sets it when a
/// new level is cleared or the player goes on to the next level, and clears it when the player
/// leaves without going on.
/// </summary>
public class TitlePath {
	public static bool isMoved;
}
