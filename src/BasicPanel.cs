/// <summary>
/// The plain cell: everything as the base panel.
/// </summary>
public class BasicPanel : PanelDefinition {
}
