/*
 * Christmas tree blocker whose durability drops by one on each match or splash hit. The hit that
 * brings it to exactly zero takes one off wc.christmasTreeRequiredNeed, clamped at zero. Its
 * destruction sends a flyup when the level is a Christmas tree game.
 */
using UnityEngine;

[AddComponentMenu("JMF/Panels/ChristmasTreePanel")]
public class ChristmasTreePanel : PanelDefinition
{
	WinningConditions wc 
	{
		get{ return JMFUtils.wc; }
	}
	GameManager gm
	{
		get{	return JMFUtils.gm; }
	}
	
	public override bool splashDamage(BoardPanel bp)
	{
		bp.durability --;
		// Only the step from 1 to 0 counts, so a panel hit again after reaching zero is not
		// counted a second time.
		if(bp.durability == 0)
		{
			JMFUtils.wc.christmasTreeRequiredNeed --;
			if(JMFUtils.wc.christmasTreeRequiredNeed < 0)
				JMFUtils.wc.christmasTreeRequiredNeed = 0;
		}
		
		playAudioVisuals(bp);
		
		return true;
	}
	public override bool gotHit(BoardPanel bp)
	{
		// Effects play before the decrement here, but after it in splashDamage.
		playAudioVisuals(bp);
		
		bp.durability --;
		if(bp.durability == 0)
		{
			JMFUtils.wc.christmasTreeRequiredNeed --;
			if(JMFUtils.wc.christmasTreeRequiredNeed < 0)
				JMFUtils.wc.christmasTreeRequiredNeed = 0;
		}
		
		return true;
	}

	public override bool allowsGravity(BoardPanel bp)
	{
		return false;
	}

	public override bool isMatchable(BoardPanel bp)
	{
		return false;
	}

	public override bool isSwitchable(BoardPanel bp)
	{
		return false;
	}

	public override bool isDestructible(BoardPanel bp)
	{
		return false;
	}

	public override bool isStealable(BoardPanel bp)
	{
		return false;
	}

	public override bool isFillable(BoardPanel bp)
	{
		return false;
	}

	public override bool isSolid(BoardPanel bp)
	{
		return true;
	}
	
	//audio visuals
	public override void playAudioVisuals(BoardPanel bp)
	{
		bp.master.gm.audioScript.rockPanelHitFx.play();
		bp.master.gm.animScript.doAnim(animType.ROCKHIT, bp.master.arrayRef[0], bp.master.arrayRef[1]);
	}
	
	public override void onPanelDestroy(BoardPanel bp)
	{
		if(wc.isChristmasTreeGame)
		{
			gm.PieceFlyup(8,bp.defaultPanel.transform.position);
		}
	}
}
