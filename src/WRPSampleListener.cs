/*
 * Keeps one persistent listener that subscribes to the static FacebookMainCallback events while
 * enabled and copies some results into GameData and its own texture fields. Profile-picture
 * results feed back into the wrapper: the URLs received are passed to convertUrlToTexture2d, and
 * the texture handlers fill friends_img or MyProfilePic. Most handlers are empty, so those events
 * are received and ignored. Other scripts can reach the stored textures through the static
 * instance.
 */
using UnityEngine;

public class WRPSampleListener : MonoBehaviour 
{
	/// <summary>
	/// Set only in Start when the check there passes, so it stays null until then, including during
	/// other objects' Awake.
	/// </summary>
	public static WRPSampleListener instance = null;
	/// <summary>
	/// Written by convertUrlToTexture2dSuccessSampleMy, which is the single-texture handler paired
	/// with the conversion requested in getMyProfilePictureSuccessSample.
	/// </summary>
	public Texture2D MyProfilePic;
	/// <summary>
	/// Replaced as a whole by convertUrlToTexture2dSuccessSample each time an array of textures
	/// arrives.
	/// </summary>
	public Texture2D[] friends_img;
	public Texture2D[] friends_img_score_rank;
	
	void Start () 
	{
		// The objects counted are FacebookMainWrapper objects, not listeners. When more than one
		// wrapper exists, this listener's GameObject is destroyed; otherwise this listener becomes
		// instance and survives scene loads.
		Object[] objects = GameObject.FindObjectsOfType(typeof(FacebookMainWrapper));
		if(objects.Length>1)
		{
			// Destroy takes effect at the end of the frame, and the object's OnDisable then
			// removes the subscriptions this copy made.
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			// DontDestroyOnLoad keeps the object, and with it every event subscription, across
			// scene changes such as the one the test panel loads.
			DontDestroyOnLoad(transform.gameObject);
		}
	}

	/// <summary>
	/// OnEnable runs before Start, so even a copy that Start later destroys subscribes briefly. A
	/// disable followed by an enable subscribes once, not twice, because OnDisable has already
	/// removed the handlers.
	/// </summary>
	void OnEnable () 
	{
		print("OnEnable");
		FacebookMainCallback.loginFailedEvent += loginFailedSample ;
		FacebookMainCallback.loginSuccessEvent += loginSuccessSample ;
		FacebookMainCallback.postScreenshotFailedEvent += postScreenshotFailedSample ;
		FacebookMainCallback.postScreenshotSuccessEvent += postScreenshotSuccessSample;
		FacebookMainCallback.openGraphGetQuerySuccessEvent += openGraphGetQuerySuccessSample;
		FacebookMainCallback.openGraphGetQueryFailedEvent += openGraphGetQueryFailedSample;
		FacebookMainCallback.getFriendsSuccessEvent += getFriendsSuccessSample;
		FacebookMainCallback.getFriendsFailedEvent += getFriendsFailedSample;
		FacebookMainCallback.getFriendsLikesSuccessEvent += getFriendsLikesSuccessSample;
		FacebookMainCallback.getFriendsLikesFailedEvent += getFriendsLikesFailedSample;
		FacebookMainCallback.getFriendsProfilePicsSuccessEvent += getFriendsProfilePicsSuccessSample;
		FacebookMainCallback.getFriendsProfilePicsFailedEvent += getFriendsProfilePicsFailedSample;
		FacebookMainCallback.getMyProfilePictureSuccessEvent += getMyProfilePictureSuccessSample;
		FacebookMainCallback.getMyProfilePictureFailedEvent += getMyProfilePictureFailedSample;
		FacebookMainCallback.getFriendsLocationSuccessEvent += getFriendsLocationSuccessSample;
		FacebookMainCallback.getFriendsLocationFailedEvent += getFriendsLocationFailedSample;
		FacebookMainCallback.getMyDetailsSuccessEvent += getMyDetailsSuccessSample;
		FacebookMainCallback.getMyDetailsFailedEvent += getMyDetailsFailedSample;

		FacebookMainCallback.submitScoreFailedEvent += submitScoreFailedSample;
		FacebookMainCallback.submitScoreSuccessEvent += submitScoreSuccessSample;
		FacebookMainCallback.wallPostFailedEvent += wallPostFailedSample ;
		FacebookMainCallback.wallPostSuccessEvent += wallPostSuccessSample;
		FacebookMainCallback.allAppRequestsReceiverFailedEvent += allAppRequestsReceiverFailedSample ;
		FacebookMainCallback.allAppRequestsReceiverSuccessEvent += allAppRequestsReceiverSuccessSample ;
		FacebookMainCallback.deleteAppRequestsReceiverFailedEvent += deleteAppRequestsReceiverFailedSample ;
		FacebookMainCallback.deleteAppRequestsReceiverSuccessEvent += deleteAppRequestsReceiverSuccessSample;
		FacebookMainCallback.unlockAchievementFailedEvent += unlockAchievementFailedSample ;
		FacebookMainCallback.unlockAchievementSuccessEvent += unlockAchievementSuccessSample;

		FacebookMainCallback.getAllAppScoreSuccessEvent += getAllAppScoreSuccessSample;
		FacebookMainCallback.getAllAppScoreFailedEvent += getAllAppScoreFailedSample;
		FacebookMainCallback.getAllAppAchievementsFailedEvent += getAllAppAchievementsFailedSample;
		FacebookMainCallback.getAllAppAchievementsSuccessEvent += getAllAppAchievementsSuccessSample;
		FacebookMainCallback.updateActionPropertyFailedEvent += updateActionPropertyFailedSample;
		FacebookMainCallback.updateActionPropertySuccessEvent += updateActionPropertySuccessSample;
		FacebookMainCallback.getDeepLinkFailedEvent += getDeepLinkFailedSample;
		FacebookMainCallback.getDeepLinkSuccessEvent += getDeepLinkSuccessSample;
		FacebookMainCallback.AppRequestFailedEvent += AppRequestFailedSample;
		FacebookMainCallback.AppRequestSuccessEvent += AppRequestSuccessSample;
		FacebookMainCallback.statusFeedFailedEvent += statusFeedFailedSample;
		FacebookMainCallback.statusFeedSuccessEvent += statusFeedSuccessSample;
		FacebookMainCallback.postQuerySuccessEvent += postQuerySuccessSample;
		FacebookMainCallback.postQueryFailedEvent += postQueryFailedSample;
		FacebookMainCallback.CallAppRequestAsDirectRequestFailedEvent += CallAppRequestAsDirectRequestFailedSample;
		FacebookMainCallback.CallAppRequestAsDirectRequestSuccessEvent += CallAppRequestAsDirectRequestSuccessSample;
		FacebookMainCallback.convertUrlToTexture2dSuccessEvent += convertUrlToTexture2dSuccessSample;
		FacebookMainCallback.convertUrlToTexture2dSuccessEventMy += convertUrlToTexture2dSuccessSampleMy;
		FacebookMainCallback.convertUrlToTexture2dFailedEvent += convertUrlToTexture2dFailedSample;
	}
	
