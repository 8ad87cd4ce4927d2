/// <summary>
/// Guide categories; Guide_null is 0, so an unassigned field of this type reads as Guide_null.
/// </summary>
public enum GuideType
{
    Guide_null,
    Guide_selectLayer,
    Guide_gameLayer,
    Guide_gameLayerProperty
}
