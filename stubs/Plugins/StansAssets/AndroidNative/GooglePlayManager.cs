// Stand-in for Stan's Assets GooglePlayManager (Google Play Games achievements, leaderboards, friends): no network.
// A local player; achievements (steps, unlocked) and leaderboards (best score) live in PlayerPrefs ("GPStandIn_*"), and
// so do the player's friends ("GPStandIn_friends": "id,name;...", loaded by LoadFriends).
// The achievement list and the steps each incremental one needs are this stand-in's own table, keyed by the ids the
// game uses (src/SubmitAchievement.cs); the boards are the ids the game names (SubmitAchievement, GoogleLeaderBoards).
// Calls made while not signed in fail (loads) or are dropped (updates), as the service would.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GP_GamesStatusCodes { STATUS_OK, STATUS_CLIENT_RECONNECT_REQUIRED }
public enum GPAchievementType { TYPE_STANDARD, TYPE_INCREMENTAL }
public enum GPAchievementState { STATE_UNLOCKED, STATE_REVEALED }
public enum GPBoardTimeSpan { ALL_TIME }
public enum GPCollectionType { GLOBAL }

public class GooglePlayResult {
	public GP_GamesStatusCodes response;
	public string message;
	public bool isSuccess { get { return response == GP_GamesStatusCodes.STATUS_OK; } }

	public GooglePlayResult(bool ok) {
		response = ok ? GP_GamesStatusCodes.STATUS_OK : GP_GamesStatusCodes.STATUS_CLIENT_RECONNECT_REQUIRED;
		message = ok ? "" : "not signed in";
	}
}

public class GP_AchievementResult : GooglePlayResult {
	public string achievementId;
	public GP_AchievementResult(string id) : base(true) { achievementId = id; }
}

public class GPAchievement {
	public string Id, Name, Description;
	public GPAchievementType Type;
	public GPAchievementState State;
	public int CurrentSteps, TotalSteps;
}

public class GPScore {
	public long LongScore;
}

public class GPLeaderBoard {
	public string Id;

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection) {
		return new GPScore { LongScore = long.Parse(PlayerPrefs.GetString("GPStandIn_best_" + Id, "0")) };
	}
}

public class GooglePlayerTemplate {
	public string playerId, name;
	public Texture2D icon, image;
	public bool hasIconImage { get { return icon != null; } }
	public bool hasHiResImage { get { return image != null; } }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public static Action<GooglePlayResult> ActionAchievementsLoaded = delegate { };
	public static Action<GP_AchievementResult> ActionAchievementUpdated = delegate { };
	public static Action<GooglePlayResult> ActionFriendsListLoaded = delegate { };
	public static Action<GooglePlayResult> ActionLeaderboardsLoaded = delegate { };

	// Own table: id suffix (after "CgkIvPX2xpAXEAIQ"), name, steps (0 = standard achievement).
	static readonly string[] achTable = {
		"AQ:Level progress I:10", "Ag:Level progress II:30", "Aw:Level progress III:60",
		"BA:Stars I:30", "BQ:Stars II:90", "Bg:Stars III:180", "Bw:Stars IV:270",
		"CA:Level 15:0", "CQ:Level 50:0", "Cg:Level 80:0", "Cw:Level 100:0",
		"DA:Dragon beater:10", "DQ:Last step:0", "Dg:Ten steps:0", "Dw:Five levels:5" };
	static readonly string[] boardIds = { "CgkIvPX2xpAXEAIQEA", "CgkIvPX2xpAXEAIQEQ", "CgkIscbf-LoFEAIQGg", "CgkIscbf-LoFEAIQGw" };

	public List<GPAchievement> Achievements = new List<GPAchievement>();
	public List<string> friendsList = new List<string>();
	public GooglePlayerTemplate player = new GooglePlayerTemplate { playerId = "local_player", name = "Local Player", icon = new Texture2D(96, 96), image = new Texture2D(512, 512) };
	Dictionary<string, GooglePlayerTemplate> players = new Dictionary<string, GooglePlayerTemplate>();

	internal static void Reset() {
		ActionAchievementsLoaded = delegate { };
		ActionAchievementUpdated = delegate { };
		ActionFriendsListLoaded = delegate { };
		ActionLeaderboardsLoaded = delegate { };
	}

