/*
 * Builds a track layout at scene start by copying piece prefabs onto placeholder slots in the
 * scene and then removing those placeholders. Start calls loadTrack, which picks one row of trackT
 * through the level shuffle in LoadTrain and the current level in CarGameplay. Each code in that
 * row names a prefab, a placeholder slot and some flags. The placed copy's Stoper component is
 * configured from those flags and then asked to set itself up. Once every entry is placed,
 * deleteExtraTrack destroys the placeholder holders, so this must run only after the loop has
 * finished reading their children.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs CarGameplay and LoadTrain on the same GameObject, plus prefab arrays and placeholder
/// holders assigned in the Inspector.
/// </summary>
public class loadGameBg : MonoBehaviour {

	/// <summary>
	/// Fetched from this GameObject on each loadTrack call and read only there for the current
	/// level number.
	/// </summary>
	private CarGameplay carGameplay;
	/// <summary>
	/// Fetched from this GameObject on each loadTrack call; its levelSuffle array maps a level to a
	/// row of trackT.
	/// </summary>
	private LoadTrain loadTrain;
	/// <summary>
	/// Prefab arrays, one per piece letter. The second field of a track code indexes the array
	/// chosen by the code's first letter.
	/// </summary>
	public GameObject[] a,b,c,d,e,f,g,h;
	/// <summary>
	/// Holds whichever of the arrays a–h the current track code selected; it is reassigned for
	/// every entry.
	/// </summary>
	private GameObject[] tt;
	/// <summary>
	/// Placeholder holders, indexed 0–7 to match letters a–g and then h. Each child is a slot whose
	/// position, rotation, scale and name a placed piece copies.
	/// </summary>
	public GameObject[] trackpathNumber;
	/// <summary>
	/// Each row is one layout. Each entry is an underscore-separated code: letter, prefab index,
	/// slot index, stop flag, crossing flag, speed flag, then either a drive code (for c, e and h)
	/// or a speed value. Flags match only exact uppercase text, so "st", "St" and "ST" differ.
	/// </summary>
	public string[][] trackT = {

		new string[] {"c_0_0_st_rc_sp_rl", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl", 
			"e_0_1_st_rc_sp_rl", "h_3_1_st_rc_sp_fl", "a_0_2_st_RC_SP_80", "e_2_2_st_rc_sp_fr", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120", 
			"e_2_3_st_rc_sp_fr", "h_3_2_st_rc_sp_fl", "a_0_5_st_rc_SP_40", "a_0_6_st_rc_sp", "c_0_1_st_rc_sp_fr"},
		new string[] {"c_0_0_st_rc_sp_fl", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl",
			"e_0_1_st_rc_sp_rl", "h_3_1_ST_rc_sp_fl", "a_0_2_st_rc_SP_80", "e_3_2_st_rc_sp_fl", "a_2_3_st_rc_sp",
			"a_0_4_st_rc_sp", "e_0_3_st_rc_sp_fr", "h_1_2_st_rc_sp_fl", "b_0_1_ST_rc_sp", "a_0_7_st_rc_SP_100", "a_0_8_st_rc_SP_100",
			"e_3_4_st_rc_sp_fl", "d_0_0_ST_rc_SP_80", "e_0_5_st_rc_sp_rl", "a_0_9_st_rc_SP_60", "a_0_10_st_rc_SP_40", "b_0_4_st_rc_sp"},
		new string[] {"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "c_0_0_ST_rc_sp_fl",  "a_0_11_st_rc_SP_80", "a_0_12_st_rc_SP_100",
			"e_3_6_st_rc_sp_fl", "d_0_1_ST_rc_SP_80", "b_0_0_ST_rc_sp", "b_3_5_St_rc_sp", "a_0_45_st_rc_SP_120", "e_3_45_st_rc_sp_fl",
			"e_0_44_st_rc_sp_rl", "a_0_46_st_rc_SP_40", "e_3_46_st_rc_sp_fl", "d_0_13_st_rc_sp", "e_0_47_st_rc_sp_rl", 
			"a_0_47_st_rc_sp", "e_4_49_st_rc_sp_fr", "e_1_48_st_rc_sp_rr", "c_0_2_st_rc_sp_fr"},
		new string[] {"e_0_45_st_rc_sp_fl", "e_0_44_st_rc_sp_fl", "a_0_46_st_rc_SP_40", "e_3_46_st_rc_sp_fl", "d_0_13_ST_rc_SP_80",
			"e_0_47_st_rc_sp_rl", "a_0_47_ST_rc_SP_60", "e_4_49_st_rc_sp_fr", "e_1_48_st_rc_sp_rr", "c_0_2_st_rc_sp_fl", "a_0_48_ST_rc_SP_100",
			"e_3_50_st_rc_sp_fl", "e_1_51_st_rc_sp_rl", "e_0_52_st_rc_sp_rr", "h_6_2_ST_rc_sp_rl", "e_0_3_st_rc_sp_rl", "a_0_4_ST_rc_sp",
			"a_0_3_st_rc_sp", "e_0_2_st_rc_sp_fr"},
		new string[] {"c_0_0_st_rc_sp_fl", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl", 
			"e_0_1_st_rc_sp_rl", "h_3_1_ST_rc_sp_fl", "a_0_2_st_rc_SP_80", "e_2_2_st_rc_sp_fr", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120", 
			"e_2_3_st_rc_sp_fr", "h_3_2_ST_rc_sp_fl", "a_0_5_st_rc_SP_40", "a_0_6_st_rc_SP_60", "c_0_1_ST_rc_sp_fr", "e_4_21_st_rc_sp_fr",
			"d_0_9_ST_rc_sp", "e_1_25_st_rc_sp_rr", "a_0_26_st_rc_SP_40", "a_0_27_st_rc_sp", "e_2_19_st_rc_sp_fr", "e_1_22_st_rc_sp_fr"},
		new string[] {"c_0_0_st_rc_sp_fr", "a_0_11_st_rc_sp", "a_0_12_st_rc_SP_60", "e_3_6_st_rc_sp_fr", "d_0_1_st_rc_SP_80", 
			"b_0_5_ST_rc_sp", "b_0_6_st_rc_SP_100", "a_0_13_st_rc_sp", "a_0_14_st_rc_SP_120", "e_3_7_st_rc_sp_fl", "d_0_2_ST_rc_sp",
			"e_0_8_st_rc_sp_rl", "a_0_15_st_rc_sp", "b_0_7_ST_rc_sp", "b_0_8_st_rc_SP_80", "a_0_16_ST_rc_sp", "h_1_3_ST_rc_sp_rl",
			"a_0_17_st_rc_SP_60", "e_3_9_st_rc_sp_fl", "b_0_9_ST_rc_sp", "a_0_49_st_rc_SP_40", "a_0_50_st_rc_sp", "b_0_31_st_rc_sp"},
		new string[] {"a_0_15_st_rc_SP_60", "b_0_7_ST_rc_sp", "b_0_8_st_rc_SP_80", "a_0_16_ST_rc_sp", "h_1_3_ST_rc_sp_rl", "a_0_17_st_rc_SP_40",
			"e_2_9_st_rc_sp_fr", "b_0_10_st_rc_sp", "e_2_10_st_rc_sp_fr", "h_4_4_st_rc_sp_fr", "e_2_11_st_rc_sp_fr", "d_0_3_ST_rc_sp",
			"e_0_13_st_rc_sp_fr", "a_0_21_st_rc_sp", "e_2_17_st_rc_sp_fr", "d_0_7_st_rc_sp", "a_0_23_st_rc_sp", "b_0_15_st_rc_sp"},
		new string[] {"b_0_25_st_rc_sp", "a_0_39_st_rc_SP_60", "a_0_40_st_rc_SP_80", "e_3_32_st_rc_sp_fl",
			"e_0_33_st_rc_sp_rl", "a_0_38_st_rc_SP_100", "a_0_37_ST_rc_sp", "e_4_31_st_rc_sp_fr", "e_1_30_st_rc_sp_rr",
			"b_0_24_ST_rc_sp", "a_0_36_st_rc_sp", "a_0_35_st_rc_sp", "h_1_7_ST_rc_sp_rr", "h_6_6_st_rc_sp_fr", "e_5_29_st_rc_sp_fl",
			"e_1_28_st_rc_sp_rl", "a_0_34_ST_rc_sp", "a_0_33_st_rc_SP_80", "e_4_27_st_rc_sp_fr",
			"e_0_26_st_rc_sp_rr", "a_0_32_st_rc_sp", "c_0_1_st_rc_sp_fr"},
		new string[] {"b_0_32_st_rc_sp", "a_0_52_st_rc_sp", "a_0_51_st_rc_SP_80", "h_5_0_ST_rc_sp_fl", "b_0_13_st_rc_SP_120", "e_0_16_st_rc_sp_rl",
			"b_0_12_ST_rc_sp", "b_0_2_st_rc_SP_80", "a_0_22_ST_rc_sp", "e_3_15_st_rc_sp_fl", "d_0_6_ST_rc_sp", "d_0_5_st_rc_SP_60",
			"d_0_4_ST_rc_sp", "e_0_14_st_rc_sp_rl", "a_0_20_st_rc_SP_50", "a_0_19_st_rc_sp", "b_0_11_ST_rc_sp",
			"a_0_18_st_rc_SP_80", "e_2_12_st_rc_sp_fr", "h_6_5_st_rc_sp_fl", "h_1_4_st_rc_sp_rr", "e_0_10_st_rc_sp_fr",
			"b_0_10_ST_rc_SP_60", "e_0_9_st_rc_sp_rl", "a_0_17_st_rc_sp", "h_1_3_st_rc_sp_fr", "e_0_40_st_rc_sp_fr", "b_0_33_st_rc_sp"},
		new string[] {"e_0_40_st_rc_sp_rl", "h_1_3_ST_rc_sp_fr", "a_0_17_st_rc_SP_40", "e_2_9_st_rc_sp_fr", "b_0_10_st_rc_sp",
			"e_2_10_st_rc_sp_fr", "h_6_4_st_rc_sp_fr", "e_3_11_st_rc_sp_fl", "d_0_3_ST_rc_sp", "e_0_13_st_rc_sp_rl", 
			"a_0_21_st_rc_sp", "e_3_17_st_rc_sp_fl", "d_0_7_ST_rc_sp", "e_3_18_st_rc_sp_fl", "d_0_8_st_rc_sp", "a_0_25_st_rc_sp",
			"b_0_17_st_rc_sp", "b_3_9_st_rc_sp", "h_1_5_st_rc_sp_fr", "a_2_23_st_rc_sp", "b_4_15_st_rc_sp",
			"a_2_24_st_rc_sp", "b_4_16_st_rc_sp", "e_0_12_st_rc_sp_fr"},
		new string[] {"c_0_0_st_rc_sp_fl", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl",
			"e_0_1_st_rc_sp_rl", "h_3_1_ST_rc_sp_fl", "a_0_2_st_rc_SP_80", "e_2_2_st_rc_sp_fr", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120",
			"e_2_3_st_rc_sp_fr", "h_4_2_ST_rc_sp_fl", "a_0_5_st_rc_SP_40", "a_0_6_st_rc_SP_60", "c_0_1_ST_rc_sp_fr", "e_4_21_st_rc_sp_fr",
			"d_0_9_ST_rc_sp", "e_1_25_st_rc_sp_rr", "a_0_26_st_rc_SP_40", "a_0_27_st_rc_sp", "e_3_19_st_rc_sp_fl", "e_4_22_st_rc_sp_fr",
			"e_3_20_st_rc_sp_fl", "e_1_23_st_rc_sp_fr", "e_2_24_st_rc_sp_fr", "d_0_10_st_rc_sp", "a_2_31_st_rc_sp", "a_2_30_st_rc_sp",
			"a_2_28_st_rc_sp", "a_2_29_st_rc_sp", "b_0_19_st_rc_sp", "b_0_20_st_rc_sp", "b_0_18_st_rc_sp", "b_0_23_st_rc_sp",
			"b_0_22_st_rc_sp", "b_0_21_st_rc_sp", "b_4_3_st_rc_sp", "e_0_52_st_rc_sp_fr"},
		new string[] {"b_0_34_st_rc_sp", "a_0_54_st_rc_sp", "a_0_53_st_rc_SP_60", "b_0_28_ST_rc_sp",
			"e_3_38_st_rc_sp_fl", "d_0_12_ST_rc_sp", "e_0_39_st_rc_sp_rl", "b_0_27_ST_rc_SP_80", "e_3_36_st_rc_sp_fl", "d_0_11_st_rc_sp",
			"e_0_37_st_rc_sp_rl", "a_0_41_st_rc_sp", "e_2_34_st_rc_sp_fr", "e_0_35_st_rc_sp_rr", "b_0_26_ST_rc_SP_50", "c_0_0_st_rc_sp_rl",
			"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl", "e_0_1_st_rc_sp_rl", "h_6_1_ST_rc_sp_fl",
			"a_0_2_st_rc_SP_80", "e_2_2_st_rc_sp_fr", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120", "e_0_3_st_rc_sp_fr", "h_6_2_ST_rc_sp_fl", "b_0_3_st_rc_sp"},
		new string[] {"c_0_0_st_rc_sp_fr", "a_0_11_st_rc_sp", "a_0_12_st_rc_SP_60", "e_2_6_st_rc_sp_fr", "d_0_1_st_rc_SP_80",
			"b_0_5_ST_rc_sp", "b_0_6_st_rc_SP_100", "a_0_13_st_rc_sp", "a_0_14_st_rc_SP_120", "e_3_7_st_rc_sp_fl", "d_0_2_ST_rc_sp",
			"e_0_8_st_rc_sp_rl", "a_0_15_st_rc_sp", "b_0_7_ST_rc_sp", "b_0_8_st_rc_SP_80", "a_0_16_ST_rc_sp", "h_6_3_ST_rc_sp_rl",
			"a_0_17_st_rc_SP_60", "e_3_9_st_rc_sp_fl", "b_0_9_ST_rc_sp", "a_0_49_st_rc_SP_40", "a_0_50_st_rc_sp", "b_0_31_st_rc_sp"},
		new string[] {"b_0_25_st_rc_sp", "a_0_39_st_rc_SP_60", "a_0_40_st_rc_SP_80", "e_3_32_st_rc_sp_fl",
			"e_0_33_st_rc_sp_rl", "a_0_38_st_rc_SP_100", "a_0_37_ST_rc_sp", "e_4_31_st_rc_sp_fr", "e_1_30_st_rc_sp_rr",
			"b_0_24_ST_rc_sp", "a_0_36_st_rc_sp", "a_0_35_st_rc_sp", "h_1_7_ST_rc_sp_rr", "h_6_6_st_rc_sp_fr", "e_5_29_st_rc_sp_fl",
			"e_1_28_st_rc_sp_rl", "a_0_34_ST_rc_sp", "a_0_33_st_rc_SP_80", "e_4_27_st_rc_sp_fr",
			"e_0_26_st_rc_sp_rr", "a_0_32_st_rc_sp", "a_0_55_st_rc_sp", "a_0_56_st_rc_sp", "e_4_21_st_rc_sp_fr", "d_0_9_ST_rc_sp", "e_1_25_st_rc_sp_rr", "a_0_26_st_rc_SP_40", "a_0_27_st_rc_sp",
			"b_0_21_st_rc_sp", "b_0_3_st_rc_sp", "e_0_52_st_rc_sp_fr", "e_3_19_st_rc_sp_fl", "e_1_22_st_rc_sp_fr", "e_3_20_st_rc_sp_fl",
			"e_1_23_st_rc_sp_fr", "e_2_24_st_rc_sp_fr", "d_0_10_st_rc_sp", "a_2_31_st_rc_sp", "a_2_30_st_rc_sp", 
			"a_2_28_st_rc_sp", "a_2_29_st_rc_sp", "b_0_19_st_rc_sp", "b_0_20_st_rc_sp", "b_0_18_st_rc_sp", "b_0_23_st_rc_sp", "b_0_22_st_rc_sp"},
		new string[] {"c_0_0_st_rc_sp_fr", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl",
			"e_0_1_st_rc_sp_rl", "h_6_1_ST_rc_sp_fl", "a_0_2_st_rc_SP_80", "e_2_2_st_rc_sp_fr", "a_2_3_st_rc_sp", "a_0_4_st_rc_SP_120",
			"e_2_3_st_rc_sp_fr", "h_4_2_ST_rc_sp_fr", "a_0_5_st_rc_SP_40", "a_0_6_st_rc_SP_60", "c_0_1_ST_rc_sp_fr", "b_3_3_st_rc_sp",
			"b_0_1_st_rc_sp", "b_4_35_st_rc_sp", "e_3_52_st_rc_sp_fl", "e_4_51_st_rc_sp_fr", "e_0_50_st_rc_sp_rr", "a_0_48_st_rc_sp",
			"c_0_2_st_rc_sp_rr", "e_4_48_st_rc_sp_fr", "e_1_49_st_rc_sp_rr", "a_0_47_st_rc_sp", "e_3_47_st_rc_sp_fl", "d_0_13_st_rc_sp",
			"e_0_46_st_rc_sp_rl", "a_0_46_st_rc_SP_40", "e_2_44_st_rc_sp_fr", "e_0_45_st_rc_sp_rr", "a_0_45_st_rc_SP_120", 
			"b_0_0_ST_rc_sp", "d_0_1_ST_rc_SP_80", "e_0_6_st_rc_sp_rr", "a_0_12_st_rc_SP_100", "a_0_11_st_rc_SP_80"},
		new string[] {"e_0_37_st_rc_sp_fr", "a_0_41_st_rc_sp", "e_2_34_st_rc_sp_fr", "e_0_35_st_rc_sp_rr", "b_0_26_ST_rc_SP_50", "c_0_0_st_rc_sp_fr",
			"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_2_0_st_rc_sp_fl", "e_0_1_st_rc_sp_rl", "h_6_1_ST_rc_sp_fl",
			"a_0_2_st_rc_SP_80", "e_3_2_st_rc_sp_fl", "a_2_3_st_rc_sp", "a_0_4_st_rc_sp", "e_0_3_st_rc_sp_fr", "h_1_2_st_rc_sp_fl",
			"b_0_1_ST_rc_sp", "a_0_7_st_rc_SP_100", "a_0_8_st_rc_SP_100", "e_3_4_st_rc_sp_fl", "d_0_0_ST_rc_SP_80",
			"e_0_5_st_rc_sp_rl", "a_0_9_st_rc_SP_60", "a_0_10_st_rc_SP_40", "b_0_4_st_rc_sp", "e_0_36_st_rc_sp_fl", "d_0_11_st_rc_sp"},
		new string[] {"b_0_34_st_rc_sp", "a_0_54_st_rc_sp", "a_0_53_st_rc_SP_60", "b_0_28_ST_rc_sp",
			"e_3_38_st_rc_sp_fl", "d_0_12_ST_rc_sp", "e_0_39_st_rc_sp_rl", "b_0_27_ST_rc_SP_80", "e_3_36_st_rc_sp_fl", "d_0_11_st_rc_sp",
			"e_0_37_st_rc_sp_rl", "a_0_41_st_rc_sp", "e_2_34_st_rc_sp_fr", "e_0_35_st_rc_sp_rr", "b_0_26_ST_rc_SP_50", "c_0_0_st_rc_sp_rl",
			"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_3_0_st_rc_sp_fl", "e_0_1_st_rc_sp_rl", "h_3_1_ST_rc_sp_fl",
			"a_0_2_st_rc_SP_80", "e_2_2_st_rc_sp_fr", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120", "e_2_3_st_rc_sp_fr", "h_6_2_ST_rc_sp_fl",
			"b_3_3_st_rc_sp", "e_0_52_st_rc_sp_fr", "a_0_5_st_rc_SP_40", "a_0_6_st_rc_SP_60", "c_0_1_ST_rc_sp_fr", "b_0_21_st_rc_sp",
			"e_4_21_st_rc_sp_fr", "d_0_9_ST_rc_sp", "e_1_25_st_rc_sp_rr", "a_0_26_st_rc_SP_40", "a_0_27_st_rc_sp", "e_3_19_st_rc_sp_fl", "e_1_22_st_rc_sp_fr", "e_3_20_st_rc_sp_fl",
			"e_1_23_st_rc_sp_fr", "e_2_24_st_rc_sp_fr", "d_0_10_st_rc_sp", "a_2_31_st_rc_sp", "a_2_30_st_rc_sp", 
			"a_2_28_st_rc_sp", "a_2_29_st_rc_sp", "b_0_19_st_rc_sp", "b_0_20_st_rc_sp", "b_0_18_st_rc_sp", "b_0_23_st_rc_sp", "b_0_22_st_rc_sp"},
		new string[] {"e_0_32_st_rc_sp_fl", "e_0_33_st_rc_sp_fr", "a_0_38_st_rc_SP_100",
			"a_0_37_ST_rc_SP_80", "e_4_31_st_rc_sp_fr", "e_1_30_st_rc_sp_rr", "b_0_24_ST_rc_sp", "a_0_36_st_rc_sp", "a_0_35_st_rc_sp",
			"h_1_7_ST_rc_sp_rr", "h_6_6_st_rc_sp_fr", "e_5_29_st_rc_sp_fl", "e_1_28_st_rc_sp_rl", "a_0_34_ST_rc_sp",
			"a_0_33_st_rc_SP_80", "e_4_27_st_rc_sp_fr", "e_0_26_st_rc_sp_rr", "a_0_32_st_rc_sp", "c_0_1_st_rc_sp_rr", "h_6_2_ST_rc_sp_rr",
			"a_0_5_st_rc_SP_40", "a_0_6_st_rc_sp", "c_0_0_st_rc_sp_fr",			
			"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "e_0_0_st_rc_sp_rl", "e_3_1_st_rc_sp_fl", "h_6_1_ST_rc_sp_rr",
			"a_0_2_st_rc_SP_80", "e_0_2_st_rc_sp_rl", "a_0_3_st_rc_sp", "a_0_4_st_rc_SP_120",
			"e_0_3_st_rc_sp_rl"},
		new string[] {"a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "c_0_0_ST_rc_sp_fl", "a_0_11_st_rc_SP_80",
			"a_0_12_st_rc_SP_100", "e_0_6_st_rc_sp_rr", "d_0_1_ST_rc_SP_80", "b_0_0_ST_rc_sp", "b_4_5_St_rc_sp",
			"a_0_45_st_rc_SP_120", "e_0_45_st_rc_sp_rl", "e_2_44_st_rc_sp_fl", "a_0_46_st_rc_SP_40", "e_0_46_st_rc_sp_rl",
			"d_0_13_st_rc_sp", "e_3_47_st_rc_sp_fl", "a_0_47_st_rc_sp", "e_1_49_st_rc_sp_rr", "e_4_48_st_rc_sp_fr",
			"c_0_2_st_rc_sp_rr", "a_0_48_ST_rc_SP_100", "e_0_50_st_rc_sp_fr", "e_1_51_st_rc_sp_rl", "e_0_52_st_rc_sp_rr", 
			"h_3_2_ST_rc_sp_fl", "e_2_3_st_rc_sp_fr", "a_0_4_ST_rc_sp", "a_2_3_st_rc_sp", "e_2_2_st_rc_sp_fr",
			"a_0_5_st_rc_SP_40", "a_0_6_st_rc_sp", "c_0_1_st_rc_sp_fr", "e_2_0_st_rc_sp_fr", "e_0_1_st_rc_sp_rr", "h_6_1_ST_rc_sp_fl", "a_0_2_st_rc_SP_80", "e_4_21_st_rc_sp_fr",
			"d_0_9_ST_rc_sp", "e_1_25_st_rc_sp_rr", "a_0_26_st_rc_SP_40", "a_0_27_st_rc_sp", "e_0_19_st_rc_sp_fr", "e_1_22_st_rc_sp_fr", "b_0_1_st_rc_sp", "b_3_3_st_rc_sp"}, 
		new string[] {"e_0_32_st_rc_sp_fl", "e_0_33_st_rc_sp_fr", "e_0_0_st_rc_sp_rl", "e_3_1_st_rc_sp_fl", "h_6_1_ST_rc_sp_rr", 
			"a_0_38_st_rc_SP_100",
			"a_0_37_ST_rc_SP_100", "e_4_31_st_rc_sp_fr", "e_1_30_st_rc_sp_rr",
			"b_0_24_ST_rc_sp", "a_0_36_st_rc_sp", "a_0_35_st_rc_sp", "h_6_7_ST_rc_sp_rr", "h_6_6_st_rc_sp_fr", "e_5_29_st_rc_sp_fl",
			"e_1_28_st_rc_sp_rl", "a_0_34_ST_rc_sp", "a_0_33_st_rc_SP_80", "e_4_27_st_rc_sp_fr", "e_0_26_st_rc_sp_rr",
			"a_0_32_st_rc_sp", "c_0_1_st_rc_sp_rr", "b_0_1_st_rc_sp", "b_0_3_st_rc_sp",
			"a_0_2_st_rc_SP_80", "a_0_0_st_rc_SP_60", "a_0_1_st_rc_sp", "c_0_0_ST_rc_sp_fl", "a_0_11_st_rc_SP_80",
			"a_0_12_st_rc_SP_100", "e_3_6_st_rc_sp_fl", "d_0_1_ST_rc_SP_80", "b_0_0_ST_rc_sp", "b_3_5_St_rc_sp",
			"a_0_45_st_rc_SP_120", "e_3_45_st_rc_sp_fl", "e_0_44_st_rc_sp_rl", "a_0_46_st_rc_SP_40", "e_3_46_st_rc_sp_fl",
			"d_0_13_st_rc_sp", "e_0_47_st_rc_sp_rl", "a_0_47_st_rc_sp", "e_4_49_st_rc_sp_fr", "e_1_48_st_rc_sp_rr",
			"c_0_2_st_rc_sp_fl", "a_0_48_ST_rc_SP_100", "e_0_50_st_rc_sp_fl", "e_1_51_st_rc_sp_rl", "e_0_52_st_rc_sp_rr",
			 "h_6_2_ST_rc_sp_rr", "e_0_3_st_rc_sp_rl", "a_0_4_ST_rc_sp", "a_0_3_st_rc_sp", "e_0_2_st_rc_sp_rl", 
			"a_0_5_st_rc_SP_40", "a_0_6_st_rc_sp", "c_0_1_st_rc_sp_fr"},
		new string[]{ "", "", "", "", "",
			"", "", "", "", "", "", "", "", "", "",
		}
	};

	/// <summary>
	/// Builds the track once when the component starts. loadTrack then destroys the placeholders it
	/// reads from.
	/// </summary>
	void Start () {
		loadTrack ();
	}

	/// <summary>
	/// Walks the selected row in order, instantiating and configuring one piece per code, then
	/// removes the placeholders.
	/// </summary>
	public void loadTrack(){
		carGameplay = GetComponent<CarGameplay> ();
		loadTrain = GetComponent<LoadTrain> ();


		// currentlevel is treated as 1-based: level 1 reads levelSuffle[0]. The shuffled value
		// must be a valid row index into trackT.
		int ii = loadTrain.levelSuffle [carGameplay.currentlevel - 1];
		// Pieces are created in row order. Placement depends only on each code's slot, so the
		// order mainly decides the order of creation and setup calls.
		for (int i = 0; i < trackT[ii].Length; i++) {
			GameObject a2;
			// For example, "a_0_0_st_rc_SP_60" splits into seven fields: a, 0, 0, st, rc, SP, 60.
			string[] s = trackT [ii] [i].Split ('_');
			// Maps the letter to a holder index: a→0 through g→6. Any other letter, including h,
			// falls through to 7.
			int ttp = s[0] == "a" ? 0 : s[0] == "b" ? 1 : s[0] == "c" ? 2 : s[0] == "d" ? 3 : s[0] == "e" ? 4 : s[0] == "f" ? 5 : s[0] == "g" ? 6 : 7;

			// Picks the prefab array with the same chain of letter tests, so h and any unknown
			// letter both use array h.
			tt = s[0] == "a" ? this.a : s[0] == "b" ? this.b : s[0] == "c" ? this.c : s[0] == "d" ? this.d 
				: s[0] == "e" ? this.e : s[0] == "f" ? this.f : s[0] == "g" ? this.g : this.h;

			// Logs the letter and holder index for every entry.
			Debug.Log (s[0] +" " + ttp);

			// Clones prefab tt[s[1]] at the world position and rotation of child s[2] of holder
			// ttp. For "e_3_0_…", that is e[3] placed at child 0 of trackpathNumber[4]. No parent
			// is given, so the clone is not a child of the holder and survives its destruction.
			a2 = Instantiate (tt [int.Parse (s [1])], trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).transform.position,
				trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).transform.rotation) as GameObject;
			// Copies the slot's local scale but forces x positive, so a mirrored slot with scale
			// (-1,1,1) yields a piece with scale (1,1,1). The y and z values are kept as they are.
			Vector3 v = new Vector3 (Mathf.Abs (trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).transform.localScale.x), trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).transform.localScale.y, trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).transform.localScale.z);

			// Gives the piece the slot's name, so placed pieces can be told apart by slot rather
			// than by prefab.
			a2.name = trackpathNumber[ttp].transform.GetChild (int.Parse (s [2])).gameObject.name;

			// The piece has no parent, so this local scale acts directly as its scale in the
			// world.
			a2.transform.localScale = v;
			// Every prefab used here must carry a Stoper component; otherwise GetComponent returns
			// null and the next line throws.
			Stoper t1 = a2.GetComponent<Stoper> ();

			// Only the exact text "ST" sets the stop flag. "a_0_0_st_rc_SP_60" gives false, and so
			// does "b_3_5_St_rc_sp".
			t1.stoper = s [3] == "ST" ? true : false;
			// Only the exact text "RC" sets the crossing flag.
			t1.RoadCrossing = s [4] == "RC" ? true : false;
			// Only the exact text "SP" sets the speed-limit flag. It decides below whether field 6
			// is read as a speed for non-curve pieces.
			t1.speedLimit = s [5] == "SP" ? true : false;

			// For c, e and h the seventh field is a drive code, not a speed. These pieces never
			// get a speed material, even when the speed flag is set.
			if (s [0] == "c" || s [0] == "e" || s[0] == "h" ) {
				// Unknown drive codes become DriveType.none. Upper-case "RR" maps to its own
				// value, distinct from "rr".
				a2.GetComponent<Stoper> ().trainDrive = s [6] == "fl" ? DriveType.fl : s [6] == "fr" ? DriveType.fr : s [6] == "rl" ? DriveType.rl 
					: s [6] == "rr" ? DriveType.rr : s [6] == "RR" ? DriveType.RR : DriveType.none;
				
				// c and h pieces are marked dual curves; e pieces are explicitly cleared.
				if(s [0] == "c" || s[0] == "h" ) {
					a2.GetComponent<Stoper> ().dualCurve = true;
				} else {
					a2.GetComponent<Stoper> ().dualCurve = false;     
				} 
			} else {
				// Field 6 is read only when the speed flag is set, so codes such as
				// "a_0_1_st_rc_sp" can have just six fields.
				if (t1.speedLimit) {
					// Keeps the raw text, for example "60", alongside the material index chosen
					// below.
					t1.TrainSpeedLimit = s [6];
					// Maps a speed to a material index: 10→0, 30→1, 40→2, 50→3, 60→4, 80→5, 100→6,
					// 120→7. Any other text gives 8, so "SP_60" yields matNmber 4.
					if (s [6] == "10") {
						t1.matNmber = 0;
					} else if (s [6] == "30") {
						t1.matNmber = 1;
					} else if (s [6] == "40") {
						t1.matNmber = 2;
					} else if (s [6] == "50") {
						t1.matNmber = 3;
					} else if (s [6] == "60") {
						t1.matNmber = 4;
					} else if (s [6] == "80") {
						t1.matNmber = 5;
					} else if (s [6] == "100") {
						t1.matNmber = 6;
					} else if (s [6] == "120") {
						t1.matNmber = 7;
					} else {
						t1.matNmber = 8;
					}
				}
			}

			// Runs after every flag, drive type, speed and material has been set, so the setup
			// sees the final configuration.
			t1.loadIngStopperSetUp ();

		}
		// Must follow the loop, because every placement reads the holders' children.
		deleteExtraTrack ();
	}
	/// <summary>
	/// Destroys every placeholder holder together with its slot children. The placed pieces are
	/// unaffected because they were instantiated without a parent.
	/// </summary>
	public void deleteExtraTrack(){
		for (int i = 0; i < trackpathNumber.Length; i++) {
			Destroy (trackpathNumber [i]);
		}
	}
}
