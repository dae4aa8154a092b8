/*
 * Drives the stage picker: moving the choice with swipes and arrow taps, its opening animation,
 * and the results screen's return button.
 */
using UnityEngine;
using Xunit;

public class StagePickerTests : GameTest
{
	static Color Colour(string miniature) { return GameObject.Find(miniature).GetComponent<SpriteRenderer>().color; }

	[Fact]
	public void SwipesAndArrowsPickTheStageWithinOneToFourAndADoubleTapLoadsIt()
	{
		Run("swipe 30 0");
		// A right swipe at stage 1 changes nothing, so the background has no state yet.
		Assert.Null(Scenes.background.currentState);
		Run("wait 20", "swipe -30 0");
		Assert.Equal("Level1-2", Scenes.background.currentState);
		Assert.Equal(1f, Colour("Miniature 2").r);
		Assert.Equal(0.49019608f, Colour("Miniature 1").r);
		// Traced: the right arrow moves 2 to 3, a swipe 3 to 4, and the next swipe stays at 4;
		// then the left arrow gives 4 to 3 and a right swipe 3 to 2, so stage 2 loads.
		Run("wait 20", "tap 1770 540", "wait 20", "swipe -30 0", "wait 20", "swipe -30 0");
		Assert.Equal("Level3-4", Scenes.background.currentState);
		Run("wait 20", "tap 150 540", "wait 20", "swipe 30 0");
		Assert.Equal("Level3-2", Scenes.background.currentState);

		GameObject loading = Scenes.loading;
		Run("doubletap");
		Assert.True(loading.activeSelf);
		Assert.Equal("LevelIce", Application.loadedLevelName);
	}

	[Fact]
	public void TheBarsGrowAfterHalfASecondAndTheLogoFadesAfterOneAndAHalf()
	{
		GameObject logo = GameObject.Find("Logo"), bars = GameObject.Find("Bars");
		Run("wait 25");
		Assert.Equal(0f, bars.transform.localScale.y);
		Run("wait 10");
		Assert.True(bars.transform.localScale.y > 0);
		Run("wait 50");
		Assert.Equal(1f, logo.transform.localScale.x);
		Run("wait 10");
		Assert.True(logo.transform.localScale.x < 1);
		Assert.True(logo.GetComponent<SpriteRenderer>().color.a < 1);
	}

	[Fact]
	public void TheReturnButtonGoesBackToTheStagePickerAndATapBesideItDoesNothing()
	{
		Stage(1, bow: false);
		Drop(enemy);
		Run("wait 100");
		Drop(enemy);
		Run("wait 185");
		Assert.True(Scenes.results.activeSelf);
		Run("tap 100 100");
		Assert.Equal("LevelWater", Application.loadedLevelName);
		GameObject loading = Scenes.loading;
		// On the 1920 by 1080 screen, (960, 130) hits the button; (100, 100) beside it left the
		// stage loaded.
		Run("tap 960 130");
		Assert.True(loading.activeSelf);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}
}
