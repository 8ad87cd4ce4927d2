/*
 * On start, fills a target panel with one entry per active win goal: picks the child group
 * matching the number of goal types, sets each entry's icon from the goal's skin, computes how
 * much has been collected, toggles the enough/noenough markers and writes the count label. Goals
 * come from gm.gum.typeList, where each row holds object type, color and required amount; progress
 * is read from GameManager and WinningConditions.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetGetFromGame : MonoBehaviour {

	//Win condition
	public WinningConditions wc;
	public GameManager gm;
	
	//Target group
	public GameObject[] TargetGroup;
	public List<GameObject> grouplist = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		int TargetCount = 0;
		int TargetTypeCount = gm.gum.typeList.Count;//declare way of win goal type
		// The group is chosen by the number of goal types, so TargetGroup needs at least that many
		// entries and typeList must not be empty; two goal types activate TargetGroup[1].
		GameObject tgroup = TargetGroup[TargetTypeCount-1];
		tgroup.SetActive(true);
		foreach(Transform c in tgroup.transform){
			grouplist.Add(c.gameObject);
		}
		
		for(int i=0;i<TargetTypeCount;i++){
			int collectedCount = 0;
			// Goals requiring 0, or at or beyond NumOfActiveType, are skipped and take no slot;
			// TargetCount advances only for shown goals, so entries stay packed in order.
			if(gm.gum.typeList[i][2] > 0 && i < gm.NumOfActiveType){
				GameObject tgs =grouplist[TargetCount];
				
				UISprite targetsprite = tgs.transform.FindChild("bg").GetComponent<UISprite>();
				
				int objecttype = gm.gum.typeList[i][0];
				int color = gm.gum.typeList[i][1];
				
				// For most types the WinningConditions field holds what is still needed, so
				// collected = required − remaining, e.g. 20 required with 5 remaining gives 15.
				// Colour matches come straight from matchCount, and the boss counts as 0 or 1.
				if(objecttype == 1){
					targetsprite.spriteName = gm.gum.normalpiece_skin[color].spriteName;
					collectedCount = gm.matchCount[color];
				}else if(objecttype == 2){
					targetsprite.spriteName = gm.gum.randomMonster_skin.spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.randomMonsterNeed; 
				}else if(objecttype == 3){
					targetsprite.spriteName = gm.gum.Treasure_skin[color].spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.spawnTreasuerType[color];
				}else if(objecttype == 4){
					targetsprite.spriteName = gm.gum.shade_skin.spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.shadesRequiredNeed;
				}else if(objecttype == 5){
					targetsprite.spriteName = gm.gum.boss_skin.spriteName;
					if(wc.isBossDead == true){
						collectedCount = 1;
					}else{
						collectedCount = 0;
					}
				}else if(objecttype == 6){
					targetsprite.spriteName = gm.gum.upMonster_skin[color].spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.upMonsterCollected[color];
				}else if(objecttype == 7){
					targetsprite.spriteName = gm.gum.lollipop_skin.spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.lollipopNeed;
				}else if(objecttype == 8){
					targetsprite.spriteName = gm.gum.Christmastree_skin.spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.christmasTreeRequiredNeed;
				}else if(objecttype == 9){
					targetsprite.spriteName = gm.gum.colorJelly_skin.spriteName;
					collectedCount =gm.gum.typeList[i][2] - wc.needColorJelly;
				}else if(objecttype == 10){
					targetsprite.spriteName = gm.gum.specialHV_skin.spriteName;
					collectedCount = gm.gum.typeList[i][2] - wc.SpecialHVNeed;
				}else if(objecttype == 11){
					targetsprite.spriteName = gm.gum.specialBoom_skin.spriteName;
					collectedCount = gm.gum.typeList[i][2] - wc.SpecialBoomNeed;
				}else if(objecttype == 12){
					targetsprite.spriteName = gm.gum.specialRainbow_skin.spriteName;
					collectedCount = gm.gum.typeList[i][2] - wc.SpecialRainbowNeed;
				}
				
				GameObject enough = null;
				GameObject noenough = null;
				
				// The first entry's markers are named "enough" and "noenough"; later ones add a
				// space and the slot number, e.g. "enough 2".
				if(TargetCount == 0){
					try{
						enough = tgs.transform.FindChild("enough").gameObject;
						noenough = tgs.transform.FindChild("noenough").gameObject;
					}catch(System.Exception){
						Debug.Log("winpanel");
					}
				}else{
					try{
						enough = tgs.transform.FindChild("enough "+TargetCount).gameObject;
						noenough = tgs.transform.FindChild("noenough "+TargetCount).gameObject;
					}catch(System.Exception){
						Debug.Log("winpanel");
					}
				}
				
				if(enough != null && noenough != null){
					// Shows noenough while collected is below required, otherwise enough.
					if(collectedCount < gm.gum.typeList[i][2]){		
						enough.SetActive(false);
						noenough.SetActive(true);
					}else{
						enough.SetActive(true);
						noenough.SetActive(false);
					}
				}
				
				// After a won bear-attack game the label shows only the collected number;
				// otherwise it reads "collected / required", e.g. "15 / 20".
				if(wc.isAttackBearGame == true && wc.isPlayerWon() == true){
					string GetCount = collectedCount.ToString();
					tgs.transform.FindChild("count").GetComponent<UILabel>().text = GetCount;
					TargetCount++;
				}else{
					string GetCount = collectedCount.ToString()+" / "+ gm.gum.typeList[i][2].ToString();
					tgs.transform.FindChild("count").GetComponent<UILabel>().text = GetCount;
					TargetCount++;
				}
			}
		}
	}
	
}
