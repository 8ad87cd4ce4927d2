/// <summary>
/// Nine screen positions ordered row by row, top to bottom and left to right, plus two square
/// modes.
/// </summary>
public enum ScreenPosition
{
    UpperLeft,
    UpperMiddle,
    UpperRight,
    Left,
    Middle,
    Right,
    LowerLeft,
    LowerMiddle,
    LowerRight
}
public enum SquareMode
{
    CrossType,
    Box9x9Type
}
