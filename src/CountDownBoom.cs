/*
 * Defines a countdown bomb whose remaining moves are held only in the text of its child text mesh.
 * onPieceCreated seeds that text from the winning conditions' BoomMoves, and each onPlayerMove
 * decrements it. When the count reaches zero, the piece flies toward the board centre while
 * growing, the winning conditions are notified and a bomb animation plays; the iTween completion
 * callback then removes the piece. Spawning is allowed by weightedSpawn or by the winning
 * conditions.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountDownBoom : PieceDefinition
{
	public bool weightedSpawn = false;
	int totalWeight = 0;
	int selected;
	int addedWeight;
	/// <summary>
	/// This field is shared by every piece this definition serves, so each hook looks it up again
	/// from the piece it is given.
	/// </summary>
	TextMesh countdownText;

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
	
	public override PieceDefinition chanceToSpawnThis( int x, int y )
	{
		if (weightedSpawn || wc.canSpawnCountdownBoom ()) {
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
		
		return 0;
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

	public override void onPieceCreated(GamePiece gp)
	{
		countdownText = gp.thisPiece.transform.FindChild ("CountDownText").GetComponent<TextMesh>();
		countdownText.text = wc.BoomMoves.ToString ();
		countdownText.fontSize = 120;

	}

	public override void onPlayerMove(Board board)
	{
		countdownText = board.piece.thisPiece.transform.FindChild ("CountDownText").GetComponent<TextMesh>();
		// The count is parsed back from the text, so with BoomMoves 3 the bomb fires on the third
		// move; only an exact zero triggers it.
		countdownText.text = (int.Parse(countdownText.text)-1).ToString ();
		if (int.Parse(countdownText.text) == 0) {
			BoomFireEffect (board);
			wc.CountDownBoomTriger ();
			gm.animScript.doAnim(animType.COUNTDOWNBOOM, 0, 0);
		}
	}

	public override void onPieceDestroyed(GamePiece gp, float waittime)
	{
		gm.animScript.doAnim(animType.COUNTDOWNMATCH, gp.master.arrayRef[0], gp.master.arrayRef[1]);
	}

	void BoomFireEffect(Board board)
	{
		// When the move ends, iTween sends onCompelet to this GameObject by name, with the board
		// as its argument.
		iTween.MoveTo (board.piece.thisPiece, iTween.Hash ("position", new Vector3(0,0,board.piece.thisPiece.transform.position.z -15),"speed",15f,"easetype",iTween.EaseType.easeInCubic,"oncomplete","onCompelet","oncompletetarget",gameObject,"oncompleteparams",board));
		iTween.ScaleTo (board.piece.thisPiece, iTween.Hash ("scale", new Vector3 (10,10,1f),"speed",15f,"easetype",iTween.EaseType.easeInCubic));
	}

	void onCompelet(Board board)
	{
		if (board.piece.thisPiece != null) {
			board.piece.removePiece();
		}
	}
}
