/*
 * Scripted touches check that the tutorial holds time nearly still, survives a swipe, closes on
 * the given touch, records TutorialShown and stays closed when LevelSelect loads again.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	[Theory]
	[InlineData("tap 960 540")]
	[InlineData("hold")]
	[InlineData("doubletap")]
	public void ATouchAfterTheFadeInDismissesTheTutorialAndASwipeDoesNot(string touch)
	{
		// Touches made during the fade-in leave it open.
		Run("doubletap", touch, "wait 40");
		Assert.True(Scenes.tutorial);
		Assert.Equal(0.0001f, Time.timeScale);

		Run("swipe 30 0", "wait 40");
		Assert.True(Scenes.tutorial);
		Assert.Equal(0.663f, Scenes.tutorial.blackSpriteRenderer.color.a, 3);

		Run(touch, "wait 40");
		Assert.False(Scenes.tutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialShown"));
		Assert.Equal(1f, Time.timeScale);

		Engine.LoadScene("LevelSelect");
		Run("doubletap", "wait 1");
		Assert.False(Scenes.tutorial);
		Assert.Equal(1f, Time.timeScale);
	}
}
