/*
 * Defines a coin piece that is offered for spawning only while the game is finalizing and the
 * winning conditions allow coin drops. Destroying a coin through either overload adds one to the
 * saved coin count and refreshes the coin label. Start totals the per-type weights, and
 * skinToUseDuringSpawn draws a weighted skin index from that total.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Pieces/ConiPiece")]
public class ConiPiece : PieceDefinition
{
	public bool weightedSpawn = false;
	int totalWeight = 0;
	int selected;
	int addedWeight;
	[Range(0, 100)]public List<int>weights = new List<int>(9);

	void Start()
	{

		totalWeight = 0;
		for(int i = 0; i < gm.NumOfActiveType; i++)
		{
			if(i < weights.Count)
				totalWeight += weights[i];
		}
	}

	public override PieceDefinition chanceToSpawnThis( int x, int y )
	{
		// All four checks must pass, so outside GameFinalizing this piece is never returned.
		if(gm.gameState == GameState.GameFinalizing && JMFUtils.wc.canSpawCoin () && !JMFUtils.wc.GameOverWithOutSpecial && JMFUtils.wc.CanDropCoin )
		{
			return this;
		}
		return null;
	}

	public override int skinToUseDuringSpawn( int x, int y )
	{
		selected =  Random.Range(1,(totalWeight+1));
		addedWeight = 0;
		for(int i = 0; i < weights.Count;i++)
		{
			addedWeight += weights[i];
		
			// Zero weights are skipped, so with weights 5,0,3 and selected 6 the loop returns
			// index 2.
			if(weights[i] > 0 && addedWeight >= selected)
			{
				return i;
			}
		}

		return 0;
	}
	
	
	public override bool performPower( int[] arrayRef )
	{
		return false;
	}
	
	public override bool powerMatched( int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd )
	{
		return false;
	}
	
	public override bool matchConditions( int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR )
	{
		return false;
	}
	
	public override void onPieceDestroyed( GamePiece gp)
	{
		Singleton<GameDataManager>.Instance.addConin_Count(1);
		gm.gum.changeCoinNumLabel();
	}

	public override void onPieceDestroyed( GamePiece gp, float waittime )
	{
		Singleton<GameDataManager>.Instance.addConin_Count(1);
		gm.gum.changeCoinNumLabel();
	}
}
