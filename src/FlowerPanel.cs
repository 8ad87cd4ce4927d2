/*
 * Flower blocker registered in wc.flowerList when created. A match or splash hit on any flower
 * looks up the flowers in the same arrayRef[0] line and clears the two with the highest
 * arrayRef[1] values, so the stack shrinks by two cells from the top on each hit. Cleared panels
 * leave wc.flowerList, and the upper one of each pair is added to wc.destroyFlower.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Panels/FlowerPanel")]
public class FlowerPanel : PanelDefinition
{
	public WinningConditions wc;
	
	public override bool splashDamage(BoardPanel bp)
	{
		int maxY = 1;
		// Finds the highest arrayRef[1] among flowers sharing bp's arrayRef[0], starting from 1.
		// With flowers at 5 and 6, maxY becomes 6 and the pair at 6 and 5 is taken, whichever
		// flower was hit.
		for(int i=0;i<wc.flowerList.Count;i++)
		{
			if(wc.flowerList[i].master.arrayRef[0] == bp.master.arrayRef[0]
				 && wc.flowerList[i].master.arrayRef[1] > maxY)
				maxY = wc.flowerList[i].master.arrayRef[1];
		}	
		
		// maxY stays 1 when no flower in the line sits above 1; the hit then returns false with no
		// effects or list changes.
		if(maxY > 1)
		{
			// Each cell is checked for a FlowerPanel before being forced down, so a non-flower
			// cell below the top one is left standing.
			if(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.ForceDestryPanels();
			}
			if(JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.ForceDestryPanels();
			}
		}
		else
			return false;
		
		playAudioVisuals(bp);		
		// Both cells are removed from the list by position after being destroyed; only the upper
		// cell goes into destroyFlower.
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],maxY -1].panel);
		wc.destroyFlower.Add(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel);
		
		return true;
	}

	public override bool gotHit(BoardPanel bp)
	{
		int maxY = 1;
		// Same top-of-line search as splashDamage; the row of the flower that was hit does not
		// matter.
		for(int i=0;i<wc.flowerList.Count;i++)
		{
			if(wc.flowerList[i].master.arrayRef[0] == bp.master.arrayRef[0]
				 && wc.flowerList[i].master.arrayRef[1] > maxY)
				maxY = wc.flowerList[i].master.arrayRef[1];
		}	
		
		if(maxY > 1)
		{
			if(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel.ForceDestryPanels();
			}
			if(JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.pnd is FlowerPanel)
			{
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.durability = 0;	
				JMFUtils.gm.board[bp.master.arrayRef[0],maxY - 1].panel.ForceDestryPanels();
			}
		}
		else
			return false;
		
		playAudioVisuals(bp);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel);
		wc.flowerList.Remove(JMFUtils.gm.board[bp.master.arrayRef[0],maxY -1].panel);
		wc.destroyFlower.Add(JMFUtils.gm.board[bp.master.arrayRef[0],maxY].panel);					
		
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
	
	/// <summary>
	/// Flowers keep no per-move state, so nothing happens on a player move.
	/// </summary>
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
