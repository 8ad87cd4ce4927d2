/*
 * Plays the two-stage skill animation shared by the pet skill scripts. ProduceSkill flies a trail,
 * then ResetEffect returns it to its start, bursts particles and shows the skill picture. After
 * 1.5 seconds UnactiveSkill sends a second trail either to a target transform or to a board cell
 * picked through WinningConditions. When that flight lands, ResetEffect1 applies the reward: an
 * extra item or fewer used moves. Skill numbers other than 1, 3, 4, 5, 6 and 8 act on the board
 * instead.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkillProduceInGame : MonoBehaviour {

	public GameObject[] SkillsImg;
	public GameObject SkillEffect;
	public GameObject TuoWeiEffect;
	public GameObject TuoWeiEffect1;
	public Transform[] Skill_to_transform;
	public GameManager gm;
	public WinningConditions WC;

	private int skill_sign;
	private Vector3 trail_start_position;
	
	void Start () 
	{
		// Records the trail's starting point so every flight can be reset to the same spot.
		trail_start_position = TuoWeiEffect.gameObject.transform.position;
	}
	
	
	public void ProduceSkill(int skill_num)
	{
		// Converts the trail position to screen space with the main camera, zeroes z, and maps it
		// back through the NGUI camera so iTween moves it in UI coordinates; skill_num rides along
		// as the oncomplete parameter.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(TuoWeiEffect.transform.position);
		screenPos.z = 0;
		Vector3 nguiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
		TuoWeiEffect.SetActive(true);
		iTween.MoveTo(TuoWeiEffect.gameObject,iTween.Hash("position",nguiPos,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",skill_num));
	}
	
	private void ResetEffect(int skill_num)
	{
		TuoWeiEffect.SetActive(false);
		TuoWeiEffect.gameObject.transform.position = trail_start_position;
		// Stores the skill shown. UnactiveSkill hides the image of its own skill_num after the second
		// flight begins, since a later skill may overwrite skill_sign first.
		skill_sign = skill_num;
		SkillEffect.SetActive(true);
		SkillEffect.GetComponent<ParticleSystem>().Play();
		SkillsImg[skill_sign].SetActive(true);
		StartCoroutine(UnactiveSkill(skill_num));
	}
	
	IEnumerator UnactiveSkill(int skill_num)
	{
		yield return new WaitForSeconds(1.5f);
		TuoWeiEffect1.SetActive(true);
		// Move skills 4 and 5 fly straight to their target transform; item skills 1, 3, 6 and 8
		// first convert that position from the main camera to the UI camera.
		if(skill_num == 4 || skill_num == 5)
		{
			iTween.MoveTo(TuoWeiEffect1.gameObject,iTween.Hash("position",Skill_to_transform[skill_num].position,"speed",2f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect1"),"oncompletetarget",this.gameObject,"oncompleteparams",skill_num));
		}
		else if(skill_num == 1 || skill_num == 3 || skill_num == 6 || skill_num == 8)
		{
			Vector3 screenPos = Camera.main.WorldToScreenPoint(Skill_to_transform[skill_num].position);
			screenPos.z = 0;
			Vector3 nguiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
			iTween.MoveTo(TuoWeiEffect1.gameObject,iTween.Hash("position",nguiPos,"speed",2f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect1"),"oncompletetarget",this.gameObject,"oncompleteparams",skill_num));
		}
		else
		{
			// Board skills first let WinningConditions act (0 calls PetrandomSpecialABoard, 9 the
			// Wipe variant, anything else the Bomb variant), wait 0.3 seconds, then fly at speed 1
			// to WC.selected_temp.
			if(skill_num == 0)
			{
				WC.PetrandomSpecialABoard();
			}
			else if(skill_num == 9)
			{
				WC.PetrandomSpecialABoard_Wipe();
			}
			else
			{
				WC.PetrandomSpecialABoard_Bomb();
			}
			yield return new WaitForSeconds(0.3f);
			Vector3 screenPos = Camera.main.WorldToScreenPoint(WC.selected_temp.position);
			screenPos.z = 0;
			Vector3 nguiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
			iTween.MoveTo(TuoWeiEffect1.gameObject,iTween.Hash("position",nguiPos,"speed",1f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect1"),"oncompletetarget",this.gameObject,"oncompleteparams",skill_num));
		}
		
		// This runs right after the second flight starts, not when it lands.
		SkillsImg[skill_num].SetActive(false);
	}
	
	/// <summary>
	/// Called when the second flight lands. Skills 1, 3, 6 and 8 add one item and refresh its
	/// button; 4 and 5 take 3 or 2 off the used moves. Other numbers only hide the trail.
	/// </summary>
	private void ResetEffect1(int skill_num)
	{
		TuoWeiEffect1.SetActive(false);
		
		if(skill_num == 1)
		{
			Singleton<GameDataManager>.Instance.addPropertyNumOne(1);
			gm.gum.changePropertystatus(2);
		}
		else if(skill_num == 3)
		{
			Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
			gm.gum.changePropertystatus(3);
		}
		else if(skill_num == 4)
		{
			// Lowering gm.moves raises the remaining moves shown as allowedMoves minus moves,
			// clamped to 0 when negative. For example, allowed 20 and moves 10 become moves 7, so
			// the label shows 13.
			gm.moves -= 3;
			if(JMFUtils.wc.allowedMoves - gm.moves >= 0)
			{
				gm.gum.updateMovedLable(JMFUtils.wc.allowedMoves - gm.moves);	
			}
			else
			{
				gm.gum.updateMovedLable(0);
			}
			
		}
		else if(skill_num == 5)
		{
			gm.moves -= 2;
			if(JMFUtils.wc.allowedMoves - gm.moves >= 0)
			{
				gm.gum.updateMovedLable(JMFUtils.wc.allowedMoves - gm.moves);
			}
			else
			{
				gm.gum.updateMovedLable(0);
			}
			
		}
		else if(skill_num == 6)
		{
			Singleton<GameDataManager>.Instance.addPropertyNumH(1);
			gm.gum.changePropertystatus(5);
		}
		else if(skill_num == 8)
		{
			Singleton<GameDataManager>.Instance.addPropertyNumRef(1);
			gm.gum.changePropertystatus(1);
		}
	}
}
