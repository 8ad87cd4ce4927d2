/*
 * Chocolate blocker that registers itself in wc.chocolatePanelList when created and is worn down
 * only by splash damage. A splash hit sets wc.isDestroyChoc and each player move clears it, so the
 * flag tells whether chocolate was hit since the last move.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Panels/ChocolatePanel")]
public class ChocolatePanel : PanelDefinition
{	
	public WinningConditions wc;
	
	public override bool splashDamage(BoardPanel bp)
	{			
		bp.durability --;		
		playAudioVisuals(bp);			
		// The panel leaves the list on its first splash hit, whatever durability it has left.
		wc.chocolatePanelList.Remove(bp);
		wc.isDestroyChoc = true;		
		Debug.Log("SplashDamage");					
		
		return true;
	}
	
	public override bool allowsGravity(BoardPanel bp)
	{
		return false;
	}

	public override void onPanelCreate(BoardPanel bp)
	{
		wc.chocolatePanelList.Add(bp);	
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
	
	public override void onPlayerMove(BoardPanel bp)
	{
		Debug.Log("onPlayerMove");
		wc.isDestroyChoc = false;
	}
	
	//audio visuals
	public override void playAudioVisuals(BoardPanel bp)
	{
		bp.master.gm.audioScript.chocolatePanelHitFx.play();
		bp.master.gm.animScript.doAnim( animType.WEIHUAPOSUI, bp.master.arrayRef[0], bp.master.arrayRef[1]);
	}
}
