///<summary>
/// Abstract definition of a merged
/// SubPanelDefinition which makes
/// it easy to reduce code 'copying'
/// in generic subclasses
///</summary>
public abstract class ASubPanelTemplate : SubPanelDefinition
{
	protected ASubPanelTemplate()
		: base()
	{
	}

	/// <summary>
	/// Always returns true; effects play before durability drops by one, and nothing here stops it
	/// going below zero.
	/// </summary>
	public override bool gotHit(SubBoardPanel sbp)
	{
		playAudioVisuals(sbp);
		sbp.durability--;
		return true;
	}

	/// <summary>
	/// Empty hooks so subclasses override only the events they need.
	/// </summary>
	public override void onGameStart(SubBoardPanel sbp) { }
	public override void onPanelCreate(SubBoardPanel sbp) { }
	public override void onPanelDestroy(SubBoardPanel sbp) { }
	public override void onPlayerMove(SubBoardPanel sbp) { }
	public override void onBoardStabilize(SubBoardPanel sbp) { }

	public override bool allowsGravity(SubBoardPanel sbp) { return true; }
	public override bool isMatchable(SubBoardPanel sbp) { return true; }
	public override bool isSwitchable(SubBoardPanel sbp) { return true; }
	public override bool isSolid(SubBoardPanel sbp) { return false; }
	
	public override void playAudioVisuals(SubBoardPanel sbp) { }
}
