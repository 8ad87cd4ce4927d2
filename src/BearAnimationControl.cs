/*
 * Controls a bear's idle, hit, attack and dead sprite animations, keeping one of them active at a
 * time. AnimationStateMachine passes each state to a play method. A coroutine started in Start
 * checks every half second whether a hit or attack has ended. A finished hit goes to the dead
 * animation once JMFUtils.wc reports everything collected, and goes to idle otherwise. A finished
 * attack goes to idle, and a finished death hides the bear and its UI through the game UI manager.
 */
using UnityEngine;
using System.Collections;

public class BearAnimationControl : MonoBehaviour {

	public UISpriteAnimation idle;
	public UISpriteAnimation hit;
	public UISpriteAnimation attack;
	public UISpriteAnimation dead;
	public GameObject hitBearEffect;
	// Use this for initialization
	void Start () {
		StartCoroutine ("AmUpdate");
	}

	private IEnumerator AmUpdate(){

		while (true) {
			// Because of the half-second poll, a finished animation can stay on screen for up to
			// 0.5 s before the next state takes over.
			yield return new WaitForSeconds(0.5f);
			checkHitStauts();
				}

	}

	private static GameManager gm{
		
		get{ return JMFUtils.gm;}
	}
	public void AnimationStateMachine(BearAnimationState state){
		//播放动作
		switch(state){
		case BearAnimationState.Idle:
			playIdleAnim();
			break;
		case BearAnimationState.HIT:
			playHitAnim();
			break;
		case BearAnimationState.ATTACK:
			playAttackAnim();
			break;
		case BearAnimationState.DEAD:
			playDeadAnim();
			break;
		default:
			playIdleAnim();
			break;
			
		}
	}

	public void checkHitStauts()
	{
		if (hit.gameObject.activeSelf) {
			if(!hit.isPlaying && !JMFUtils.wc.isCollectedAll()){
				playIdleAnim();		
			}else if(!hit.isPlaying && JMFUtils.wc.isCollectedAll()){
				playDeadAnim();
				
			}
			}

		if (attack.gameObject.activeSelf) {
				if(!attack.isPlaying){
					playIdleAnim();	
				}
			}

		if (dead.gameObject.activeSelf) {
			if(!dead.isPlaying){
				JMFUtils.gm.gum.hideBearAndUI();
			}
		}
	}

	public void playIdleAnim(){
		if (idle.gameObject.activeSelf) {
			return;
			
		}

		idle.gameObject.SetActive (true);
		hit.gameObject.SetActive (false);
		attack.gameObject.SetActive (false);
		dead.gameObject.SetActive (false);
	}
	public void playHitAnim(){
		// A first hit turns on the hit animation and creates the effect, taking it from the
		// "Particles" pool when pooling is on and instantiating it otherwise. A dead bear takes no
		// further hits.
		if (!hit.gameObject.activeSelf &&!dead.gameObject.activeSelf) {
			idle.gameObject.SetActive (false);
			hit.gameObject.SetActive (true);
			attack.gameObject.SetActive (false);
			dead.gameObject.SetActive (false);

			hit.ResetToBeginning();
			if(JMFUtils.isPooling)
			{
				PathologicalGames.PoolManager.Pools["Particles"].Spawn(hitBearEffect.transform,hit.transform.position,Quaternion.identity);
			}else{
				GameObject.Instantiate(hitBearEffect,hit.transform.position,Quaternion.identity);
			}
			
			
		}

		// A hit that arrives while the hit animation is still playing rewinds it, creates another
		// effect, plays the animation again and triggers the bear-hit sound.
		if (hit.isPlaying == true) {
			hit.ResetToBeginning();
			if(JMFUtils.isPooling)
			{
				PathologicalGames.PoolManager.Pools["Particles"].Spawn(hitBearEffect.transform,hit.transform.position,Quaternion.identity);
			}else{
				GameObject.Instantiate(hitBearEffect,hit.transform.position,Quaternion.identity);
			}

			hit.Play();
			gm.audioScript.game_bearHit.play();
			gm.audioScript.game_bearHit.canPlay=true;
			}


	}
	public void playAttackAnim(){
			if(attack.gameObject.activeSelf){
				return ;
			}
			idle.gameObject.SetActive (false);
			hit.gameObject.SetActive (false);
			attack.gameObject.SetActive (true);
			dead.gameObject.SetActive (false);
			attack.ResetToBeginning();
			
			gm.audioScript.game_bearAttack.play();

	}
	public void playDeadAnim(){
		if (dead.gameObject.activeSelf) {
			return;
			
		}

		idle.gameObject.SetActive (false);
		hit.gameObject.SetActive (false);
		attack.gameObject.SetActive (false);
		dead.gameObject.SetActive (true);
		gm.audioScript.game_bearDead.play();
	}

}
