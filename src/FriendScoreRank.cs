/*
 * Builds the Facebook friends leaderboard whenever the object is enabled. A coroutine retries
 * every two seconds until the shared friend arrays and profile images exist, then creates one
 * prefab per score, 180 units apart along x. Each entry gets a name, avatar, level, star count and
 * rank number, and the top two ranks are styled differently. Creating the first entry sets
 * initFriendok, which ends the retry loop, so with an empty score array the coroutine keeps
 * polling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendScoreRank : MonoBehaviour {
	public GameObject FriendScoreRankPrb;
	public bool initFriendok;
	private GameObject friendParent;
    
    void OnEnable()
    {
        // Entries are parented under the child named Grid, which is shown once the loop ends.
        friendParent = this.gameObject.transform.FindChild("Grid").gameObject;
		StartCoroutine ("InitFriendsRankPanel_1");
    }
	
	IEnumerator InitFriendsRankPanel_1()
	{
		// The coroutine waits before each attempt, so even data that is already ready appears two
		// seconds after enabling.
		while (!initFriendok) {
			yield return new WaitForSeconds(2);
			InitFriendsRankPanel ();
		}
	}

	public void InitFriendsRankPanel()
	{
        if (GameData.friends_id_score_rank!=null &&
            GameData.friends_name!=null &&
            GameData.friends_name_score_rank!=null &&
            GameData.friends_score!=null && WRPSampleListener.instance.MyProfilePic != null && WRPSampleListener.instance.friends_img != null) 
        
        {
			Debug.Log("--------GameData.friends_score.Length = "+GameData.friends_score.Length);
            for (int i = 0; i < GameData.friends_score.Length; i++)
            {
                GameObject friendPanel = Instantiate(FriendScoreRankPrb, new Vector2(-180 +i*180,0), FriendScoreRankPrb.transform.rotation) as GameObject;
				initFriendok = true;
                friendPanel.transform.parent = friendParent.gameObject.transform;
                // Entry i sits at local x = -180 + 180·i, so the first three are at -180, 0 and
                // 180.
                friendPanel.transform.localPosition = new Vector3(-180 +i*180, 0, 0);
                friendPanel.transform.localScale = new Vector3(1, 1, 1);
                friendPanel.transform.FindChild("FriendName").GetComponent<UILabel>().text = GameData.friends_name_score_rank[i];
                string friend_id = GameData.friends_id_score_rank[i];
                // The player's own entry uses their profile picture. Other entries are matched by
                // id against friends_id, and the matching index also picks the image from
                // friends_img.
                if (friend_id == GameData.MyFbId)
                {
                    friendPanel.transform.FindChild("TouXiang").GetComponent<UITexture>().mainTexture = WRPSampleListener.instance.MyProfilePic;
                }else//正常情况下这个for循环不会出现
                {
					for (int j = 0; j < GameData.friends_id.Length; j++)
					{
						string id = GameData.friends_id[j];
						if(friend_id == id)
							friendPanel.transform.FindChild("TouXiang").GetComponent<UITexture>().mainTexture = WRPSampleListener.instance.friends_img[j];
					 }
                }
                // The last digit of a score is the star count and the digits before it are the
                // level: 153 reads Level 15, Star 3, and a one-digit score gives an empty level.
                friendPanel.transform.FindChild("Score_lv").GetComponent<UILabel>().text = "Level " + GameData.friends_score[i].ToString().Substring(0, GameData.friends_score[i].ToString().Length - 1);
                friendPanel.transform.FindChild("Score_star").GetComponent<UILabel>().text = "Star " + GameData.friends_score[i].ToString().Substring(GameData.friends_score[i].ToString().Length - 1);
                friendPanel.transform.FindChild("RankNum").FindChild("Num").GetComponent<UILabel>().text = (i + 1).ToString();
                // Rank 1 gets the crown and dian1, rank 2 gets dian2, and every lower rank gets
                // dian3.
                if (i == 0)
                {
                    friendPanel.transform.FindChild("HuangGuan").gameObject.SetActive(true);
                    friendPanel.transform.FindChild("RankNum").GetComponent<UISprite>().spriteName = "dian1";
                }
                else if (i == 1)
                {
                    friendPanel.transform.FindChild("RankNum").GetComponent<UISprite>().spriteName = "dian2";
                }
                else
                {
                    friendPanel.transform.FindChild("RankNum").GetComponent<UISprite>().spriteName = "dian3";
                }
            }
            friendParent.SetActive(true);
        }  
	}    
}
