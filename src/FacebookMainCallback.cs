/*
 * Relays the results of social-network requests to game code. Each public method takes a success
 * or failure result and raises the matching static event with the same arguments, and does nothing
 * when no handler is subscribed. Because the events are static, subscribers need no reference to
 * this component. The static instance field points at the component once its Start has run. A few
 * methods also log through print, and a successful login also records a session flag in
 * PlayerPrefs and shows a panel when one is assigned.
 */
using UnityEngine;
using System;

public class FacebookMainCallback : MonoBehaviour
{
    #region EVENTS

    /// <summary>
    /// Each event pairs with the public method of the same stem. Because the events are static,
    /// subscribed handlers stay attached beyond any single component's lifetime until they are
    /// removed.
    /// </summary>
    public static event Action<string> loginFailedEvent;
    public static event Action<string> loginSuccessEvent;
    public static event Action<string> postScreenshotFailedEvent;
    public static event Action<string> postScreenshotSuccessEvent;
    public static event Action<string> openGraphGetQuerySuccessEvent;
    /// <summary>
    /// Carries four arrays in the order getInvitableFriendsSuccess passes them: token ids, names,
    /// flags for a missing picture, and picture URLs.
    /// </summary>
    public static event Action<string[], string[], bool[], string[]> getInvitableFriendsSuccessEvent;
    public static event Action<string> getInvitableFriendsFailedEvent;
    public static event Action<string> openGraphGetQueryFailedEvent;
    public static event Action<string[], string[]> getFriendsSuccessEvent;
    public static event Action<string> getFriendsFailedEvent;
    /// <summary>
    /// The arrays arrive in the order category, name, creation time, id, exactly as
    /// getFriendsLikesSuccess forwards them.
    /// </summary>
    public static event Action<string[], string[], string[], string[]> getFriendsLikesSuccessEvent;
    public static event Action<string> getFriendsLikesFailedEvent;
    public static event Action<string[], string[], string[]> getFriendsProfilePicsSuccessEvent;
    public static event Action<string> getFriendsProfilePicsFailedEvent;
    public static event Action<string, string, string> getMyProfilePictureSuccessEvent;
    public static event Action<string> getMyProfilePictureFailedEvent;
    public static event Action<string[], string[]> getFriendsLocationSuccessEvent;
    public static event Action<string> getFriendsLocationFailedEvent;
    /// <summary>
    /// Handlers receive the single ten-element array built in getMyDetailsSuccess, not the separate
    /// arguments.
    /// </summary>
    public static event Action<string[]> getMyDetailsSuccessEvent;
    public static event Action<string> getMyDetailsFailedEvent;
    public static event Action<string> submitScoreFailedEvent;
    public static event Action<string> submitScoreSuccessEvent;
    public static event Action<string> wallPostFailedEvent;
    public static event Action<string> wallPostSuccessEvent;
    public static event Action<string> allAppRequestsReceiverFailedEvent;
    /// <summary>
    /// Typed by the named delegate declared below, so handlers see the parameter names from that
    /// declaration.
    /// </summary>
    public static event allAppRequestsReceiverSuccessHandler allAppRequestsReceiverSuccessEvent;
    public static event Action<string> deleteAppRequestsReceiverFailedEvent;
    public static event Action<string> deleteAppRequestsReceiverSuccessEvent;
    public static event Action<string> unlockAchievementFailedEvent;
    public static event Action<string> unlockAchievementSuccessEvent;
    /// <summary>
    /// Scores arrive as ints alongside the id and name string arrays, unlike achievement points,
    /// which stay strings.
    /// </summary>
    public static event Action<string[], string[], int[]> getAllAppScoreSuccessEvent;
    public static event Action<string> getAllAppScoreFailedEvent;
    public static event Action<string> getAllAppAchievementsFailedEvent;
    public static event getAllAppAchievementsSuccessHandler getAllAppAchievementsSuccessEvent;
    public static event Action<string> updateActionPropertyFailedEvent;
    public static event Action<string> updateActionPropertySuccessEvent;
    public static event Action<string> getDeepLinkFailedEvent;
    public static event Action<string> getDeepLinkSuccessEvent;
    public static event Action<string> AppRequestFailedEvent;
    public static event Action<string> AppRequestSuccessEvent;
    public static event Action<string> statusFeedFailedEvent;
    public static event Action<string> statusFeedSuccessEvent;
    public static event Action<string> postQuerySuccessEvent;
    public static event Action<string> postQueryFailedEvent;
    public static event Action<string> CallAppRequestAsDirectRequestFailedEvent;
    public static event Action<string> CallAppRequestAsDirectRequestSuccessEvent;
    /// <summary>
    /// The array form is raised by convertUrlToTexture2dSuccess and the single-texture form by
    /// convertUrlToTexture2dSuccessMy. The one failure event below serves both.
    /// </summary>
    public static event Action<Texture2D[]> convertUrlToTexture2dSuccessEvent;
    public static event Action<Texture2D> convertUrlToTexture2dSuccessEventMy;
    public static event Action<string> convertUrlToTexture2dFailedEvent;

