/*
 * Sends game progress to Google Play as achievement steps, unlocks and leaderboard scores,
 * reaching each target by its position in two fixed id tables. Achievements 0-2 take the current
 * level minus one, 3-6 take the PlayerPrefs star total, 7-10 unlock at exactly levels 15, 50, 80
 * and 100, 11 takes the BeatDragonTimes count, 12 and 13 unlock outright, and 14 takes a count
 * passed in by the caller. Every method except submitLevelStar returns early unless the shared
 * connection state is connected.
 */
using UnityEngine;

public class SubmitAchievement : Singleton<SubmitAchievement> {

	

    /// <summary>
    /// Methods reach these ids by fixed index, so inserting or reordering entries changes which
    /// achievement each method updates.
    /// </summary>
    public static string[] googleAchievementId = { 
			"CgkIvPX2xpAXEAIQAQ",
            "CgkIvPX2xpAXEAIQAg",
            "CgkIvPX2xpAXEAIQAw",
			"CgkIvPX2xpAXEAIQBA", 
            "CgkIvPX2xpAXEAIQBQ", 
			"CgkIvPX2xpAXEAIQBg", 
            "CgkIvPX2xpAXEAIQBw", 
            "CgkIvPX2xpAXEAIQCA", 
            "CgkIvPX2xpAXEAIQCQ", 
            "CgkIvPX2xpAXEAIQCg", 
            "CgkIvPX2xpAXEAIQCw", 
            "CgkIvPX2xpAXEAIQDA", 
            "CgkIvPX2xpAXEAIQDQ", 
            "CgkIvPX2xpAXEAIQDg", 
            "CgkIvPX2xpAXEAIQDw" };

	/// <summary>
	/// Index 0 receives the level value and index 1 the star total in Leaderboards.
	/// </summary>
	public static string[] googleLoaderBoardId = { "CgkIvPX2xpAXEAIQEA", "CgkIvPX2xpAXEAIQEQ"  };

	public void submitLevelNumber() {
	    // Steps come from the current level number minus one, e.g. a current level of 12 submits
	    // 11.
	    int pLevel = Singleton<GameDataManager>.Instance.getCurrentLevelNum() - 1;
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
			return;

		}
        // The same value goes to all three achievements, and each one is unlocked when its step
        // counts match.
        for (int i = 0; i < 3; i++)
        {
            GPAchievement achievement = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(googleAchievementId[i]);
            SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediate(achievement.Id, pLevel);
            if (achievement.CurrentSteps == achievement.TotalSteps)
            {
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievement.Id);
            }
		}
	}

	public void submitStarsNumber() {
        // A missing SnowTotalNumber key yields 0.
        int pStar = PlayerPrefs.GetInt("SnowTotalNumber", 0);
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
			return;
			
		}
        for (int i = 3; i < 7; i++) { 
          GPAchievement achievement = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(googleAchievementId[i]);
		  // Unlike the level loop, achievements already at their total are skipped, so they are
		  // neither set nor unlocked again.
		  if(achievement.CurrentSteps < achievement.TotalSteps) {
				SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediate(achievement.Id, pStar);
				if(achievement.CurrentSteps == achievement.TotalSteps) {
				SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievement.Id);
					}
			  }

		}
	}

	public void submitLevelStar() {
        int pLevel = Singleton<GameDataManager>.Instance.getLevelNumber();
        // The star count is only used in the log line below.
        int pStar = Singleton< GameDataManager >.Instance.getLevelStars( pLevel);
        Debug.Log("---------submitLevelStar------------level = " + pLevel + "------------star = " + pStar);
        // Only these exact level numbers unlock anything; for example, level 16 or 99 unlocks
        // nothing.
        if (pLevel == 15)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[7]);
            
		}
        else if (pLevel == 50)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[8]);
        }
        else if (pLevel == 80)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[9]);
        }
        else if (pLevel == 100)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[10]);
        }
	}

	public void submitBeatDragonTimes() {
        // A missing BeatDragonTimes key yields 0, and this count is read before the connection
        // check, so it is logged even when offline.
        int pTimes = PlayerPrefs.GetInt("BeatDragonTimes", 0);
        Debug.Log("---------------submitBeatDragonTimes---------------"+pTimes);
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
			return;
			
		}
        GPAchievement achievement = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(googleAchievementId[11]);
        SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediate(achievement.Id, pTimes);
        if (achievement.CurrentSteps == achievement.TotalSteps)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievement.Id);
        }
	}

	public void submitLastStepCompleteLevel() {
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
			return;
			
		}

        SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[12]);
	}

	public void submitPassLevelUseTenStep() {
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
			return;
			
		}
        SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(googleAchievementId[13]);

	}

    public void submitPassFiveLevel(int times)
    {
        Debug.Log("---------------submitPassFiveLevel---------------"+times);
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            return;

        }
        GPAchievement achievement = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(googleAchievementId[14]);
        // Only the steps are set here; unlike the other step methods, this one makes no unlock
        // call.
        SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediate(achievement.Id, times);
	}



	/// <summary>
	/// Level and star values are derived as in submitLevelNumber and submitStarsNumber, e.g.
	/// current level 12 and 30 stored stars submit 11 and 30.
	/// </summary>
	public void Leaderboards() {
        int pLevel = Singleton<GameDataManager>.Instance.getCurrentLevelNum() - 1;
        int pStar = PlayerPrefs.GetInt("SnowTotalNumber", 0);
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            return;

        }
       SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(googleLoaderBoardId[0], pLevel);
       SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(googleLoaderBoardId[1], pStar);
		
		
	}

}
