/*
 * Checks the input and geometry rules: which swipe a moved touch becomes, when taps and long taps
 * are sent, the direction helpers, and the meteor quadrants.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// Records each gesture by name and each swipe by its Direction name, so an empty concatenation
	/// means no gesture.
	/// </summary>
	class Gestures : InputDelegate
	{
		public readonly List<string> seen = new List<string>();
		public void OnSingleTap(Touch touch) { seen.Add("tap"); }
		public void OnLongTap(Touch touch) { seen.Add("long tap"); }
		public void OnDoubleTap(Touch touch) { seen.Add("double tap"); }
		public void OnSwipe(Touch touch, Direction direction) { seen.Add(direction.ToString()); }
	}

	/// <summary>Feeds the touch for a frame, then keeps the finger still for as many more.</summary>
	static List<string> Feed(Touch touch, int stillFrames = 0)
	{
		var gestures = new Gestures();
		// Each call makes its own touch pad with a fresh list, so a pad made earlier in the test
		// adds nothing to the returned list.
		new GameObject("Touch Pad").AddComponent<InputController>().inputDelegate = gestures;
		Engine.Frame(touch);
		for (touch.phase = TouchPhase.Stationary; stillFrames > 0; stillFrames--)
			Engine.Frame(touch);
		return gestures.seen;
	}

	/// <summary>
	/// The rows bound the thresholds: straight swipes pass at 25 along the axis but not at 15, and
	/// a diagonal with 15 on one axis passes with 11 on the other but not with 7.
	/// </summary>
	[Theory]
	[InlineData(25, 0, "East")]
	[InlineData(-25, 5, "West")]
	[InlineData(15, 0, "")]
	[InlineData(0, 25, "North")]
	[InlineData(3, -25, "South")]
	[InlineData(4, 15, "")]
	[InlineData(15, 15, "NorthEast")]
	[InlineData(-15, 11, "NorthWest")]
	[InlineData(11, -15, "SouthEast")]
	[InlineData(-15, -15, "SouthWest")]
	[InlineData(7, 15, "")]
	public void SwipesNeedTheirThresholds(float x, float y, string direction)
	{
		Assert.Equal(direction, string.Concat(Feed(new Touch { deltaPosition = new Vector2(x, y), phase = TouchPhase.Moved })));
	}

	[Fact]
	public void TapsGoOutOnceATouchAndALongTapOnceAfterHalfASecondStill()
	{
		// In a stage no touch loads another scene, which would remove the touch pad.
		Engine.LoadScene("LevelWater");
		// 28 still frames bring no long tap and 60 do; a touch with tapCount 2 gives a double tap
		// and no single tap.
		Assert.Equal(new[] { "tap" }, Feed(new Touch { tapCount = 1, phase = TouchPhase.Began }, 28));
		Assert.Equal(new[] { "double tap", "long tap" }, Feed(new Touch { tapCount = 2, phase = TouchPhase.Began }, 60));
	}

	[Fact]
	public void VectorHelperGivesTheDirectionFromAToB()
	{
		Assert.Equal(Direction.East, VectorHelper.getHorizontalDirection(2, 5));
		Assert.Equal(Direction.West, VectorHelper.getHorizontalDirection(5, 2));
		Assert.Equal(Direction.None, VectorHelper.getHorizontalDirection(3, 3));
		Assert.Equal(Direction.North, VectorHelper.getVerticalDirection(-1, 0.5f));
		Assert.Equal(Direction.South, VectorHelper.getVerticalDirection(1, 0.5f));
		Assert.Equal(Direction.None, VectorHelper.getVerticalDirection(1, 1));
		// Only x and y count: points (3, 4) apart give 5, although z differs by 9.
		Assert.Equal(5f, VectorHelper.distanceBetween2Positions(new Vector3(0, 0, 7), new Vector3(3, 4, -2)));
	}

	[Fact]
	public void MeteorQuadrantsSplitTheViewAtItsCentreWithTheLinesLeftAndLower()
	{
		// The centre is (8.89, 5); a point on its vertical line counts as left, one on its
		// horizontal line as lower, and a point outside the view still gets a quadrant.
		var view = new Vector2(17.78f, 10);
		Assert.Equal(ScreenQuadrant.UpperRight, MeteorPositionHelper.GetMeteorPositionQuadrant(new Vector3(9, 6), view));
		Assert.Equal(ScreenQuadrant.LowerRight, MeteorPositionHelper.GetMeteorPositionQuadrant(new Vector3(9, 5), view));
		Assert.Equal(ScreenQuadrant.UpperLeft, MeteorPositionHelper.GetMeteorPositionQuadrant(new Vector3(8.89f, 6), view));
		Assert.Equal(ScreenQuadrant.LowerLeft, MeteorPositionHelper.GetMeteorPositionQuadrant(new Vector3(-3, -12), view));
	}
}