    #endregion
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run. If several such
    /// components exist, the one whose Start runs last wins.
    /// </summary>
    public static FacebookMainCallback instance;

    /// <summary>
    /// Handler shape for allAppRequestsReceiverSuccessEvent. The five arrays are handed over
    /// exactly as received.
    /// </summary>
    public delegate void allAppRequestsReceiverSuccessHandler(string[] objectIdOfAppReq, string[] from_id, string[] from_name, string[] receivedData, string[] receivedMessage);

    /// <summary>
    /// Handler shape for getAllAppAchievementsSuccessEvent. Points arrive as strings, so handlers
    /// must parse them if they need numbers.
    /// </summary>
    public delegate void getAllAppAchievementsSuccessHandler(string[] url, string[] type, string[] title, string[] image_url, string[] description, string[] updated_time, string[] points, string[] achievement_id);

    /// <summary>
    /// Optional panel. When it is left empty, a successful login neither shows a panel nor writes
    /// the session flag.
    /// </summary>
    public GameObject LoginOkPanel;

    private void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Every relay method follows this pattern: the null check skips the call when nothing is
    /// subscribed, because invoking an event with no handlers would throw.
    /// </summary>
    public void loginFailed(string error)
    {
        if (loginFailedEvent != null)
            loginFailedEvent(error);
    }

    public void loginSuccess(string response)
    {
        // Subscribers run before the flag below is written, so a handler that reads haveSession
        // during this event still sees the previous value.
        if (loginSuccessEvent != null)
            loginSuccessEvent(response);

        // The session flag is written only here and only when the panel is assigned, so a login
        // without a panel leaves haveSession unchanged. The value 1 is stored as an int in
        // PlayerPrefs.
        if (LoginOkPanel != null)
        {
            PlayerPrefs.SetInt("haveSession", 1);
            LoginOkPanel.SetActive(true);
        }
    }

    public void postScreenshotFailed(string error)
    {
        if (postScreenshotFailedEvent != null)
            postScreenshotFailedEvent(error);
    }

    public void postScreenshotSuccess(string response)
    {
        if (postScreenshotSuccessEvent != null)
            postScreenshotSuccessEvent(response);
    }

    public void openGraphGetQuerySuccess(string data)
    {
        if (openGraphGetQuerySuccessEvent != null)
            openGraphGetQuerySuccessEvent(data);
    }

    public void openGraphGetQueryFailed(string error)
    {
        if (openGraphGetQueryFailedEvent != null)
            openGraphGetQueryFailedEvent(error);
    }

    public void getInvitableFriendsSuccess(string[] tokenIds, string[] names, bool[] isPictureNotAvailable, string[] pictureUrls)
    {
        if (getInvitableFriendsSuccessEvent != null)
            getInvitableFriendsSuccessEvent(tokenIds, names, isPictureNotAvailable, pictureUrls);
    }

    public void getInvitableFriendsFailed(string error)
    {
        if (getInvitableFriendsFailedEvent != null)
            getInvitableFriendsFailedEvent(error);
    }

    public void getFriendsSuccess(string[] ids, string[] names)
    {
        if (getFriendsSuccessEvent != null)
            getFriendsSuccessEvent(ids, names);
        // The log line runs after the handlers, whether or not any were subscribed.
        print("getFriendsSuccess");
    }

    public void getFriendsFailed(string error)
    {
        if (getFriendsFailedEvent != null)
            getFriendsFailedEvent(error);
        print("getFriendsFailed " + error);
    }

    public void getFriendsLikesSuccess(string[] pageCategories, string[] pageNames, string[] pagesCreated_time, string[] PageIds)
    {
        if (getFriendsLikesSuccessEvent != null)
            getFriendsLikesSuccessEvent(pageCategories, pageNames, pagesCreated_time, PageIds);
    }

    public void getFriendsLikesFailed(string error)
    {
        if (getFriendsLikesFailedEvent != null)
            getFriendsLikesFailedEvent(error);
    }

