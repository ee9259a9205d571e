/*
 * Sound names and sound-group IDs shared by gameplay scripts; footstep groups are chosen per
 * ground type, and CAPPED_ID names the shared cap for capped effects.
 */
using UnityEngine;

public static class GAMESounds {
	
	public static string partialCombo = "ascending_cut";
	public static string completedCombo = "ascending";
	
	public static string footstepsFloorGroup = "FootstepsFloor";
	public static string footstepsGroundGroup = "FootstepsGround";
	public static string footstepsGrassGroup = "FootstepsGrass";
	
	public static string CAPPED_ID = "gameSounds";
	
	public static string goldSound = "gold_sound";
	public static string gemSound = "collectible_2";
}
