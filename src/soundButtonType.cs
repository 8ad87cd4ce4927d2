/*
 * Four sound button states, on and off for effects and for music.
 */
#region enum
public enum soundButtonType
{
    FX_ON,
    FX_OFF,
    MUSIC_ON,
    MUSIC_OFF
}
#endregion