    public void getFriendsProfilePicsSuccess(string[] ids, string[] urls, string[] names)
    {
        if (getFriendsProfilePicsSuccessEvent != null)
            getFriendsProfilePicsSuccessEvent(ids, urls, names);
        // ids must be non-null. Its Length is read here after the handlers have run, so a null
        // array would reach them and then throw on this line.
        print("getFriendsProfilePicsSuccess " + ids.Length);
    }

    public void getFriendsProfilePicsFailed(string error)
    {
        print(error);
        if (getFriendsProfilePicsFailedEvent != null)
            getFriendsProfilePicsFailedEvent(error);
        print("getFriendsProfilePicsFailed " + error);
    }

    public void getMyProfilePictureSuccess(string id, string url, string name)
    {
        print(url + name);
        if (getMyProfilePictureSuccessEvent != null)
            getMyProfilePictureSuccessEvent(id, url, name);
    }

    public void getMyProfilePictureFailed(string error)
    {
        print(error);
        if (getMyProfilePictureFailedEvent != null)
            getMyProfilePictureFailedEvent(error);
    }

    public void getFriendsLocationSuccess(string[] profileIds, string[] profileLocationName)
    {
        if (getFriendsLocationSuccessEvent != null)
            getFriendsLocationSuccessEvent(profileIds, profileLocationName);
    }

    public void getFriendsLocationFailed(string error)
    {
        if (getFriendsLocationFailedEvent != null)
            getFriendsLocationFailedEvent(error);
    }

    public void getMyDetailsSuccess(string myId, string myName, string myProfileLink, string myHometownId, string myHometownName, string myLocationId, string myLocationName, string myGender, string myTimeZone, string myUsername)
    {
        // Packs the ten arguments into one array by fixed index, from 0 for the id to 9 for the
        // username, so handlers must read by position. For example, myName lands at index 1 and
        // myGender at index 7.
        string[] myDetails = new string[10];
        myDetails[0] = myId;
        myDetails[1] = myName;
        myDetails[2] = myProfileLink;
        myDetails[3] = myHometownId;
        myDetails[4] = myHometownName;
        myDetails[5] = myLocationId;
        myDetails[6] = myLocationName;
        myDetails[7] = myGender;
        myDetails[8] = myTimeZone;
        myDetails[9] = myUsername;
        if (getMyDetailsSuccessEvent != null)
            getMyDetailsSuccessEvent(myDetails);
        print("getMyDetailsSuccess " + myName);
    }

    public void getMyDetailsFailed(string error)
    {
        if (getMyDetailsFailedEvent != null)
            getMyDetailsFailedEvent(error);
        print("getMyDetailsFailed " + error);
    }

    public void submitScoreFailed(string error)
    {
        if (submitScoreFailedEvent != null)
            submitScoreFailedEvent(error);
    }

    public void submitScoreSuccess(string response)
    {
        if (submitScoreSuccessEvent != null)
            submitScoreSuccessEvent(response);
    }

    public void wallPostFailed(string error)
    {
        if (wallPostFailedEvent != null)
            wallPostFailedEvent(error);
    }

    public void wallPostSuccess(string response)
    {
        if (wallPostSuccessEvent != null)
            wallPostSuccessEvent(response);
    }

    public void allAppRequestsReceiverFailed(string error)
    {
        if (allAppRequestsReceiverFailedEvent != null)
            allAppRequestsReceiverFailedEvent(error);
        print("allAppRequestsReceiverFailed Error: " + error);
    }

    public void allAppRequestsReceiverSuccess(string[] objectIdOfAppReq, string[] from_id, string[] from_name, string[] receivedData, string[] receivedMessage)
    {
        if (allAppRequestsReceiverSuccessEvent != null)
            allAppRequestsReceiverSuccessEvent(objectIdOfAppReq, from_id, from_name, receivedData, receivedMessage);
        print("allAppRequestsReceiverSuccess ");
        // from_name must be non-null because it is enumerated after the handlers run. An empty
        // array logs only the header line above.
        foreach (string senderName in from_name)
        {
            print(senderName);
        }
    }

    public void deleteAppRequestsReceiverFailed(string error)
    {
        if (deleteAppRequestsReceiverFailedEvent != null)
            deleteAppRequestsReceiverFailedEvent(error);
    }

    public void deleteAppRequestsReceiverSuccess(string response)
    {
        if (deleteAppRequestsReceiverSuccessEvent != null)
            deleteAppRequestsReceiverSuccessEvent(response);
    }

    public void unlockAchievementFailed(string error)
    {
        if (unlockAchievementFailedEvent != null)
            unlockAchievementFailedEvent(error);
    }

