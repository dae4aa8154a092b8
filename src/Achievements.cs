/*
 * Nine achievement identifier strings kept as compile-time constants. Player.Win unlocks the
 * water, ice, space or air one through GPAchievementManager, picked by the loaded level name. Each
 * value equals the matching GPGSIds constant, so either class yields the same identifier.
 */
using UnityEngine;

public static class Achievements {
	public const string A_BIGGER_SPLASH = "ACHIEVEMENT_ID_A_BIGGER_SPLASH"; //water
	public const string ICE_ICE_BABY   = "ACHIEVEMENT_ID_ICE_ICE_BABY"; //ice
	public const string AL_GORE_WAS_RIGHT = "ACHIEVEMENT_ID_AL_GORE_WAS_RIGHT";
	public const string MANFRED_WOULD_BE_PROUD = "ACHIEVEMENT_ID_WOULD_BE_PROUD"; //air
	public const string A_SMALL_STEP_FOR_ME = "ACHIEVEMENT_ID_A_SMALL_STEP_FOR_ME"; //space
	public const string KAMIKAZE = "ACHIEVEMENT_ID_KAMIKAZE";
	public const string IS_THAT_YOU_MATT_KOWALSKI = "ACHIEVEMENT_ID_IS_THAT_YOU_MATT_KOWALSKI";
	public const string SLIPPERY_SLOPE = "ACHIEVEMENT_ID_SLIPPERY_SLOPE";
	public const string SLEEPING_WITH_THE_FISHES = "ACHIEVEMENT_ID_SLEEPING_WITH_THE_FISHES";
}
