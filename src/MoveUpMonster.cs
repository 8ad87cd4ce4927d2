/*
 * Defines a monster piece that climbs one row after every player move and is tracked in the
 * winning conditions' upMonsterList from creation until destruction. onPlayerMove starts
 * forceMove, which waits for gravity and match checks to pass and then drags the piece into the
 * cell above. On destruction the piece leaves the list and its slot's upMonsterCollected counter
 * drops by one. In an up-monster game it also flies up and raises typeCurrentCount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveUpMonster : PieceDefinition
{
	public bool weightedSpawn = false;
	int totalWeight = 0;
	int selected;
	int addedWeight;
	[Range(0, 100)]public List<int>weights = new List<int>(9);
	WinningConditions wc
	{
		get { return JMFUtils.wc; }
	}
	
	void Start()
	{
		
		totalWeight = 0;
		for(int i = 0; i < gm.NumOfActiveType; i++)
		{
			if(i < weights.Count)
				totalWeight += weights[i];
		}
	}

	public override bool performPower( int[] arrayRef )
	{
		return false;
	}
	
	public override bool powerMatched( int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp )
	{
		return false;
	}
	
	public override bool matchConditions( int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR )
	{
		return false;
	}

	public override void onPlayerMove(Board board)
	{
		StartCoroutine(forceMove (board));
	}

	IEnumerator forceMove(Board board)
	{
		// Waits for the summed gravity delay, drop, match-check and update times, so the board has
		// settled before the piece moves.
		yield return new WaitForSeconds (gm.gravityDelayTime+gm.gravityDropSpeed+gm.matchCheckSpeed+gm.gameUpdateSpeed);

		int[] newArray = new int[]{board.arrayRef[0],board.arrayRef[1]};
		newArray[1] = newArray[1] + 1;
		// When two monsters are stacked in a column, the lower one stays where it is.
		if(gm.board[newArray[0], newArray[1]].pd is MoveUpMonster)//Checking the top pieces;
			yield break;
		gm.ForceDraggedFromHere (board.arrayRef, newArray);
	}
	
	public override void onPieceCreated( GamePiece gp )
	{
		if (!wc.upMonsterList.Contains (gp)) {
			wc.upMonsterList.Add(gp);		
		}
	}
	public override void onPieceDestroyed(GamePiece gp)
	{
		wc.upMonsterList.Remove (gp);
		wc.upMonsterCollected [gp.slotNum]--;
		if (wc.isUpMonsterGame) {
			gm.PieceFlyup(6,gp.thisPiece.transform.position,gp.slotNum,0);
			gm.gum.typeCurrentCount ++;
		}
	}

	public override void onPieceDestroyed( GamePiece gp, float waittime )
	{
		wc.upMonsterList.Remove (gp);
		wc.upMonsterCollected [gp.slotNum]--;
		gm.playPieceEffect(gp.master.arrayRef[0], gp.master.arrayRef[1]);
		if (wc.isUpMonsterGame) {
			gm.PieceFlyup(6,gp.thisPiece.transform.position,gp.slotNum,waittime);
			gm.gum.typeCurrentCount ++;
		}
	}


}