    public void unlockAchievementSuccess(string response)
    {
        if (unlockAchievementSuccessEvent != null)
            unlockAchievementSuccessEvent(response);
    }

    public void getAllAppScoreSuccess(string[] ids, string[] names, int[] scores)
    {
        if (getAllAppScoreSuccessEvent != null)
            getAllAppScoreSuccessEvent(ids, names, scores);
        // ids must be non-null because its Length is logged. An empty result logs 0.
        print("getAllAppScoreSuccess " + ids.Length);
    }

    public void getAllAppScoreFailed(string error)
    {
        if (getAllAppScoreFailedEvent != null)
            getAllAppScoreFailedEvent(error);
        print("getAllAppScoresFailed " + error);
    }

    public void getAllAppAchievementsFailed(string error)
    {
        if (getAllAppAchievementsFailedEvent != null)
            getAllAppAchievementsFailedEvent(error);
    }

    /// <summary>
    /// All eight arrays are forwarded unchanged, including points and updated_time as raw strings.
    /// </summary>
    public void getAllAppAchievementsSuccess(string[] url, string[] type, string[] title, string[] image_url, string[] description, string[] updated_time, string[] points, string[] achievement_id)
    {
        if (getAllAppAchievementsSuccessEvent != null)
            getAllAppAchievementsSuccessEvent(url, type, title, image_url, description, updated_time, points, achievement_id);
    }

    public void updateActionPropertyFailed(string error)
    {
        if (updateActionPropertyFailedEvent != null)
            updateActionPropertyFailedEvent(error);
    }

    public void updateActionPropertySuccess(string response)
    {
        if (updateActionPropertySuccessEvent != null)
            updateActionPropertySuccessEvent(response);
    }

    public void getDeepLinkFailed(string deepLink)
    {
        if (getDeepLinkFailedEvent != null)
            getDeepLinkFailedEvent(deepLink);
    }

    public void getDeepLinkSuccess(string link)
    {
        if (getDeepLinkSuccessEvent != null)
            getDeepLinkSuccessEvent(link);
    }

    public void AppRequestFailed(string error)
    {
        if (AppRequestFailedEvent != null)
            AppRequestFailedEvent(error);
    }

    public void AppRequestSuccess(string response)
    {
        if (AppRequestSuccessEvent != null)
            AppRequestSuccessEvent(response);
    }

    public void statusFeedFailed(string error)
    {
        if (statusFeedFailedEvent != null)
            statusFeedFailedEvent(error);
    }

    public void statusFeedSuccess(string response)
    {
        if (statusFeedSuccessEvent != null)
            statusFeedSuccessEvent(response);
    }

    public void postQuerySuccess(string response)
    {
        if (postQuerySuccessEvent != null)
            postQuerySuccessEvent(response);
    }

    public void postQueryFailed(string error)
    {
        if (postQueryFailedEvent != null)
            postQueryFailedEvent(error);
    }

    public void CallAppRequestAsDirectRequestSuccess(string response)
    {
        if (CallAppRequestAsDirectRequestSuccessEvent != null)
            CallAppRequestAsDirectRequestSuccessEvent(response);
        // The full response text is logged after the handlers run.
        print("CallAppRequestAsDirectRequestSuccess " + response);
    }

    public void CallAppRequestAsDirectRequestFailed(string error)
    {
        if (CallAppRequestAsDirectRequestFailedEvent != null)
            CallAppRequestAsDirectRequestFailedEvent(error);
        print("CallAppRequestAsDirectRequestFailed " + error);
    }

    /// <summary>
    /// Arrays are reference types, so every handler receives the same array and the same Texture2D
    /// objects, and a change one handler makes is visible to the others.
    /// </summary>
    public void convertUrlToTexture2dSuccess(Texture2D[] textures)
    {
        if (convertUrlToTexture2dSuccessEvent != null)
            convertUrlToTexture2dSuccessEvent(textures);
    }

    /// <summary>
    /// This passes one Texture2D.
    /// </summary>
    public void convertUrlToTexture2dSuccessMy(Texture2D texture)
    {
        if (convertUrlToTexture2dSuccessEventMy != null)
            convertUrlToTexture2dSuccessEventMy(texture);
    }

    /// <summary>
    /// A single failure event covers both texture paths, so a handler cannot tell from this event
    /// which one failed.
    /// </summary>
    public void convertUrlToTexture2dFailed(string error)
    {
        if (convertUrlToTexture2dFailedEvent != null)
            convertUrlToTexture2dFailedEvent(error);
    }
}
