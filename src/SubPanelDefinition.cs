/*
 * Base behaviour for sub panels: subclasses answer the gravity, match, switch and solidity queries
 * and play hit effects. The default hit handling plays those effects and spends one durability.
 */
using UnityEngine;

public abstract class SubPanelDefinition : MonoBehaviour {

	public bool isInFront = false;
	public bool hasNoSkin;
	public int defaultStrength;

	public GameObject[] skin;

	public virtual bool gotHit(SubBoardPanel sbp){
		this.playAudioVisuals(sbp);
		// Returning true tells SubBoardPanel to rebuild or remove the skin.
		sbp.durability --; return true;
	}
	
	public abstract bool allowsGravity(SubBoardPanel sbp);
	public abstract bool isMatchable(SubBoardPanel sbp);
	public abstract bool isSwitchable(SubBoardPanel sbp);
	public abstract bool isSolid(SubBoardPanel sbp);
	
	public virtual void onGameStart(SubBoardPanel sbp){}
	public virtual void onPanelCreate(SubBoardPanel sbp){}
	public virtual void onPanelDestroy(SubBoardPanel sbp){}
	public virtual void onPlayerMove(SubBoardPanel sbp){}
	public virtual void onBoardStabilize(SubBoardPanel sbp){}
	
	public abstract void playAudioVisuals(SubBoardPanel sbp);
}
