/// <summary>
/// Explicit values keep each state's number fixed even if members are reordered.
/// </summary>
public enum GameState
{
    /// <summary>
    /// 未开始游戏
    /// </summary>
    GamePending = 0,
    /// <summary>
    /// 任在进行中
    /// </summary>
    GameActive = 1,
    /// <summary>
    /// 任务完成（游戏积分中）
    /// </summary>
    GameFinalizing = 2,
    /// <summary>
    /// 完成任务
    /// </summary>
    GameOver = 3
}
