/*
 * Shows the targets for the current level. splitData parses the level's levelTarget entry into
 * tarData. InitTarget sets the TARGET or WEAPON heading, turns on one TargetGroup slot per piece
 * with its skin sprite and count, then calls adjustPos to space the slots evenly. Start builds the
 * targets once for the level at startup. After that, Update every sixth frame, or setLevelTarget
 * when called, rebuilds once each time Commondata.isGotoPlayPanel is set, clearing the flag and
 * hiding all six slots first.
 */
using System.Collections.Generic;
using UnityUtilityBelt;
using UnityEngine;

public class TargetManager : MonoBehaviour {
    public UISprite[] TargetGroup;
    public UILabel[] TargetTypeUILable;
    public UISprite[] skin;
    public UILabel TargetName;
    /// <summary>
    /// Entry N - 1 belongs to level N. As splitData parses it, an entry holds the type, the piece
    /// count, then that many "skin-count" pairs. For example, "1,2,4-20,2-20" gives type 1 and two
    /// pieces: skin 4 with 20, and skin 2 with 20.
    /// </summary>
    private string[] levelTarget = {
	/*01*/"1,1,1-15",
	/*02*/"1,1,3-20",
	/*03*/"1,1,5-22",
	/*04*/"1,2,4-20,2-20",
	/*05*/"1,2,3-22,2-18",
	/*06*/"1,2,4-24,5-25",
	/*07*/"1,2,2-25,5-12",
	/*08*/"2,2,6-0,5-0",
	/*09*/"1,2,3-20,2-20",
	/*10*/"1,2,2-20,6-20",
	/*11*/"1,3,1-21,3-21,4-21",
	/*12*/"1,2,7-4,4-26",
	/*13*/"1,2,7-3,5-25",
	/*14*/"2,2,3-0,6-0",
	/*15*/"1,1,8-4",
	/*16*/"1,2,10-1,11-1",
	/*17*/"1,2,4-24,6-24",
	/*18*/"1,2,1-20,12-20",
	/*19*/"1,2,12-22,4-24",
	/*20*/"1,2,13-1,2-25",
	/*21*/"1,2,1-20,6-20",
	/*22*/"1,2,3-0,5-0",
	/*23*/"1,2,12-18,14-5",
	/*24*/"1,2,8-2,9-2",
	/*25*/"1,2,12-10,4-25",
	/*26*/"1,3,4-25,2-25,19-10",
	/*27*/"1,3,2-25,4-25,20-30",
	/*28*/"1,2,7-11,2-30",
	/*29*/"1,3,12-30,6-30,5-30",
	/*30*/"1,2,20-34,4-30",
	/*31*/"2,2,3-0,2-0",
	/*32*/"1,2,15-5,17-5",
	/*33*/"1,4,8-1,9-1,10-1,11-1",
	/*34*/"1,2,26-6,5-25",
	/*35*/"1,3,12-25,1-30,4-30",
	/*36*/"1,3,20-6,3-30,6-30",
	/*37*/"1,3,13-1,2-25,5-25",
	/*38*/"1,3,7-5,4-30,6-30",
	/*39*/"1,2,1-35,2-35",
	/*40*/"1,2,20-20,4-35",
	/*41*/"2,2,3-0,6-0",
	/*42*/"1,2,1-35,5-35",
	/*43*/"1,3,8-2,11-2,2-30",
	/*44*/"1,2,21-4,6-40",
	/*45*/"1,4,3-35,4-35,14-3,15-3",
	/*46*/"1,2,12-33,5-33",
	/*47*/"1,2,26-8,1-35",
	/*48*/"1,4,8-1,9-1,10-1,11-1",
	/*49*/"1,2,20-21,6-40",
	/*50*/"1,2,1-35,3-35",
	/*51*/"2,2,4-0,2-0",
	/*52*/"1,2,21-6,5-45",
	/*53*/"1,3,16-5,19-5,17-5",
	/*54*/"1,2,13-1,1-40",
	/*55*/"1,3,22-12,4-40,2-40",
	/*56*/"1,3,9-2,11-2,6-35",
	/*57*/"1,3,12-25,2-35,5-35",
	/*58*/"1,3,7-6,1-35,4-35",
	/*59*/"1,3,21-6,3-40,2-40",
	/*60*/"1,3,20-28,4-40,5-40",
	/*61*/"2,2,6-0,5-0",
	/*62*/"1,2,1-45,3-45",
	/*63*/"1,3,26-8,4-30,2-30",
	/*64*/"1,2,8-5,6-30",
	/*65*/"1,2,3-45,2-45",
	/*66*/"1,2,17-9,1-45",
	/*67*/"1,2,3-32,2-32",
	/*68*/"1,3,21-5,4-40,6-40",
	/*69*/"1,2,12-15,5-35",
	/*70*/"1,2,23-12,1-40",
	/*71*/"2,2,3-0,2-0",
	/*72*/"1,3,20-11,4-40,2-40",
	/*73*/"1,4,8-1,9-1,10-1,11-1",
	/*74*/"1,3,13-1,4-40,6-40",
	/*75*/"1,3,26-10,2-32,5-32",
	/*76*/"1,2,21-6,1-45",
	/*77*/"1,3,24-5,2-40,6-40",
	/*78*/"1,3,8-1,10-1,4-40",
	/*79*/"1,3,7-5,2-35,6-35",
	/*80*/"1,4,4-35,2-35,6-30,5-30",
	/*81*/"2,2,1-0,2-0",
	/*82*/"1,2,12-20,5-45",
	/*83*/"1,2,22-18,4-45",
	/*84*/"1,3,8-2,11-2,3-40",
	/*85*/"1,3,20-20,4-45,5-45",
	/*86*/"1,3,12-22,1-45,2-45",
	/*87*/"1,2,26-4,3-35",
	/*88*/"1,2,21-8,6-30",
	/*89*/"1,3,18-5,19-5,3-30",
	/*90*/"1,2,1-40,2-40",
	/*91*/"2,2,3-0,4-0",
	/*92*/"1,4,8-1,9-1,10-1,11-1",
	/*93*/"1,2,13-1,1-40",
	/*94*/"1,3,25-2,6-40,5-40",
	/*95*/"1,3,20-1,1-45,2-45",
	/*96*/"1,3,7-4,3-40,6-40",
	/*97*/"1,3,12-31,1-40,4-40",
	/*98*/"1,2,22-8,6-45",
	/*99*/"1,3,26-5,2-30,5-30",
	/*100*/"1,2,13-1,5-40",
    };

