/*
 * Requests the achievement list from the shared GooglePlayManager each time the component is
 * enabled, logs every loaded entry and shows the total in the status bar, or shows a popup when
 * the load fails. The load handler removes itself after its first call, so only one result per
 * enable is handled; OnEnable subscribes it again. The update handler stays subscribed while
 * enabled and only logs the id and response.
 */
using UnityEngine;


public class GoogleAchievements : MonoBehaviour {
	private void OnEnable() {
		GooglePlayManager.ActionAchievementsLoaded 	+= OnAchivmentsLoaded;
		GooglePlayManager.ActionAchievementUpdated 	+= OnAchievementUpdated;
		// Both handlers are attached before the request, so a result raised during the call still
		// reaches them.
		SA_Singleton<GooglePlayManager>.Instance.LoadAchievements();

	}
	private void OnDisable() {
		// The load handler may already have removed itself; removing a handler that is not
		// attached is a no-op in C#.
		if(!SA_Singleton<GooglePlayManager>.IsDestroyed) {
			GooglePlayManager.ActionAchievementsLoaded 	-= OnAchivmentsLoaded;
			GooglePlayManager.ActionAchievementUpdated 	-= OnAchievementUpdated;
		}


	}
	private void OnAchivmentsLoaded(GooglePlayResult result) {
		GooglePlayManager.ActionAchievementsLoaded 	-= OnAchivmentsLoaded;
		if(result.isSuccess) {
			foreach(GPAchievement a in SA_Singleton<GooglePlayManager>.Instance.Achievements) {
				Debug.Log("id: " + a.Id);
				Debug.Log("name: " + a.Name);
				Debug.Log("Description: " + a.Description);
				Debug.Log("type: " + a.Type);
				Debug.Log("state: " + a.State);
				Debug.Log("curSteps: " + a.CurrentSteps);
				Debug.Log("TotalSteps: " + a.TotalSteps);

			}
            SA_StatusBar.text = "Total Achievement: " + SA_Singleton<GooglePlayManager>.Instance.Achievements.Count.ToString();
            Debug.Log("Total Achievements:" + SA_Singleton<GooglePlayManager>.Instance.Achievements.Count.ToString());

		} else {
			AN_PoupsProxy.showMessage("Achievments Loaded error: ", result.message);
			Debug.Log("Achievements Loaded error: " + result.message);
		}
	}
	
	private void OnAchievementUpdated(GP_AchievementResult result) {
		string res = result.response.ToString();
		string id = result.achievementId;
		Debug.Log ("-------------------Achievement Updated : Id: " + id + "\n status: " + res);

	}
	
	/// <summary>
	/// This does not wait for the load above to finish.
	/// </summary>
	public void ShowGoogleAchievements() {
        SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		SA_StatusBar.text = "Showing Achievements UI";
	}
}
