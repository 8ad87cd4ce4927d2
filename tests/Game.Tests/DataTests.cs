/*
 * Checks that a new player's progress comes from global_item in 12Animal_data.json, that coins
 * survive a restart and that CleanDataButton puts progress back to the file's values. A new Runner
 * on the same prefs stands for the restart.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class DataTests {
	static JsonElement Global() {
		// Parses the whole data file again on every call.
		return JsonDocument.Parse(File.ReadAllText(Path.Combine(Engine.ResourcesPath, "12Animal_data.json"))).RootElement.GetProperty("global_item");
	}
	static int F(string field) { return Global().GetProperty(field).GetInt32(); }

	[Fact]
	public void NewPlayerStartsFromFileAndCoinsSurviveRestart() {
		string prefs = LoadTests.Prefs();
		new Runner(prefs, 1);
		GameDataManager gm = GameDataManager.Instance;
		Assert.Equal(F("coin_count"), Commondata.coin_count);
		Assert.Equal(F("heart_num"), gm.getHeartNum());
		// The current level is one past the file's level_num.
		Assert.Equal(F("level_num") + 1, gm.getCurrentLevelNum());
		Assert.Equal(F("property_num_one"), PropertyData.property_num_one);
		Assert.Equal(F("property_num_v"), PropertyData.property_num_v);
		gm.addConin_Count(250);
		new Runner(prefs, 1);
		// After a restart the singleton is a new instance, so the extra 250 coins can only have
		// come back from saved data.
		Assert.NotSame(gm, GameDataManager.Instance);
		Assert.Equal(F("coin_count") + 250, Commondata.coin_count);
	}

	[Fact]
	public void CleanAllDataResetsProgressToFileValues() {
		string prefs = LoadTests.Prefs();
		var r = new Runner(prefs, 1, "menu");
		GameDataManager gm = GameDataManager.Instance;
		gm.addConin_Count(5000);
		// Progress of several kinds is raised away from the file's values so the clean below has
		// something to undo in each of them.
		gm.setLevelNum(7);
		gm.setLevelNumber(7);
		gm.addPropertyNumNine(3);
		gm.ChangeGuideLevelgameL(4);
		gm.BuyPets(3);
		gm.ChangePetLevel(3);
		r.Exec("click CleanDataButton");
		Assert.Equal(F("coin_count"), Commondata.coin_count);
		Assert.Equal(F("level_num") + 1, gm.getCurrentLevelNum());
		Assert.Equal(0, gm.getLevelNumber());
		Assert.Equal(F("property_num_nine"), PropertyData.property_num_nine);
		// After cleaning, the guide step is -1, no pet is unlocked and pet 3 is back to level 1.
		Assert.Equal(-1, Guidedata.guide_and_level);
		Assert.Equal(0, PetGameData.PetUnlockOrNot.Sum());
		Assert.Equal(1, PetGameData.AllPetsLv[3]);
		// A restart after the clean must still show the file's coin count.
		new Runner(prefs, 1);
		Assert.Equal(F("coin_count"), Commondata.coin_count);
	}
}
