/// <summary>
/// Four property guide kinds and four select-layer guide kinds, each numbered from zero.
/// </summary>
public enum GuideGameLPropertyType
{
    Guide_property_one,
    Guide_property_nine,
    Guide_property_h,
    Guide_property_v
}
public enum GuideSelectLayerType
{
    Guide_snow,
    Guide_cookie,
    Guide_friends,
    Guide_spin
}
