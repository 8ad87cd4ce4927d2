/// <summary>
/// Four character animation states, numbered 0 to 3 in declared order.
/// </summary>
public enum GirlAnimaitonState
{
    Idle,
    Win,
    WinOnec,
    Fail,
}
