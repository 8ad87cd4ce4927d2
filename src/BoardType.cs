/// <summary>
/// Shape of the board's cells; only the scaling of panel and sub-panel objects differs.
/// </summary>
public enum BoardType {
	Square,
	Hexagon
}