	void Awake() {
		foreach (string row in achTable) {
			string[] f = row.Split(':');
			GPAchievement a = new GPAchievement { Id = "CgkIvPX2xpAXEAIQ" + f[0], Name = f[1], Description = f[1], TotalSteps = int.Parse(f[2]) };
			a.Type = a.TotalSteps > 0 ? GPAchievementType.TYPE_INCREMENTAL : GPAchievementType.TYPE_STANDARD;
			a.CurrentSteps = PlayerPrefs.GetInt("GPStandIn_steps_" + a.Id, 0);
			a.State = PlayerPrefs.GetInt("GPStandIn_unlocked_" + a.Id, 0) == 1 ? GPAchievementState.STATE_UNLOCKED : GPAchievementState.STATE_REVEALED;
			Achievements.Add(a);
		}
		players[player.playerId] = player;
	}

	static bool Connected { get { return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED; } }

	public void LoadAchievements() {
		// In this stub, the load result fires synchronously inside this call. The plugin reports
		// it later through the action, once the native side answers. The other loads and updates
		// below behave the same way.
		ActionAchievementsLoaded(new GooglePlayResult(Connected));
	}

	public void LoadLeaderBoards() {
		ActionLeaderboardsLoaded(new GooglePlayResult(Connected));
	}

	public void LoadFriends() {
		if (Connected) {
			friendsList.Clear();
			foreach (string f in PlayerPrefs.GetString("GPStandIn_friends").Split(';', StringSplitOptions.RemoveEmptyEntries)) {
				string[] a = f.Split(',');
				friendsList.Add(a[0]);
				players[a[0]] = new GooglePlayerTemplate { playerId = a[0], name = a[1], icon = new Texture2D(96, 96), image = new Texture2D(512, 512) };
			}
		}
		ActionFriendsListLoaded(new GooglePlayResult(Connected));
	}

	public GPAchievement GetAchievement(string achievementId) {
		return Achievements.Find(a => a.Id == achievementId);
	}

	public GPLeaderBoard GetLeaderBoard(string leaderboardId) {
		return Array.IndexOf(boardIds, leaderboardId) < 0 ? null : new GPLeaderBoard { Id = leaderboardId };
	}

	public GooglePlayerTemplate GetPlayerById(string playerId) {
		GooglePlayerTemplate p;
		return players.TryGetValue(playerId, out p) ? p : null;
	}

	// Steps are capped at the total; reaching it unlocks the achievement.
	public void SetStepsImmediate(string achievementId, int numsteps) {
		GPAchievement a = GetAchievement(achievementId);
		if (!Connected || a == null || a.State == GPAchievementState.STATE_UNLOCKED) return;
		a.CurrentSteps = Mathf.Min(Mathf.Max(numsteps, a.CurrentSteps), a.TotalSteps);
		PlayerPrefs.SetInt("GPStandIn_steps_" + a.Id, a.CurrentSteps);
		Engine.Device("google play: achievement " + a.Name + " " + a.CurrentSteps + "/" + a.TotalSteps);
		if (a.CurrentSteps == a.TotalSteps) UnlockAchievementById(a.Id);
		else ActionAchievementUpdated(new GP_AchievementResult(a.Id));
	}

	public void UnlockAchievementById(string achievementId) {
		GPAchievement a = GetAchievement(achievementId);
		if (!Connected || a == null || a.State == GPAchievementState.STATE_UNLOCKED) return;
		a.State = GPAchievementState.STATE_UNLOCKED;
		a.CurrentSteps = a.TotalSteps;
		PlayerPrefs.SetInt("GPStandIn_unlocked_" + a.Id, 1);
		PlayerPrefs.SetInt("GPStandIn_steps_" + a.Id, a.CurrentSteps);
		Engine.Device("google play: achievement unlocked: " + a.Name);
		ActionAchievementUpdated(new GP_AchievementResult(a.Id));
	}

	public void SubmitScoreById(string leaderboardId, long score) {
		GPLeaderBoard b = GetLeaderBoard(leaderboardId);
		if (!Connected || b == null) return;
		Engine.Device("google play: score " + score + " to " + leaderboardId);
		if (score > b.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore) PlayerPrefs.SetString("GPStandIn_best_" + leaderboardId, score.ToString());
	}

	/// <summary>
	/// Nothing opens in this stub. The plugin shows the native Google Play Games achievements
	/// screen, and ShowLeaderBoardsUI likewise shows the leaderboards screen.
	/// </summary>
	public void ShowAchievementsUI() {
		Engine.Device("google play: achievements screen");
	}

	public void ShowLeaderBoardsUI() {
		Engine.Device("google play: leaderboards screen");
	}
}
