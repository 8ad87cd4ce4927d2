/// <summary>
/// Defines a wall sub-panel that blocks gravity, cannot be matched or swapped, and counts as solid;
/// it plays no audio or visuals.
/// </summary>
public class WallSubPanel : SubPanelDefinition
{
	public WallSubPanel(){}

	public override bool allowsGravity(SubBoardPanel bp)
	{
		return false;
	}
	
	public override bool isMatchable(SubBoardPanel bp)
	{
		return false;
	}
	
	public override bool isSwitchable(SubBoardPanel bp)
	{
		return false;
	}

	public override bool isSolid(SubBoardPanel bp)
	{
		return true;
	}

	public override void playAudioVisuals(SubBoardPanel bp)
	{}
}
