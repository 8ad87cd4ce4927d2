/// <summary>
/// One layer of a cell's panel: its kind and strength.
/// </summary>
public class PanelInfo {
	public PanelDefinition pnd;
	public int durability;

	public PanelInfo(PanelDefinition pnd, int durability) {
		this.pnd = pnd;
		this.durability = durability;
	}
}
