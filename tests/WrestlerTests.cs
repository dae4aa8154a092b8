/*
 * Drives stage 1 with scripted swipes, taps and waits to check wrestler stamina costs,
 * regeneration and caps, the push and its camera freeze, jumping and landing, falling off, dazing,
 * and the computer opponent's choices. The last tests call MovementManager and the strategy
 * objects directly to show which actions each one lets through. Many tests first drain the enemy's
 * stamina so that its own moves leave the player's measured state alone.
 */
using UnityEngine;
using Xunit;

public class WrestlerTests : GameTest
{
	[Fact]
	public void SwipesWalkAndJumpForTenStaminaAndNoJumpStartsMidAir()
	{
		Stage(1);
		// Left with no stamina, the enemy stays out of the player's way for the rest of the test.
		enemy.UseStamina(100);
		Place(player, 2);
		Run("swipe -30 0");
		Assert.Equal(Direction.West, player.GetComponent<WalkMovement>().walkingDirection);
		Run("swipe 30 0");
		Assert.Equal(Direction.East, player.GetComponent<WalkMovement>().walkingDirection);

		// A jump costs 10, taking 100 down to 90.
		Run("swipe -15 15");
		Assert.Equal(SumoWrestler.ActionState.Jumping, player.currentActionState);
		Assert.Equal(Direction.West, player.GetComponent<JumpMovement>().direction);
		Assert.Equal(90f, player.GetStamina(), 2);
		// Three frames regenerate 0.67, and the upward swipe in mid-air charges nothing, so no
		// second jump starts.
		Run("wait 3", "swipe 0 30");
		Assert.Equal(90.67f, player.GetStamina(), 2);
		Assert.True(player.staminaBarFill.fillAmount < 1);

		// Sixty frames refill stamina to the 100 cap and the bar with it.
		Run("wait 60");
		Assert.Equal(100f, player.GetStamina());
		Assert.Equal(1f, player.staminaBarFill.fillAmount, 2);

		// This leaves 9.5, below the 10 a jump needs, so the swipe walks instead, and only
		// regeneration changes stamina.
		player.UseStamina(90.5f);
		Run("swipe 0 30");
		Assert.Equal(SumoWrestler.ActionState.Walking, player.currentActionState);
		Assert.Equal(9.67f, player.GetStamina(), 2);
	}

	[Fact]
	public void ADoubleTapOutOfRangeCostsFifteenStaminaAndMovesNothing()
	{
		Stage(1);
		float enemyX = enemy.transform.position.x;
		// The push is paid for even with no enemy in reach: 100 - 15 = 85.
		Run("doubletap");
		Assert.Equal(SumoWrestler.ActionState.Pushing, player.currentActionState);
		Assert.Equal(85f, player.GetStamina(), 2);
		Run("wait 30");
		Assert.Equal(enemyX, enemy.transform.position.x, 1);
		Assert.Null(GameObject.Find("HitBubble(Clone)"));
	}

	[Fact]
	public void ADoubleTapInRangeShovesTheEnemyShowsTheHitBubbleAndFreezesTheCamera()
	{
		Stage(1);
		enemy.UseStamina(100);
		// Two units away is within push reach.
		Place(enemy, player.transform.position.x + 2);
		Run("doubletap", "wait 1");
		Assert.NotNull(GameObject.Find("HitBubble(Clone)"));
		// The hit slows game time to 0.05 for the freeze.
		Assert.Equal(0.05f, Time.timeScale);
		Run("wait 60");
		Assert.True(enemy.transform.position.x > player.transform.position.x + 5);

		// The shove lasts 1.5 s of game time, which the quarter-second freeze stretches.
		float Step()
		{
			// Runs one frame and returns how far the enemy moved along x in it.
			float x = enemy.transform.position.x;
			Run("wait 1");
			return enemy.transform.position.x - x;
		}
		// Counting frames from the double tap, the step ending at frame 100 still moves 0.25 and
		// the one ending at frame 110 moves nothing, so the shove ends between them.
		Run("wait 38");
		Assert.Equal(0.25f, Step(), 2);
		Run("wait 9");
		Assert.Equal(0f, Step());
	}