	/// <summary>
	/// pieceNames and piecePerNumbers are parallel lists, each pieceNumbers long after splitData.
	/// </summary>
	public class TargetData {
		public int targetType;//1: target 2:weapon
		public int pieceNumbers;
        public List<int> pieceNames = new List<int>();
		public List<int> piecePerNumbers = new List<int>(); 
    };

	private TargetData tarData = new TargetData();
	private float distance;
	private Vector3 startTargetAniPos;
	private Vector3 endTargetAniPos;


	// Use this for initialization
	void Start () {
		// TargetGroup needs at least six slots. The x gap between slot 0 and slot 5 in the scene
		// sets the span that adjustPos spreads the pieces over.
		startTargetAniPos = TargetGroup[0].transform.localPosition;
		endTargetAniPos = TargetGroup[5].transform.localPosition;
		distance = Mathf.Abs(startTargetAniPos.x-endTargetAniPos.x);
		splitData();
		InitTarget();

	}
    void Update()
    {
        if (Time.frameCount % 6 == 0)
        {
			if(Commondata.isGotoPlayPanel)
			{
				// The flag is cleared before the rebuild, so each setting of it triggers one
				// rebuild, from either Update or setLevelTarget, whichever checks first.
				Commondata.isGotoPlayPanel = false;
				splitData();
				ClearTarget ();
				InitTarget ();
			}
        }
    }

	public void setLevelTarget()
	{
		if(Commondata.isGotoPlayPanel)
		{
			Commondata.isGotoPlayPanel = false;
			splitData();
			ClearTarget ();
			InitTarget ();
		}
	}

	void ClearData()
	{
		tarData.targetType = 0;
		tarData.pieceNumbers = 0;
		tarData.pieceNames.Clear ();
		tarData.piecePerNumbers.Clear();

	}
	void splitData()
	{
		ClearData ();

		// The level number is 1-based. A level outside 1 to 100 throws an index exception here.
		string[] target = levelTarget[Singleton<GameDataManager>.Instance.getLevelNumber()-1].Split(',');
		tarData.targetType = int.Parse(target [0]);
		tarData.pieceNumbers = int.Parse(target [1]);

		// Only the first pieceNumbers pairs after the two header fields are read. Extra pairs are
		// ignored, and too few pairs make the index throw.
		for (int i=0; i<tarData.pieceNumbers; ++i) {
			string[] pieceData =  target [i + 2].Split ('-');
			tarData.pieceNames.Add (int.Parse (pieceData [0]));
			tarData.piecePerNumbers.Add( int.Parse (pieceData [1]));

		}

	}
	void ClearTarget()
	{
		// Hides all six slots whatever the piece count, so slots unused by the new level stay
		// hidden.
		for (int i=0; i<6; ++i) {
			TargetGroup [i].gameObject.SetActive (false);
		}
	}
	void InitTarget()
	{
		if (tarData.targetType == 1) {
            TargetName.GetComponent<I2.Loc.Localize>().SetTerm("TARGET");
		} else if(tarData.targetType == 2) {
            TargetName.GetComponent<I2.Loc.Localize>().SetTerm("WEAPON");
		}else {
			Debug.LogError("targetType config error");
		}

		string bgName ;
		for (int i=0; i<tarData.pieceNumbers; ++i) {
			TargetGroup [i].gameObject.SetActive (true);
			if (i==0) {
				// Slot 0's background child is named "bg", and later slots use "bg 1", "bg 2" and
				// so on.
				bgName = "bg";
			} else {
				bgName = "bg "+i;
			}
			UISprite BG = TargetGroup [i].transform.Find (bgName).GetComponent<UISprite>() ;
			// Skin numbers are 1-based indexes into skin.
			BG.spriteName = skin[tarData.pieceNames[i]-1].spriteName;

			// A count of 0 leaves the label empty. Every type-2 entry in the table uses counts of
			// 0.
			if (tarData.piecePerNumbers[i] != 0) {
				string pieceNumber = "x " + tarData.piecePerNumbers [i];
				TargetTypeUILable [i].text =  pieceNumber;
			}else {
				TargetTypeUILable [i].text = string.Empty;
			}

		}

		adjustPos ();

	}

	void adjustPos()
	{
		for (int i=0; i<tarData.pieceNumbers; ++i) {
			// Places slot i at the centre of the i-th of pieceNumbers equal parts of the span. For
			// example, a span of 500 with two pieces puts the slots at start x + 125 and start x +
			// 375. The y and z values come from slot 0's starting position.
			TargetGroup[i].transform.localPosition = new Vector3(startTargetAniPos.x + ((2*i+1) * distance / (tarData.pieceNumbers * 2)), startTargetAniPos.y, startTargetAniPos.z);

		}

	}


}
