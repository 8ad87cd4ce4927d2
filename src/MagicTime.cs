/*
 * Starts the pet magic sound and the MAGICTIME animation on the assigned CustomAnimations when
 * doMagicTime is called.
 */
using UnityEngine;

public class MagicTime : MonoBehaviour
{
	//=====FIELDS=========================================
	public CustomAnimations animationScripte;

	//=====PROPERTIES=====================================
	private GameManager gm
	{
		get { return JMFUtils.gm; }
	}

	//=====UNITY EVENTS===================================
	void Start ()
	{

	}

	//=====METHODS========================================
	public void doMagicTime ()
	{
		gm.audioScript.game_petmagic.play_withoutGM (gm.audioScript);//播放魔法时间音效
		// Both numeric arguments are passed as zero.
		animationScripte.doAnim(animType.MAGICTIME,0,0);
	}
}
