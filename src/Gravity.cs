/// <summary>
/// Four gravity directions, and two ways a new piece can enter.
/// </summary>
public enum Gravity
{
    UP,
    DOWN,
    LEFT,
    RIGHT
}
public enum NewPieceMethod
{
    Appear,
    FallByGravity
}
