/*
 * Draws an immediate-mode test panel of buttons, two per row, most of which call one
 * FacebookMainWrapper.instance method with fixed sample arguments. Update recomputes the button
 * size from the screen each frame. OnGUI then lays the buttons out by moving a shared cursor down
 * the screen. One button loads another scene by name instead of calling the wrapper.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour 
{
	/// <summary>
	/// Update below recomputes both sizes every frame, so values taken here are replaced once
	/// frames start running.
	/// </summary>
	private float ButtonHeight = Screen.height/15;
	private float ButtonWidth = Screen.width/2 - 20;
	
	
	void Update () 
	{
		// Screen.height and Screen.width are ints, so this is integer division: a height of 800
		// gives rows 53 high rather than 53.33, and a width of 1080 gives buttons 520 wide.
		ButtonHeight = Screen.height/15;
		ButtonWidth  = Screen.width/2 - 20;
	}
	
	void OnGUI () 
	{
		
		// linePosX and linePosY act as a cursor. X steps by the width plus 10 for the second
		// column and goes back to 10 on each new row, while Y steps by the height plus 5. With a
		// height of 53, the third row starts at y = 10 + 2 * 58 = 126.
		float linePosX = 10;
		float linePosY = 10;
		// GUI.Button returns true only in the OnGUI pass where the click completes, so each
		// wrapper call runs once per click even though OnGUI runs many times per frame.
		if (GUI.Button(new Rect (linePosX,linePosY,ButtonWidth,ButtonHeight), "init"))
		{
			FacebookMainWrapper.instance.initFacebook();
		}

		linePosX += ButtonWidth + 10;
		if (GUI.Button(new Rect (linePosX,linePosY,ButtonWidth,ButtonHeight), "login"))
		{
			FacebookMainWrapper.instance.CallFBLogin();
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if (GUI.Button(new Rect (linePosX,linePosY,ButtonWidth,ButtonHeight), "TakeScreenshotWithMessage"))
		{
			FacebookMainWrapper.instance.TakeScreenshotWithMessage("Test Plugin");
		}

		linePosX += ButtonWidth + 10;
		if (GUI.Button(new Rect (linePosX,linePosY,ButtonWidth,ButtonHeight), "getFriends"))
		{
			FacebookMainWrapper.instance.getFriends();
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getFriendsLikes" ) )
		{
			FacebookMainWrapper.instance.getFriendsLikes();
		}
		
		linePosX += ButtonWidth + 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getFriendsProfilePics" ) ) 
		{
			FacebookMainWrapper.instance.getFriendsProfilePics();
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getFriendsLocation" ) ) 
		{
			FacebookMainWrapper.instance.getFriendsLocation();
		}
		
		linePosX += ButtonWidth + 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "submitScore" ) ) 
		{
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getAllAppScore" ) )
		{
			string appId = "YOUR_APP_ID";
				FacebookMainWrapper.instance.getAllAppScore(appId);
		}

		linePosX += ButtonWidth + 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getMyProfilePicture" ) ) 
		{
			FacebookMainWrapper.instance.getMyProfilePicture();
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getAllAppRequests" ) ) 
		{
			FacebookMainWrapper.instance.getAllAppRequests();
		}
		
		linePosX += ButtonWidth + 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "Facebook Scene" ) ) 
		{
			// Application.LoadLevel replaces the current scene by name, and the named scene must
			// be in the build settings for the load to succeed.
			Application.LoadLevel("InteractiveConsole");
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "logout" ) ) 
		{
			FacebookMainWrapper.instance.FBDisconnect();
		}

		linePosX += ButtonWidth + 10;
		if ( GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "UnlockAchievement" ) ) 
		{
			string url = "";
			FacebookMainWrapper.instance.unlockAchievement(url);
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getDeepLink" ) )
		{
			FacebookMainWrapper.instance.getDeepLink();
		}

		linePosX += ButtonWidth + 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "openFriendsSelector" ) )
		{
			FacebookMainWrapper.instance.openFriendsSelector("Title", "Message" , "", "", "", "" , 0);
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "statusFeed" ) )
		{
			FacebookMainWrapper.instance.statusFeed("", "", "", "Name", "caption", "Description", "", "", "", "");
		}

		linePosX += ButtonWidth + 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "deleteAppRequest" ) )
		{
			string requestId = "";
			FacebookMainWrapper.instance.deleteAppRequest(requestId);
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "postQuery" ) )
		{
			string actionQueryName = "";
			// A new dictionary is built on each click, and Add throws on a duplicate key, so every
			// field name added here must be distinct.
			System.Collections.Generic.Dictionary<string, string> fieldValuePair = new System.Collections.Generic.Dictionary<string, string>();
			fieldValuePair.Add("field1", "value1");
			fieldValuePair.Add("field2", "value2");
			FacebookMainWrapper.instance.postQuery(actionQueryName, fieldValuePair);
		}

		linePosX += ButtonWidth + 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "CallAppRequestAsDirectRequest" ) )
		{
			string recepientID = "100000000000001";
			FacebookMainWrapper.instance.CallAppRequestAsDirectRequest("Invitation", "Come and play this game", recepientID);
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "convertUrlToTexture2d" ) )
		{
			// This call passes an array, while the listener also calls convertUrlToTexture2d with
			// a single string, so the wrapper offers both forms.
			string[] url = {"123456789"};
			FacebookMainWrapper.instance.convertUrlToTexture2d(url);
		}

		linePosX += ButtonWidth + 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getAllAppAchievements" ) )
		{
			FacebookMainWrapper.instance.getAllAppAchievements("YOUR_APP_ID");
		}
		
		linePosY += ButtonHeight + 5;
		linePosX = 10;
		if(GUI.Button( new Rect( linePosX, linePosY, ButtonWidth, ButtonHeight ), "getInvitableFriends" ) )
		{
			FacebookMainWrapper.instance.getInvitableFriends();
		}
	}
}
