/*
 * Share button handler: logs in to Facebook when not logged in, otherwise posts the current
 * level's score and level name as a status feed.
 */
using UnityEngine;

public class ShareByFaceBook : MonoBehaviour {
	public GameUIManager gm;

	public void ShareButton(){
		// When not logged in, a press only initialises and logs in; the user must press again to
		// post.
		if(FB.IsLoggedIn == false){
			FacebookMainWrapper.instance.initFacebook();
			FacebookMainWrapper.instance.CallFBLogin();
		}
		else{
			int score = gm.current_lv_score;
			FacebookMainWrapper.instance.statusFeed(string.Empty,"http://www.game.example/portal.php?mod=view&aid=95","http://www.game.example/data/attachment/portal/201508/15/114546q3zqlj46a9q9ul6t.png","Miro Adventure",string.Empty,"I got "+score.ToString()+" points in level "+Application.loadedLevelName+",can you beat it.",string.Empty,string.Empty,string.Empty,string.Empty);
		}
	}
}
