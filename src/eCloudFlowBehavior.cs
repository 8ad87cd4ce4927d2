/// <summary>
/// Two cloud flow modes with explicit values 0 and 1.
/// </summary>
public enum eCloudFlowBehavior
{
    SwitchLeftRight = 0,
    FlowTheSameWay = 1,
}