	void OnDisable () 
	{
		print("OnDisable");
		// The events are static, so without these removals they would keep delegates to this
		// instance after it is disabled or destroyed, and the handlers would still run and write
		// GameData. Any event added to OnEnable needs a matching removal here.
		FacebookMainCallback.loginFailedEvent -= loginFailedSample ;
		FacebookMainCallback.loginSuccessEvent -= loginSuccessSample ;
		FacebookMainCallback.postScreenshotFailedEvent -= postScreenshotFailedSample ;
		FacebookMainCallback.postScreenshotSuccessEvent -= postScreenshotSuccessSample;
		FacebookMainCallback.openGraphGetQuerySuccessEvent -= openGraphGetQuerySuccessSample;
		FacebookMainCallback.openGraphGetQueryFailedEvent -= openGraphGetQueryFailedSample;
		FacebookMainCallback.getFriendsSuccessEvent -= getFriendsSuccessSample;
		FacebookMainCallback.getFriendsFailedEvent -= getFriendsFailedSample;
		FacebookMainCallback.getFriendsLikesSuccessEvent -= getFriendsLikesSuccessSample;
		FacebookMainCallback.getFriendsLikesFailedEvent -= getFriendsLikesFailedSample;
		FacebookMainCallback.getFriendsProfilePicsSuccessEvent -= getFriendsProfilePicsSuccessSample;
		FacebookMainCallback.getFriendsProfilePicsFailedEvent -= getFriendsProfilePicsFailedSample;
		FacebookMainCallback.getMyProfilePictureSuccessEvent -= getMyProfilePictureSuccessSample;
		FacebookMainCallback.getMyProfilePictureFailedEvent -= getMyProfilePictureFailedSample;
		FacebookMainCallback.getFriendsLocationSuccessEvent -= getFriendsLocationSuccessSample;
		FacebookMainCallback.getFriendsLocationFailedEvent -= getFriendsLocationFailedSample;
		FacebookMainCallback.getMyDetailsSuccessEvent -= getMyDetailsSuccessSample;
		FacebookMainCallback.getMyDetailsFailedEvent -= getMyDetailsFailedSample;

		FacebookMainCallback.submitScoreFailedEvent -= submitScoreFailedSample;
		FacebookMainCallback.submitScoreSuccessEvent -= submitScoreSuccessSample;
		FacebookMainCallback.wallPostFailedEvent -= wallPostFailedSample ;
		FacebookMainCallback.wallPostSuccessEvent -= wallPostSuccessSample;
		FacebookMainCallback.allAppRequestsReceiverFailedEvent -= allAppRequestsReceiverFailedSample ;
		FacebookMainCallback.allAppRequestsReceiverSuccessEvent -= allAppRequestsReceiverSuccessSample ;
		FacebookMainCallback.deleteAppRequestsReceiverFailedEvent -= deleteAppRequestsReceiverFailedSample ;
		FacebookMainCallback.deleteAppRequestsReceiverSuccessEvent -= deleteAppRequestsReceiverSuccessSample;
		FacebookMainCallback.unlockAchievementFailedEvent -= unlockAchievementFailedSample ;
		FacebookMainCallback.unlockAchievementSuccessEvent -= unlockAchievementSuccessSample;

		FacebookMainCallback.getAllAppScoreSuccessEvent -= getAllAppScoreSuccessSample;
		FacebookMainCallback.getAllAppScoreFailedEvent -= getAllAppScoreFailedSample;
		FacebookMainCallback.getAllAppAchievementsFailedEvent -= getAllAppAchievementsFailedSample;
		FacebookMainCallback.getAllAppAchievementsSuccessEvent -= getAllAppAchievementsSuccessSample;
		FacebookMainCallback.updateActionPropertyFailedEvent -= updateActionPropertyFailedSample;
		FacebookMainCallback.updateActionPropertySuccessEvent -= updateActionPropertySuccessSample;
		FacebookMainCallback.getDeepLinkFailedEvent -= getDeepLinkFailedSample;
		FacebookMainCallback.getDeepLinkSuccessEvent -= getDeepLinkSuccessSample;
		FacebookMainCallback.AppRequestFailedEvent -= AppRequestFailedSample;
		FacebookMainCallback.AppRequestSuccessEvent -= AppRequestSuccessSample;
		FacebookMainCallback.statusFeedFailedEvent -= statusFeedFailedSample;
		FacebookMainCallback.statusFeedSuccessEvent -= statusFeedSuccessSample;
		FacebookMainCallback.postQuerySuccessEvent -= postQuerySuccessSample;
		FacebookMainCallback.postQueryFailedEvent -= postQueryFailedSample;
		FacebookMainCallback.CallAppRequestAsDirectRequestFailedEvent -= CallAppRequestAsDirectRequestFailedSample;
		FacebookMainCallback.CallAppRequestAsDirectRequestSuccessEvent -= CallAppRequestAsDirectRequestSuccessSample;
		FacebookMainCallback.convertUrlToTexture2dSuccessEvent -= convertUrlToTexture2dSuccessSample;
		FacebookMainCallback.convertUrlToTexture2dSuccessEventMy -= convertUrlToTexture2dSuccessSampleMy;
		FacebookMainCallback.convertUrlToTexture2dFailedEvent -= convertUrlToTexture2dFailedSample;
	}

