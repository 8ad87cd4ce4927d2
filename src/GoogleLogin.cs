/*
 * Drives a sign-in button. When the shared connection already reports connected, it opens the
 * game-services panel; otherwise it starts a connection, and the result is only logged, so the
 * panel does not open on its own after a successful connect. The result handler is attached in
 * Start and removed in OnDestroy, so it stays attached for the object's whole life.
 */
using UnityEngine;

public class GoogleLogin : MonoBehaviour {

    public GameObject GameCenterPanel;
    public GameObject AchievementPanel;
   // Use this for initialization
	void Start () {
	    gameObject.SetActive(true);
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
	}

    void OnDestroy() {
        if (!SA_Singleton<GooglePlayConnection>.IsDestroyed) {
            GooglePlayConnection.ActionConnectionResultReceived 	-= ActionConnectionResultReceived;
        }

    }



    /// <summary>
    /// The achievement panel, if assigned, is hidden in both branches before connecting or opening
    /// the panel.
    /// </summary>
    public void buttonClicked() {
        if (AchievementPanel != null) {
            AchievementPanel.SetActive(false);
        }

        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
            GameCenterPanel.SetActive(true);
	        return;
	    }

 
	        SA_Singleton<GooglePlayConnection>.Instance.Connect();

        

    }




	private void OnPlayerConnected() {
        GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;

	}




    private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
       
        if(result.IsSuccess) {
            Debug.Log("Connected!");
        } else {
            Debug.Log("Connection failed with code: " + result.code.ToString());
        }
        Debug.Log("GooglePlayConnectionResult.code = " + result.code.ToString());
    }
    
 
    public void closeGooglePanel()
    {
        GameCenterPanel.SetActive(false);
    }
}
