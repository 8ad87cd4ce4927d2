/*
 * Starts the map scene from saves built by Saved and checks level buttons, the play panel, feature
 * hints, free pet panels, leaving the map and scrolling. Map wraps the Runner setup, and Stars
 * holds nine level records. Statics such as Commondata.isGotoPlayPanel, Guidedata.guide_state and
 * GameData.show_room are set or cleared around runs, because they are statics and not part of the
 * save.
 */
using System;
using UnityEngine;
using Xunit;
using static TestKit;

public class MapTests {
	/// <summary>
	/// Record k belongs to level k; level 2's record [2,1,1] gives the two full stars and one empty
	/// star checked below.
	/// </summary>
	const string Stars = "\"global_item_level_infos\":\"[[3,1,1],[2,1,1],[1,1,1],[3,1,1],[3,1,1],[3,1,1],[3,1,1],[3,1,1],[2,1,1]]\"";

	static Runner Map(string ints, string strings = "") { return new Runner(Saved(ints, strings), 1, "map"); }

	[Fact]
	public void LevelSelectShowsStarsAndLocksAndOpensOnlyOpenLevels() {
		// With 9 levels saved, level 10 is open and level 11 is locked, both in the map button
		// sprites and in the 3D world.
		var r = Map("\"global_item_level_num\":9,\"global_item_isRated\":1", Stars);
		string s = r.Show();
		Assert.Contains("UI Root/Map/2/Bg/Sprite 2: star_full\nUI Root/Map/2/Bg/Sprite 3: star_empty", s);
		Assert.Contains("UI Root/Map/10/Background: level_open", s);
		Assert.Contains("UI Root/Map/11/Background: level_locked", s);
		Assert.Equal("level_locked", Engine.FindPath("UI Root/Map/11", true).GetComponent<UIButtonExtended>().normalSprite);
		Assert.Contains("World3D/2/Stars/Star2: star\nWorld3D/3/text", s);
		Assert.Contains("World3D/11/WEIKAIQI: locked", s);
		// Neither a click on locked level 11 nor a touch on level 12's pad opens the play panel;
		// touching open level 9 does.
		r.Exec("click 11"); r.Exec("touch 12/Pad"); r.Exec("wait 1");
		Assert.False(Open("PanelPlay"));
		r.Exec("touch 9/Pad"); r.Exec("wait 0.2");
		Assert.Equal("9", Text("PanelPlay/bg/Panel/LevelNumber"));
		// With zero hearts, the same touch opens the heart panel behind a shield instead of the
		// play panel.
		r = Map("\"global_item_level_num\":9,\"global_item_isRated\":1,\"global_item_heart_num\":0");
		r.Exec("touch 9/Pad");
		Assert.True(Open("UI Root/PanelHeart") && Open("ShieldPanel/ShieldLayer"));
		Assert.False(Open("PanelPlay"));
	}

	[Fact]
	public void PlayPanelShowsLevelStarsGoalsAndPlayLoadsTheLevel() {
		var r = Map("\"global_item_level_num\":9,\"global_item_isRated\":1", Stars);
		r.Exec("click 4"); r.Exec("wait 1");
		Assert.Equal("4", Text("PanelPlay/bg/Panel/LevelNumber"));
		Assert.True(Open("Panel/Star3"));
		Assert.Contains("Target0/bg: piece4\nUI Root/PanelPlay/bg/Panel/Target0/count: x 20\nUI Root/PanelPlay/bg/Panel/Target1/bg 1: piece2", r.Show());
		r.Exec("click ButtonClosePlay"); r.Exec("wait 0.5");
		Assert.False(Open("PanelPlay/bg"));
		r.Exec("click 8"); r.Exec("wait 1");
		Assert.Equal("WEAPON", Text("TargetName"));
		r.Exec("click ButtonPlay"); r.Exec("wait 0.5");
		Assert.Equal("8", Application.loadedLevelName);
	}