	[Fact]
	public void AJumpLeavesTheDojoForGravityAndTheLandingGroundsAndShakes()
	{
		Stage(1);
		Run("swipe 0 30", "wait 3");
		Assert.IsType<AirMovementStrategy>(player.movementStrategy);
		Assert.False(player.GetComponent<JumpMovement>().IsGrounded());
		Run("wait 40");
		Assert.Contains("Landing", Engine.soundsPlayed);
		Assert.True(player.GetComponent<JumpMovement>().IsGrounded());
		Assert.IsType<GroundMovementStrategy>(player.movementStrategy);
		// On landing, the wrestler's centre rests half its height above the dojo top.
		Assert.Equal(Scenes.DojoY + Scenes.WrestlerSize / 2, player.transform.position.y, 2);
	}

	[Fact]
	public void AWrestlerThatFellOffIsNotGroundedAgain()
	{
		Stage(1);
		enemy.UseStamina(100);
		// At x = -6 the player is off the dojo and falls within three frames.
		Place(player, -6);
		Run("wait 3");
		Assert.IsType<AirMovementStrategy>(player.movementStrategy);
		// Even put back 0.05 above the resting height over the dojo, a fallen wrestler keeps air
		// movement and drops below it.
		player.transform.position = new Vector3(-2, Scenes.DojoY + Scenes.WrestlerSize / 2 + 0.05f, 0);
		Run("wait 90");
		Assert.IsType<AirMovementStrategy>(player.movementStrategy);
		Assert.True(player.transform.position.y < Scenes.DojoY);
	}

	[Fact]
	public void ATouchFromAboveDazesAGroundedWrestlerForASecondWithACameraFreeze()
	{
		Stage(1);
		enemy.movementStrategy = new AirMovementStrategy(enemy.GetComponent<MovementManager>());
		// An airborne enemy placed just above the player, 0.3 to the side, lands on its head.
		enemy.transform.position = player.transform.position + new Vector3(0.3f, Scenes.WrestlerSize + 0.05f, 0);
		Run("wait 10");
		Assert.Equal(SumoWrestler.ActionState.Dazed, player.currentActionState);
		Assert.IsType<NoneMovementStrategy>(player.movementStrategy);
		Assert.Equal(0.05f, Time.timeScale);
		// The freeze ends within 60 frames, while the daze lasts past them and clears by 120.
		Run("wait 60");
		Assert.Equal(1f, Time.timeScale);
		Assert.IsType<NoneMovementStrategy>(player.movementStrategy);
		Run("wait 60");
		Assert.IsType<GroundMovementStrategy>(player.movementStrategy);
	}

	[Fact]
	public void TheComputerWalksTowardAFarPlayerAndJumpsAtANearbyOne()
	{
		Stage(1);
		Assert.Equal(Direction.West, enemy.facingDirection);
		Assert.Equal(Direction.West, enemy.GetComponent<WalkMovement>().walkingDirection);
		Place(player, enemy.transform.position.x - 4);
		// At a distance of 4, 34 stamina makes it walk, and one more point makes it jump.
		enemy.UseStamina(66);
		Run("wait 1");
		Assert.Equal(SumoWrestler.ActionState.Walking, enemy.currentActionState);
		enemy.RestoreStamina(1);
		Run("wait 1");
		Assert.Equal(SumoWrestler.ActionState.Jumping, enemy.currentActionState);
	}

