/*
 * Plays whole matches through touches and drops: the round start, wins and losses by dropping a
 * wrestler over the killbox, a third round at one round each, and the round time display.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	[Fact]
	public void ARoundStartsWithTheGongAndABowThenTheWrestlersMayMove()
	{
		Run("doubletap", "wait 1");
		Assert.Contains("Gong", Engine.soundsPlayed);
		Assert.Equal(SumoWrestler.ActionState.Bowing, player.currentActionState);
		Assert.Equal(SumoWrestler.ActionState.Bowing, enemy.currentActionState);
		Assert.True(Scenes.rounds[0].roundText.GetComponent<SpriteRenderer>().enabled);
		Assert.IsType<RoundStartMovementStrategy>(player.movementStrategy);
		// Above 7 at the round's start; once the bow is over, the bar settles at exactly 4.5.
		Assert.True(GameObject.Find("Top Bar").transform.localPosition.y > 7);

		Stage(1);
		Assert.IsType<GroundMovementStrategy>(player.movementStrategy);
		Assert.IsType<GroundMovementStrategy>(enemy.movementStrategy);
		Assert.Equal(SumoWrestler.ActionState.Walking, player.currentActionState);
		Assert.False(Scenes.rounds[0].roundText.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(4.5f, GameObject.Find("Top Bar").transform.localPosition.y);
	}

	[Fact]
	public void TwoWonRoundsWinTheMatchAndUnlockTheStagesAchievement()
	{
		Stage(1);
		Drop(enemy);
		// Two waits are enough for the dropped enemy to be hidden and for the round to go to the
		// player.
		Run("wait 2");
		Assert.True(enemy.isHidden);
		Assert.True(Scenes.youWin.activeSelf);
		Assert.True(Scenes.rounds[0].didWinRound());
		Assert.True(Scenes.rounds[0].roundTime.activeSelf);

		// These 95 waits cover the pause before round two; the next 95 wait out its bow before the
		// second drop.
		Run("wait 95");
		Assert.False(enemy.isHidden);
		Assert.Equal(SumoWrestler.ActionState.Bowing, enemy.currentActionState);
		Assert.True(Scenes.rounds[1].roundText.GetComponent<SpriteRenderer>().enabled);

		Run("wait 95");
		Drop(enemy);
		Run("wait 2");
		Assert.True(Scenes.roundController.backgroundMusic.mute);
		Assert.True(Scenes.roundController.staminaBarsAnimator.GetBool("RemoveBars"));
		Run("wait 185");
		Assert.True(Scenes.results.activeSelf);
		Assert.Equal(SumoWrestler.ActionState.Winning, player.currentActionState);
		Assert.Equal(0f, player.transform.position.x, 1);
		Assert.Equal(0f, player.transform.position.y);
		Assert.Contains("Achievement reported: ACHIEVEMENT_ID_A_BIGGER_SPLASH", console.ToString());
	}

	[Fact]
	public void TwoLostRoundsLoseTheMatch()
	{
		Stage(1);
		Drop(player);
		Run("wait 2");
		Assert.True(Scenes.youLose.activeSelf);
		Run("wait 95");
		Drop(player);
		Run("wait 2");
		Assert.Contains("Losing", Engine.soundsPlayed);
		Run("wait 95");
		Assert.True(Scenes.results.activeSelf);
		Assert.False(Scenes.roundController.resultWinText.activeSelf);
		Assert.NotEqual(SumoWrestler.ActionState.Winning, player.currentActionState);
		Assert.Contains("Achievement reported: ACHIEVEMENT_ID_SLEEPING_WITH_THE_FISHES", console.ToString());
	}

	[Fact]
	public void TheMatchGoesOnUntilOneSideHasTwoRounds()
	{
		Stage(1);
		Drop(enemy);
		// 190 waits cover about the same span as the 2, 95 and 95 waits above: the fall, the pause
		// and the next bow.
		Run("wait 190");
		Drop(player);
		Run("wait 97");
		Assert.False(Scenes.results.activeSelf);
		// With one round each, a third round starts instead of the results.
		Assert.True(Scenes.rounds[2].roundText.GetComponent<SpriteRenderer>().enabled);
		Run("wait 95");
		Drop(enemy);
		Run("wait 185");
		Assert.True(Scenes.results.activeSelf);
		Assert.Equal(SumoWrestler.ActionState.Winning, player.currentActionState);
	}

	[Theory]
	[InlineData(725.4f, "1205")]
	[InlineData(83f, "0123")]
	public void TheRoundTimeShowsAsMinutesAndSecondsDigits(float seconds, string digits)
	{
		Stage(1, bow: false);
		Round round = Scenes.rounds[0];
		// Sets the private timer by reflection, so renaming that field breaks this test.
		typeof(Round).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(round, seconds);
		round.EndRound(true);
		// The digit sprites are read depth first, minutes then seconds: 725.4 s is 12 min 5.4 s,
		// giving 1205 with the fraction dropped, and 83 s gives 0123.
		Assert.Equal(digits, string.Concat(round.roundTime.GetComponentsInChildren<SpriteRenderer>().Select(d => d.sprite.name)));
	}
}
