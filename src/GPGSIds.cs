/// <summary>
/// Nine achievement identifier constants with lowercase names prefixed achievement_. Each value
/// equals a constant in Achievements; for instance, achievement_its_a_slippery_slope and
/// SLIPPERY_SLOPE hold the same string. Code can therefore name an achievement through either class
/// and get the same identifier.
/// </summary>
public static class GPGSIds
{
	public const string achievement_a_small_step_for_me = "ACHIEVEMENT_ID_A_SMALL_STEP_FOR_ME";
	public const string achievement_al_gore_was_right = "ACHIEVEMENT_ID_AL_GORE_WAS_RIGHT";
	public const string achievement_a_bigger_splash = "ACHIEVEMENT_ID_A_BIGGER_SPLASH";
	public const string achievement_its_a_slippery_slope = "ACHIEVEMENT_ID_SLIPPERY_SLOPE";
	public const string achievement_kamikaze = "ACHIEVEMENT_ID_KAMIKAZE";
	public const string achievement_sleeping_with_the_fishes = "ACHIEVEMENT_ID_SLEEPING_WITH_THE_FISHES";
	public const string achievement_is_that_you_matt_kowalski = "ACHIEVEMENT_ID_IS_THAT_YOU_MATT_KOWALSKI";
	public const string achievement_manfred_would_be_proud = "ACHIEVEMENT_ID_WOULD_BE_PROUD";
	public const string achievement_ice_ice_baby = "ACHIEVEMENT_ID_ICE_ICE_BABY";
}
