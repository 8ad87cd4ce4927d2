/*
 * Switches a character among four sprite animations by making one GameObject active and the other
 * three inactive. AnimationStateMachine maps a state to a play method, and any state it does not
 * list falls back to idle. Each play method returns early if its animation is already active, so
 * calling it again neither restarts the animation nor replays its sound. Update polls the jump
 * animation and returns to idle once the jump stops playing.
 */
using UnityEngine;

public class AnimationConterol : MonoBehaviour {

	public UISpriteAnimation idle;
	public UISpriteAnimation win;
	public UISpriteAnimation lose;
	public UISpriteAnimation jump;



	private static GameManager gm{
		get{ return JMFUtils.gm;}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		checkJumpAnimState ();
	}


	public void AnimationStateMachine(GirlAnimaitonState  state){
		//播放动作
		switch(state){
		case GirlAnimaitonState.Idle:
			playIdleAnim();
			break;
		case GirlAnimaitonState.Win:
			playWinAnim();
			break;
		case GirlAnimaitonState.Fail:
			playFailAnim();
			break;
		case GirlAnimaitonState.WinOnec:
			playJumpAnim();
			break;
		default:
			playIdleAnim();
			break;

		}
	}

	public void playWinAnim(){
		if (win.gameObject.activeSelf) {
			return;
				
		}

		gm.audioScript.girl_happy.play();
		win.gameObject.SetActive (true);
		idle.gameObject.SetActive (false);
		lose.gameObject.SetActive (false);
		jump.gameObject.SetActive (false);
	}

	public void playJumpAnim(){
		// A jump is ignored while the win animation is showing, so a jump never interrupts a win.
		if (jump.gameObject.activeSelf || win.gameObject.activeSelf) {
			return;
		}

		// Rewinding first makes every jump start at its first frame, and checkJumpAnimState waits
		// for isPlaying to turn false before going back to idle.
		jump.ResetToBeginning ();
		win.gameObject.SetActive (false);
		idle.gameObject.SetActive (false);
		lose.gameObject.SetActive (false);
		jump.gameObject.SetActive (true);
		jump.Play ();
	}

	public void checkJumpAnimState(){
		if (jump.gameObject.activeSelf) {
			if(!jump.isPlaying){
				playIdleAnim();		}
		}


	}

	public void playIdleAnim(){
		if (idle.gameObject.activeSelf) {
			return;
			
		}

		gm.audioScript.girl_idle.play ();
		
		win.gameObject.SetActive (false);
		idle.gameObject.SetActive (true);
		lose.gameObject.SetActive (false);
		jump.gameObject.SetActive (false);
	}

	public void playFailAnim(){
		if (lose.gameObject.activeSelf) {
			return;
			
		}
		gm.audioScript.girl_fail.play ();
		win.gameObject.SetActive (false);
		idle.gameObject.SetActive (false);
		lose.gameObject.SetActive (true);
		jump.gameObject.SetActive (false);
	}
}
