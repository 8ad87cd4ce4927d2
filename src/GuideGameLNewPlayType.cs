/// <summary>
/// Nine guide steps; Guide_null is 0, the default value of this type.
/// </summary>
public enum GuideGameLNewPlayType
{
    Guide_null,
    Guide_three_H,
    Guide_three_V,
    Guide_four_H_Create,
    Guide_four_H_Bomb,
    Guide_four_V_Create,
    Guide_four_V_Bomb,
    Guide_L_Create,
    Guide_L_Bomb
}
