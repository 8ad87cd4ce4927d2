/// <summary>
/// Static fields shared across the game: piece coordinates that default to -1, coin, level and
/// heart counts, and flags for navigation and pause.
/// </summary>
public class Commondata
{
public static int PieceX = -1;
public static int PieceY = -1;

public static int coin_count; 
public static int level_number; 
public static int HeartNumber; 
public static bool isGotoBuyCoin; 
public static bool isGotoPlayPanel;
public static bool pause;


}
