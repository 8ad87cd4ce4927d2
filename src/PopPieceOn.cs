/*
 * Defines a pop piece that is tracked in PopList, but it is offered for spawning only when
 * weightedSpawn is set. Destroying it removes it from the list and, in a get-types game, flies it
 * up for its slot.
 */
using UnityEngine;
using System.Collections.Generic;
[AddComponentMenu("JMF/Pieces/PopPieceOn")]
public class PopPieceOn : PieceDefinition
{
	public bool weightedSpawn = false;
	public WinningConditions wc;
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
		
	public override void onPieceCreated( GamePiece gp )
	{
		// The Contains check keeps a piece from being listed twice if it is created again.
		if (!wc.PopList.Contains (gp)) {
			wc.PopList.Add(gp);		
		}
	}
	
	
	public override PieceDefinition chanceToSpawnThis( int x, int y )
	{
		if (weightedSpawn) {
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
		
			if(weights[i] > 0 && addedWeight >= selected)
			{
				return i;
			}
		}

		// Reached when no positive weight covers selected, for example when all weights are zero.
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


	public override void onPieceDestroyed( GamePiece gp, float waittime )
	{
		WinningConditions wc = gm.GetComponent<WinningConditions>();
		wc.PopList.Remove (gp);
		if (wc.isGetTypesGame) {
			// A fly-up starts once for every slotList entry equal to the piece's slot, so a slot
			// that isn't listed sends none.
			foreach(int i in gm.slotList)
			{
				if(i == gp.slotNum)
				{
					gm.PieceFlyup(1,gp.thisPiece.transform.position,gp.slotNum,waittime);
				}
			}
		}

	}


}
