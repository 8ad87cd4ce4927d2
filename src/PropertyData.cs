/*
 * Keeps four constant name strings and five static counters that start at zero. property_num_ref
 * has no matching name constant.
 */
using UnityEngine;

public class PropertyData {
	public const string property_name_one = "pro_one";
	public const string property_name_nine = "pro_nine";
	public const string property_name_h = "pro_h";
	public const string property_name_v = "pro_v";

	public static int property_num_one = 0;
	public static int property_num_nine = 0;
	public static int property_num_h = 0;
	public static int property_num_v = 0;
	public static int property_num_ref = 0;
}