	[Fact]
	public void TheComputerPushesWithinThreeWithStaminaElseBacksOff()
	{
		Stage(1);
		Place(player, enemy.transform.position.x - 2);
		// At a distance of 2, 10 stamina is too little to push, so it walks east, away from the
		// player; 15 covers the push.
		enemy.UseStamina(90);
		Run("wait 1");
		Assert.Equal(Direction.East, enemy.GetComponent<WalkMovement>().walkingDirection);
		enemy.RestoreStamina(5);
		Run("wait 1");
		Assert.Equal(SumoWrestler.ActionState.Pushing, enemy.currentActionState);
	}

	[Fact]
	public void TheComputerNearTheEdgeWalksBackIn()
	{
		Stage(1);
		Place(enemy, 3.5f);
		Place(player, -3.5f);
		Run("wait 1");
		Assert.Equal(Direction.West, enemy.GetComponent<WalkMovement>().walkingDirection);
		// With the player east of it, the enemy turns and walks east.
		Place(player, 4.5f);
		Run("wait 1");
		Assert.Equal(Direction.East, enemy.facingDirection);
		Assert.Equal(Direction.East, enemy.GetComponent<WalkMovement>().walkingDirection);
	}

	[Fact]
	public void StaminaIsEnoughAtAnExactMatchEmptiesToZeroAndCapsAtAHundred()
	{
		Stage(1, bow: false);
		// Exactly 20 left is enough for a cost of 20.
		player.UseStamina(80);
		Assert.True(player.HasEnoughStamina(20));
		Assert.False(player.HasEnoughStamina(20.01f));
		// Overspending clamps at 0; 95 + 10 clamps at 100.
		player.UseStamina(30);
		Assert.Equal(0f, player.GetStamina());
		player.RestoreStamina(95);
		player.RestoreStamina(10);
		Assert.Equal(100f, player.GetStamina());
	}

	[Fact]
	public void TheMovementManagerSwitchesMovementsByTypeName()
	{
		Stage(1, bow: false);
		MovementManager manager = player.GetComponent<MovementManager>();
		Assert.Same(player.GetComponent<JumpMovement>(), manager.Get("JumpMovement"));
		// Only the exact type name matches.
		Assert.Null(manager.Get("Jump"));
		manager.DisableAll();
		manager.Enable("WalkMovement");
		// A disabled movement does nothing, so no jump cost is taken.
		manager.Get("JumpMovement").DoMovement();
		Assert.Equal(100f, player.GetStamina());
		manager.Get("WalkMovement").DoMovement();
		Assert.Equal(SumoWrestler.ActionState.Walking, player.currentActionState);
		manager.Disable("WalkMovement");
		manager.EnableAll();
		manager.Get("JumpMovement").DoMovement();
		Assert.Equal(90f, player.GetStamina());
	}

	[Fact]
	public void EachStrategyAllowsOnlyItsActions()
	{
		Stage(1, bow: false);
		MovementManager manager = player.GetComponent<MovementManager>();
		// None of these strategies lets walk, jump, push or daze through, so the state stays
		// Bowing and stamina stays full.
		foreach (MovementStrategy strategy in new MovementStrategy[] { new RoundStartMovementStrategy(manager), new AirMovementStrategy(manager), new NoneMovementStrategy(manager) })
		{
			strategy.Walk();
			strategy.Jump();
			strategy.Push();
			strategy.Daze();
			Assert.Equal(SumoWrestler.ActionState.Bowing, player.currentActionState);
			Assert.Equal(100f, player.GetStamina());
		}
		new RoundStartMovementStrategy(manager).Bow();
		Assert.Equal(SumoWrestler.ActionState.Bowing, player.currentActionState);
		new AirMovementStrategy(manager).Bow();
		Assert.Equal(SumoWrestler.ActionState.Bowing, player.currentActionState);

		var ground = new GroundMovementStrategy(manager);
		// The ground strategy allows both the jump, costing 10, and the daze.
		ground.Jump();
		Assert.Equal(90f, player.GetStamina());
		ground.Daze();
		Assert.Equal(SumoWrestler.ActionState.Dazed, player.currentActionState);
	}
}
