/*
 * Loads the leaderboard list each time the component is enabled, then logs the current player's
 * all-time global score on the level board and on the stars board, both identified by fixed
 * constants. If either board is missing from the loaded list, the handler logs which one and stops
 * before reading any score; a failed load shows a native message instead. The handler removes
 * itself after one call, and OnDestroy rather than OnDisable detaches it when no result ever
 * arrived.
 */
using UnityEngine;


public class GoogleLeaderBoards : MonoBehaviour {
	private const string LEVELLEADERBOARD_ID = "CgkIscbf-LoFEAIQGg";
	private const string LEVELLEADERBOARD_NAME = "leaderboard_game_levels";
	
	private const string STARSLEADERBOARD_ID = "CgkIscbf-LoFEAIQGw";
	private const string STARSLEADERBOARD_NAME = "leaderboard_game_stars";

	

	void OnEnable() {
		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
        SA_Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();



	}
	void OnDestroy() {
		if(!SA_Singleton<GooglePlayManager>.IsDestroyed) {
			GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		}
	}




	private void OnLeaderBoardsLoaded(GooglePlayResult result) {
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		if(result.isSuccess) {
			string content = "";

            // The level board is checked first, so when both boards are missing only its id is
            // reported.
            if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEVELLEADERBOARD_ID) == null)
            {
                content += "Leader boards loaded: " + LEVELLEADERBOARD_ID + " not found in leader boards list";

                Debug.Log(content);
                return;
            }

            if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(STARSLEADERBOARD_ID) == null)
            {
                content += "Leader boards loaded: " + STARSLEADERBOARD_ID + " not found in leader boards list";
                Debug.Log(content);
                return;
            }

			
			GPLeaderBoard levelBoard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEVELLEADERBOARD_ID);
			long cLevelscore = levelBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
            Debug.Log(LEVELLEADERBOARD_NAME + "  score" + cLevelscore);


            GPLeaderBoard starsBoard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(STARSLEADERBOARD_ID);
            long cStarScore = starsBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
            Debug.Log(STARSLEADERBOARD_NAME + "  score" + cStarScore);

		}  else {
			AndroidMessage.Create("Leader-Boards Loaded error: ", result.message);
		}
	}


    /// <summary>
    /// Opens the native leaderboards screen and does not wait for the load above.
    /// </summary>
    public void ShowGoogleLoaderBoards()
    {
            SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
            SA_StatusBar.text = "Showing Leader Boards UI";
        



    }




   

}