	/// <summary>
	/// The empty handlers still have to exist because OnEnable and OnDisable name them, so removing
	/// one means removing both of its subscription lines.
	/// </summary>
	void loginFailedSample(string error)
	{	
	}

	void loginSuccessSample(string response)
	{	
	}

	void postScreenshotFailedSample(string error)
	{	
	}

	void postScreenshotSuccessSample(string response)
	{
	}

	void openGraphGetQuerySuccessSample(string data)
	{
	}

	void openGraphGetQueryFailedSample(string error)
	{
	}
	
	void getFriendsSuccessSample(string[] ids, string[] names)
	{
	}

	void getFriendsFailedSample(string error)
	{
	}

	void getFriendsLikesSuccessSample(string[] pageCategories,  string[] pageNames, string[] pagesCreated_time, string[] PageIds)
	{
	}

	void getFriendsLikesFailedSample(string error)
	{
	}

	/// <summary>
	/// The texture conversion is requested before the ids and names are copied; the converted
	/// textures are handled by convertUrlToTexture2dSuccessSample, which fills friends_img.
	/// </summary>
	void getFriendsProfilePicsSuccessSample( string [] ids, string [] urls,string [] names )
	{
		FacebookMainWrapper.instance.convertUrlToTexture2d(urls);
		
		// Both GameData arrays are replaced, not merged, so a later result drops the earlier one.
		// The loop reads names[i] for every id, so names needs at least as many entries as ids;
		// with 3 ids, friends_id[2] takes ids[2] and friends_name[2] takes names[2].
		GameData.friends_id = new string[ids.Length];
		GameData.friends_name = new string[names.Length];
		
		for(int i = 0 ;i<ids.Length;i++)
		{
			GameData.friends_id[i] = ids[i];
			GameData.friends_name[i] = names[i];
		}
	}
	
