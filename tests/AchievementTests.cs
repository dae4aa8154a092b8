/*
 * Checks the achievement manager through its console lines: it signs in after the stage picker's
 * first frame, reports and the achievements list go out only while signed in, repeated unlocks and
 * flushes print one line, and screenshots and stored counters behave as named.
 */
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	static GPAchievementManager achievements { get { return GPAchievementManager.Instance; } }

	/// <summary>
	/// Counts occurrences by splitting: text found twice yields three pieces, so the count is the
	/// number of pieces minus one.
	/// </summary>
	int Count(string text)
	{
		return console.ToString().Split(text).Length - 1;
	}

	[Fact]
	public void TheStagePickerSignsInOnce()
	{
		Assert.False(achievements.Authenticated);
		Run("wait 1");
		Assert.True(achievements.Authenticated);
		Stage(1, bow: false);
		Engine.LoadScene("LevelSelect");
		Run("wait 1");
		Assert.Equal(1, Count("Login successful!"));
		Assert.Equal(1, Count("Ignoring repeated call to Authenticate()."));
	}

	[Fact]
	public void AchievementsAreReportedOnceAndOnlyWhileSignedIn()
	{
		achievements.UnlockAchievement(Achievements.KAMIKAZE);
		// These two steps, given while signed out, are kept: with the three added after signing
		// in, the flush reports 5.
		achievements.IncrementAchievement(Achievements.SLIPPERY_SLOPE, 2);
		achievements.FlushAchievements();
		achievements.ShowAchievementsUI();
		// The empty console also shows that loading the stage picker printed nothing before its
		// first frame.
		Assert.Equal("", console.ToString());

		Run("wait 1");
		achievements.UnlockAchievement(Achievements.KAMIKAZE);
		achievements.UnlockAchievement(Achievements.KAMIKAZE);
		achievements.IncrementAchievement(Achievements.SLIPPERY_SLOPE, 3);
		achievements.FlushAchievements();
		achievements.FlushAchievements();
		Assert.Equal(1, Count("Achievement reported: ACHIEVEMENT_ID_KAMIKAZE 100%"));
		Assert.Equal(1, Count("Achievement incremented:"));
		Assert.Equal(1, Count("Achievement incremented: ACHIEVEMENT_ID_SLIPPERY_SLOPE 5 steps"));
		achievements.ShowAchievementsUI();
		Assert.Equal(1, Count("Achievements:"));

		achievements.SignOut();
		Assert.False(achievements.Authenticated);
		achievements.ShowAchievementsUI();
		Assert.Equal(1, Count("Achievements:"));
	}

	[Fact]
	public void AScreenshotIsCapturedAtScreenSize()
	{
		achievements.CaptureScreenshot();
		Assert.Contains("Captured screen: Texture2D 1920x1080", console.ToString());
	}

	[Fact]
	public void AMissingCounterCountsUpFromZero()
	{
		PlayerPrefsHelper.IncInt("Matches");
		Assert.Equal(1, PlayerPrefs.GetInt("Matches"));
		PlayerPrefsHelper.IncInt("Matches");
		Assert.Equal(2, PlayerPrefs.GetInt("Matches"));
	}
}
