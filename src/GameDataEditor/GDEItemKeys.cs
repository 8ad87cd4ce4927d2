/*
 * Public static strings naming data entries; each is a plain key value, such as "GuideDatas", with
 * no other logic.
 */
namespace GameDataEditor
{
	public class GDEItemKeys
	{
public static string global_data_global_item = "global_item";
public static string Pets_Data_PetsDatas = "PetsDatas";
public static string dailyreward_default_daily_rewardData = "rewardData";
public static string Guide_Data_GuideDatas = "GuideDatas";
public static string Mission_data_Get_Mission_Reward = "Get_Mission_Reward";
	}
}