	void getFriendsProfilePicsFailedSample(string error)
	{
	}

	void getMyProfilePictureSuccessSample(string id, string url, string name)
	{
		// The single-string form is used here, and the handler that stores a single texture is
		// convertUrlToTexture2dSuccessSampleMy.
		FacebookMainWrapper.instance.convertUrlToTexture2d(url);
	}

	void getMyProfilePictureFailedSample(string error)
	{
	}
	
	void getFriendsLocationSuccessSample(string [] profileIds, string [] profileLocationName)
	{
		
	}
	
	void getFriendsLocationFailedSample(string error)
	{
	}
	
	void getMyDetailsSuccessSample(string [] myDetails)
	{
	}

	void getMyDetailsFailedSample(string error)
	{
	}

	void submitScoreFailedSample(string error)
	{
	}

	void submitScoreSuccessSample(string response)
	{
	}

	void wallPostFailedSample(string error)
	{
	}

	void wallPostSuccessSample(string response)
	{
	}

	void allAppRequestsReceiverFailedSample(string error)
	{
	}

	// for parameters refer http://developers.facebook.com/docs/requests/#fetchingrequests
	void allAppRequestsReceiverSuccessSample(string [] objectIdOfAppReq, string [] from_id, string [] from_name, string [] receivedData, string [] receivedMessage)
	{
	}

	void deleteAppRequestsReceiverFailedSample(string error)
	{
	}

	void deleteAppRequestsReceiverSuccessSample(string response)
	{
	}
	
	void unlockAchievementFailedSample(string error)
	{
	}

	void unlockAchievementSuccessSample(string response)
	{
	}

	void getAllAppScoreSuccessSample(string[] ids, string[] names, int[] scores)
	{
		// The three arrays are sized from scores while the loop runs over ids, so ids, names and
		// scores need equal lengths. With 4 entries, index i in each array describes the same row,
		// which keeps the score, name and id aligned for ranking.
		GameData.friends_score = new int[scores.Length];
		GameData.friends_name_score_rank = new string[scores.Length];
		GameData.friends_id_score_rank = new string[scores.Length];
		
		for(int i= 0 ;i<ids.Length ; i++)
		{
			GameData.friends_score[i] = scores[i];
			GameData.friends_name_score_rank[i] = names[i];
			GameData.friends_id_score_rank[i] = ids[i];
		}
	}

	void getAllAppScoreFailedSample(string error)
	{
	}
	
	void getAllAppAchievementsFailedSample(string error)
	{
	}

	void getAllAppAchievementsSuccessSample(string [] url, string [] type, string [] title, string [] image_url, string [] description, string [] updated_time, string [] points, string [] achievement_id)
	{
		// Reads url[0], so an empty url array throws IndexOutOfRangeException; only the first
		// achievement URL is logged.
		print("SampleListener "+url[0]);
	}

	void updateActionPropertyFailedSample(string error)
	{
	}

	void updateActionPropertySuccessSample(string response)
	{
	}

	void getDeepLinkFailedSample(string error)
	{
	}

	void getDeepLinkSuccessSample(string deepLink)
	{
	}

	void AppRequestFailedSample(string error)
	{
	}

	void AppRequestSuccessSample(string response)
	{
	}

	void statusFeedFailedSample(string error)
	{
	}

	void statusFeedSuccessSample(string response)
	{
	}

	void postQuerySuccessSample(string response)
	{
	}

	void postQueryFailedSample(string error)
	{
	}

	void CallAppRequestAsDirectRequestFailedSample(string error)
	{
	}

	void CallAppRequestAsDirectRequestSuccessSample(string response)
	{
	}

	void convertUrlToTexture2dSuccessSample(Texture2D[] textures)
	{
		// A new array replaces friends_img on every result, so a shorter result leaves no entries
		// from the previous one; element i is copied from textures[i].
		friends_img = new Texture2D[textures.Length];
		for(int i = 0 ;i<textures.Length;i++)
		{
			friends_img[i] = textures[i];
		}
	}
	
	void convertUrlToTexture2dSuccessSampleMy(Texture2D texture)
	{
		// Overwrites the previous picture each time this event fires.
		MyProfilePic = texture;
	}

	void convertUrlToTexture2dFailedSample(string error)
	{
	}
}
