namespace AnimationOrTween
{
/// <summary>
/// Direction that the tween should play.
/// </summary>

public enum Direction : int
{
    Reverse = -1,
    Toggle = 0,
    Forward = 1,
}

/// <summary>
/// What to do when the animation reaches the end of the sequence.
/// </summary>

public enum DisableCondition : int
{
    /// <summary>
    /// Values match Direction, where -1 and 1 tie the disable to reverse or forward play.
    /// </summary>
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1,
}

/// <summary>
/// Things you can do when bringing a panel onscreen.
/// </summary>

public enum EnableCondition
{
    DoNothing,
    EnableThenPlay,
    IgnoreDisabledState,
}
}
