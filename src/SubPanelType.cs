/// <summary>
/// Four panel orientations with explicit values 0 through 3.
/// </summary>
public enum SubPanelType
{
    Vertical = 0,
    Horizontal = 1,
    TRBL = 2,
    TLBR = 3
}
