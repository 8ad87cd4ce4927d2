/*
 * Holds static tutorial state shared across the program. Every field starts false or zero except
 * guide_and_level, which starts at -1, and nothing here resets the values.
 */
using UnityEngine;

public class Guidedata {
	public static int guide_and_level = -1;
	public static int current_level;

	public static int current_guide_level;
	public static bool guide_state =false;

	public static bool guide_change_nextstate =false;

	public static bool guide_state_wait=false;
	public static bool guide_state_waiting = false;
	
	public static bool guide_state_selectlayer=false;
    public static bool guide_state_selectlayer_waiting = false;

    public static bool guide_is_select_snow = false;
    public static bool guide_is_select_cookit = false;
    public static bool guide_is_select_spin = false;
}
