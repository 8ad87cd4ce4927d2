/*
 * Loads the friend list when the panel is enabled and builds one row per friend from a template
 * object under a parent, showing a 1-based number, the name and, when present, the icon texture.
 * Friend ids come from the manager's friendsList and are resolved to player records by id; an id
 * with no record gets no row. Both the load handler and the connection handler remove themselves
 * on their first call and OnEnable subscribes them again, so each enable handles one fresh result.
 * The count label counts every id, including ones without a record.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoogleFriendsList : MonoBehaviour {
    public GameObject friendPre;
    public GameObject friendsParent;
    public UILabel friendNumber;
    public GameObject googleServicePanel;

	private List<string> FriendsList;

	void Start () {

	}
	

	void OnEnable() {
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        GooglePlayManager.ActionFriendsListLoaded += OnFriendListLoaded;
        SA_Singleton<GooglePlayManager>.Instance.LoadFriends();
	}
	
	void OnDisable() {
        if (!SA_Singleton<GooglePlayConnection>.IsDestroyed) {
			GooglePlayConnection.ActionConnectionResultReceived 	-= ActionConnectionResultReceived;
        }
        if (!SA_Singleton<GooglePlayManager>.IsDestroyed) {
            GooglePlayManager.ActionFriendsListLoaded -= OnFriendListLoaded;
        }
	}




	private void OnFriendListLoaded(GooglePlayResult result) {
        GooglePlayManager.ActionFriendsListLoaded -= OnFriendListLoaded;
		SA_StatusBar.text = "Load Friends Result:  " + result.response.ToString();
        Debug.Log(SA_StatusBar.text);
		FriendsList = SA_Singleton<GooglePlayManager>.Instance.friendsList;
		Debug.Log("FriendsList : " + FriendsList.Count);
        int count = FriendsList.Count;
		
		friendNumber.text = count.ToString()+" friends";
		
        // Rows are spaced 75 units apart by list index, so a skipped friend leaves a gap; rows
        // from an earlier load are removed first.
        foreach (Transform row in friendsParent.transform) {
            // The template is skipped so that it is not destroyed along with the old rows.
            if (row.gameObject != friendPre) Destroy(row.gameObject);
        }
        for (int i = 0; i < count; i++) { 
            GameObject aitem;
            string playerId = FriendsList[i];
			GooglePlayerTemplate player = SA_Singleton<GooglePlayManager>.Instance.GetPlayerById(playerId);
			if(player != null) {
                // The row is re-parented, then placed at local (0, i*75), so the third id sits at
                // y 150 even if an earlier id was skipped; scale is reset because reparenting
                // keeps world scale and can change localScale.
                aitem = Instantiate(friendPre, new Vector2(0,i*75), friendPre.transform.rotation) as GameObject ;
                aitem.transform.parent = friendsParent.transform;
                aitem.transform.localPosition = new Vector3(0, i*75, 0);
                aitem.transform.localScale = new Vector3(1, 1, 1);
                aitem.SetActive(true);
                // FindChild only searches direct children by name, so the template needs children
                // named Number, Icon and name, or GetComponent is called on null and throws.
                UILabel number = aitem.transform.FindChild("Number").GetComponent<UILabel>();
                UITexture ico = aitem.transform.FindChild("Icon").GetComponent<UITexture>();
                UILabel title = aitem.transform.FindChild("name").GetComponent<UILabel>();
             
				Debug.Log ("playerId: " +  player.playerId);
				Debug.Log("playerName: " + player.name);
                number.text = (i+1).ToString();
                title.text = player.name;

				// Without an icon the row keeps whatever texture the template's Icon already had.
				if(player.hasIconImage && player.icon != null) {
                    
					Debug.Log("hasIconImage: Yes");
                    ico.mainTexture = player.icon;
				} else{
					Debug.Log("hasIconImage: No");
				}
				
				// The high-resolution image is only checked for logging and is not shown in the
				// row.
				if(player.hasHiResImage && player.image != null) {
					Debug.Log("hasImage: Yes");
				} else{
					Debug.Log("hasImage: No");
				}
			}
		}
		// The parent is activated only after all rows are built.
		friendsParent.SetActive (true);
	}

    /// <summary>
    /// Only logs the outcome; the handler removes itself after the first result.
    /// </summary>
    private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
        if(result.IsSuccess) {
			Debug.Log("Connected!");
		} else {
			Debug.Log("Connection failed with code: " + result.code.ToString());
		}
		Debug.Log("GooglePlayConnectionResult.code = " + result.code);
	}


    public void closePanel()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Activating this object runs OnEnable, which starts a new friend load.
    /// </summary>
    public void showPanel()
    {
        gameObject.SetActive(true);

        if (googleServicePanel != null)
        {
            
            googleServicePanel.SetActive(false);
        }
    }
}