	[Fact]
	public void ComingBackReopensPlayPanelOrHeartPanel() {
		string p = Saved("\"global_item_level_num\":9,\"global_item_isRated\":1,\"MathThree_Level_Name\":7");
		// Set before the Runner starts, so the map reopens the play panel on the saved level 7
		// after about a second; with no hearts it opens the heart panel instead.
		Commondata.isGotoPlayPanel = true;
		var r = new Runner(p, 1, "map");
		r.Exec("wait 1.1");
		Assert.Equal("7", Text("PanelPlay/bg/Panel/LevelNumber"));
		p = Saved("\"global_item_level_num\":9,\"global_item_isRated\":1,\"MathThree_Level_Name\":7,\"global_item_heart_num\":0");
		Commondata.isGotoPlayPanel = true;
		r = new Runner(p, 1, "map");
		r.Exec("wait 1.1");
		Assert.True(Open("UI Root/PanelHeart"));
		Assert.False(Open("PanelPlay"));
	}

	[Fact]
	public void FeatureHintShowsOnceUntilItsPanelOpens() {
		// DayIsLucky set to 1 shows the spin hint and is written back as 0, so reloading the map
		// does not show the hint again.
		var r = Map("\"global_item_level_num\":4,\"global_item_isRated\":1,\"MathThree_Level_Name\":5,\"DayIsLucky\":1");
		r.Exec("wait 1.1");
		Assert.True(Open("LevelGuide/bgspin"));
		Assert.Equal(0, PlayerPrefs.GetInt("DayIsLucky"));
		Guidedata.guide_state_selectlayer_waiting = true; // what PanelLucky.luckyPanelShow sets
		r.Exec("wait 1.1");
		Assert.False(Open("LevelGuide"));
		r.Exec("scene map"); r.Exec("wait 1.1");
		Assert.False(Open("LevelGuide/bgspin"));
		r = Map("\"global_item_level_num\":10,\"global_item_isRated\":1,\"MathThree_Level_Name\":8");
		r.Exec("wait 1.1");
		// The value is read before the static is cleared, so the clear still runs if the assert
		// fails.
		bool snow = Open("LevelGuide/bgsnow");
		Guidedata.guide_state = false; // the open hint's static, left for the level's tutorial otherwise
		Assert.True(snow);
	}

	[Fact]
	public void FreePetPanelsAtLevels6And24Once() {
		var r = Map("\"global_item_level_num\":23,\"global_item_isRated\":1");
		r.Exec("click 6"); r.Exec("wait 1");
		Assert.True(Open("UI Root/PanelFreePet1"));
		r.Exec("click PanelFreePet1/ButtonClose"); r.Exec("click 6"); r.Exec("wait 1");
		Assert.False(Open("UI Root/PanelFreePet1"));
		r.Exec("touch 24/Pad");
		Assert.True(Open("UI Root/PanelFreePet2"));
		Assert.Equal(1, PlayerPrefs.GetInt("FreePet2"));
		// With only 5 levels saved, level 6 opens a different free pet panel.
		r = Map("\"global_item_level_num\":5,\"global_item_isRated\":1");
		r.Exec("touch 6/Pad");
		Assert.True(Open("UI Root/PanelFreePet"));
	}

	[Fact]
	public void BackGoesThroughLoadingToThePetRoom() {
		var r = Map("\"global_item_isRated\":1");
		r.Exec("click ButtonBack"); r.Exec("wait 4");
		// Read first so that the static is cleared even when the asserts fail.
		bool room = Open("RoomPanel");
		GameData.show_room = false; // a static the game never clears; other tests start on the main panel
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(room);
	}

	[Fact]
	public void SwipeScrollsTheMapAndMovesTheCameraWithinTheirLimits() {
		var r = Map("\"global_item_level_num\":6,\"global_item_isRated\":1");
		// Swiping 200 moves the map by 0.4, from y -0.525 to -0.125; swiping -2000 stops it at
		// -4.125 with the camera at z -57.
		Assert.Contains("UI Root/Map: y -0.525\nMain Camera: z -9\n", r.Show());
		r.Exec("swipe 0 200");
		Assert.Contains("UI Root/Map: y -0.125\n", r.Show());
		Assert.InRange(Camera.main.transform.position.z, 50, 250);	// part of the way to the end (300)
		r.Exec("swipe 0 -2000");
		Assert.Contains("UI Root/Map: y -4.125\nMain Camera: z -57\n", r.Show());
	}
}
