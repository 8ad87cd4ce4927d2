/*
 * Color jelly blocker kept in wc.ColorJellyList. A match hit clears it at once, while a splash hit
 * clears it only when the splashing piece matches its durability. Its destruction removes it from
 * the list and lowers wc.needColorJelly, and in a color jelly game it also sends a flyup and
 * counts it.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Panels/ColorJellyPanel")]
public class ColorJellyPanel : PanelDefinition
{
	public WinningConditions wc;
	
	GameManager gm
	{
		get
		{
			return JMFUtils.gm;
		}
	}
	
	public override void onPanelCreate(BoardPanel bp)
	{
		if(!wc.ColorJellyList.Contains(bp))
		{
			wc.ColorJellyList.Add(bp);
		}		
	}
	
	public override void onPanelDestroy(BoardPanel bp)
	{
		wc.ColorJellyList.Remove(bp);
		wc.needColorJelly --;		
		if(wc.isColorJellyGame)
		{
			gm.PieceFlyup(9,bp.defaultPanel.transform.position);
			gm.gum.typeCurrentCount++;
		}
	}
	
	public override bool gotHit(BoardPanel bp)
	{
		playAudioVisuals(bp);			
		
		bp.durability = 0;
		
		return true;
	}
	
	public override bool splashDamage(BoardPanel bp, Board bd)
	{
		// The piece's slotNum plus one must equal the durability: a jelly at durability 3 falls
		// only to a piece with slotNum 2, and any other piece leaves it untouched.
		if(bd.piece.slotNum + 1 == bp.durability) 
		{
			bp.durability -= bp.durability;
			
			playAudioVisuals(bp);
			return true;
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
}
