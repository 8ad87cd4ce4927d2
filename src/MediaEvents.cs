/// <summary>
/// 音乐播放器的播放状态。
/// </summary>
public enum MP_MusicPlaybackState
{
	/// <summary>
	/// 音乐停止播放。
	/// </summary>
	Stopped,
	/// <summary>
	/// 音乐正在播放。
	/// </summary>
	Playing,
	/// <summary>
	/// 音乐播放已暂停。
	/// </summary>
	Paused,
	/// <summary>
	/// 播放在iPod播放中断了例如，来电。
	/// </summary>
	MPMInterrupted,
	/// <summary>
	/// 播放者是向前跳过媒体。
	/// </summary>
	SeekingForward,
	/// <summary>
	/// 播放者是向后跳过媒体。
	/// </summary>
	SeekingBackward
}
/// <summary>
/// 当前歌曲的重播模式
/// </summary>
public enum MP_MusicRepeatMode
{
	/// <summary>
	/// 应用程序的当前重播模式。
	/// </summary>
	Default = 0,
	/// <summary>
	/// 关闭重复，iPod是在具体表演一遍。
	/// </summary>
	None = 1,
	/// <summary>
	/// 重复当前iPod正一遍一个歌曲内容。
	/// </summary>
	One = 2,
	/// <summary>
	/// 重复的iPod正在播放所有查询歌曲。
	/// </summary>
	All = 3
}
/// <summary>
/// 当前查询项目的洗牌模式（音乐）
/// </summary>
public enum MP_MusicShuffleMode
{
	/// <summary>
	/// Explicit values 0 to 3 mirror MP_MusicRepeatMode, with Default 0 and Off 1 matching that
	/// enum's Default and None.
	/// </summary>
	Default = 0,
	Off = 1,
	Songs = 2,
	Albums = 3
}
