using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Panels/FlowerPanel")]
public class FlowerPanel : PanelDefinition
{
	public WinningConditions wc;
	
	public override bool splashDamage(BoardPanel bp)
	{
		int column = 1;
		// Finds the highest arrayRef[1] among flowers sharing bp's arrayRef[0], starting from 1.
		// With flowers at 5 and 6, column becomes 6 and the pair at 6 and 5 is taken, whichever
		// flower was hit.
		for(int i=0;i<wc.flowerList.Count;i++)
		{
			if(wc.flowerList[i].master.arrayRef[0] == bp.master.arrayRef[0]
				 && wc.flowerList[i].master.arrayRef[1] > column)
				column = wc.flowerList[i].master.arrayRef[1];
		}	
		
		// A value of 1 or less means no pair was found, for example when the only flowers are at 0
		// and 1. The hit then reports false.
		if(column > 1)
		{
			// The type checks keep a non-flower panel at either position from being destroyed.
			if(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.ForceDestryPanels();
			}
			if(JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.ForceDestryPanels();
			}
		}
		else
			return false;
		
		playAudioVisuals(bp);		
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],column -1].panel);
		// Only the higher member of each pair is added to destroyFlower, so it gets one entry per
		// pair.
		wc.destroyFlower.Add(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel);
		
		return true;
	}

	public override bool gotHit(BoardPanel bp)
	{
		// Same pair search as splashDamage. A match and a blast clear the rightmost pair in the
		// same way.
		int column = 1;
		for(int i=0;i<wc.flowerList.Count;i++)
		{
			if(wc.flowerList[i].master.arrayRef[0] == bp.master.arrayRef[0]
				 && wc.flowerList[i].master.arrayRef[1] > column)
				column = wc.flowerList[i].master.arrayRef[1];
		}	
		
		if(column > 1)
		{
			if(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],column].panel.ForceDestryPanels();
			}
			if(JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],column - 1].panel.ForceDestryPanels();
			}
		}
		else
			return false;
		
		playAudioVisuals(bp);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],column -1].panel);
		wc.destroyFlower.Add(JMFUtils.gm.board[bp.master.arrayRef[0],column].panel);					
		
		return true;
	}

	public override bool allowsGravity(BoardPanel bp)
	{
		return false;
	}

	public override void onPanelCreate(BoardPanel bp)
	{
		wc.flowerList.Add(bp);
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
	
	}
	
	//audio visuals
	public override void playAudioVisuals(BoardPanel bp)
	{
		bp.master.gm.audioScript.rockPanelHitFx.play();
		bp.master.gm.animScript.doAnim( animType.ROCKHIT, bp.master.arrayRef[0], bp.master.arrayRef[1]);
	}
}
