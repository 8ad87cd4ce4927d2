/*
 * Builds one row for each GameData.friends_id entry other than MyFbId, filling in the name and
 * picture from parallel arrays.
 */
using UnityEngine;

public class GetFbFriends : MonoBehaviour
{
	public GameObject FriendPerfab;
	// Use this for initialization
	void Start ()
	{
		InitFriendsPanel ();
	}

	public void InitFriendsPanel ()
	{
		for (int i = 0; i < GameData.friends_id.Length; i++) {
			if (GameData.friends_id [i] != GameData.MyFbId) {
				// Rows are placed by array index, 100 units apart from y=250 downward (index 3
				// sits at -50), and the skipped own entry keeps its slot. friends_name and
				// friends_img must follow the same order as friends_id.
				GameObject Friends = Instantiate (FriendPerfab, new Vector2 (0, 250 - i * 100), FriendPerfab.transform.rotation) as GameObject;
				Friends.transform.parent = gameObject.transform;
				Friends.transform.localPosition = new Vector3 (0, 250 - i * 100, 0);
				Friends.transform.localScale = new Vector3 (1, 1, 1);
				Friends.transform.FindChild ("FriendName").GetComponent<UILabel> ().text = GameData.friends_name [i];
				Friends.transform.FindChild ("TouXiang").GetComponent<UITexture> ().mainTexture = WRPSampleListener.instance.friends_img [i];
			}
		}


	}

}
