/*
 * Checks each stage's platform and scenery over frames: the water tilt, the air platform and
 * plane, the melting ice, the lost-on-ice achievement, the moon's turning and the meteors.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	[Fact]
	public void TheWaterPlatformTiltsAgainstTheWrestlersSlidesThemAndEasesBackWhenEmpty()
	{
		Stage(1);
		WaterDojo water = Scenes.dojo.GetComponent<WaterDojo>();
		enemy.UseStamina(100);
		Place(player, 2);
		Place(enemy, 4);
		Run("wait 2");
		float playerX = player.transform.position.x;
		Run("wait 40");
		// Reads -10 rather than 350 because Quaternion keeps its Euler angles as given.
		Assert.Equal(-10f, water.angle);
		Assert.Equal(-10f, Scenes.dojo.transform.rotation.eulerAngles.z);
		Assert.True(player.transform.position.x > playerX + 0.2f);

		// Moving both far off the platform empties it, so within 12 waits the tilt eases back from
		// -10 into -9.9 to -8.
		player.transform.position = new Vector3(-20, 5, 0);
		enemy.transform.position = new Vector3(20, 5, 0);
		Run("wait 12");
		Assert.InRange(water.angle, -9.9f, -8f);

		GameObject buoy = GameObject.Find("Buoy");
		float buoyY = buoy.transform.position.y;
		Run("wait 30");
		Assert.NotEqual(buoyY, buoy.transform.position.y);
		Assert.InRange(buoy.transform.position.y, Scenes.DojoY - 1.1f, Scenes.DojoY - 0.9f);
	}

	[Fact]
	public void EachRoundLevelsTheAirPlatformAndThePlaneWandersNearItsStart()
	{
		Stage(4);
		WaterDojo platform = Scenes.dojo.GetComponent<WaterDojo>();
		// The air platform carries the same WaterDojo component as the water stage; tilting it by
		// hand shows that a new round levels it to within 0.5.
		platform.angle = 5;
		Drop(enemy);
		Run("wait 95");
		Assert.InRange(platform.angle, -0.5f, 0.5f);

		Transform plane = GameObject.Find("Airplane").transform, propellor = GameObject.Find("Propellor").transform;
		Transform clouds = GameObject.Find("Clouds").transform;
		float spin = propellor.rotation.eulerAngles.z, cloudsX = clouds.position.x;
		for (int i = 0; i < 20; i++)
		{
			Run("wait 10");
			Assert.InRange(plane.position.x, -1.5f, 1.5f);
			Assert.InRange(plane.position.y, Scenes.DojoY - 3, Scenes.DojoY);
		}
		Assert.True(propellor.rotation.eulerAngles.z > spin);
		Assert.True(clouds.position.x < cloudsX);
		// Past the left end, the clouds jump back to the origin within one wait.
		clouds.position = new Vector3(-40.5f, 2, 0);
		Run("wait 1");
		Assert.Equal(Vector3.zero, clouds.position);
	}

	[Fact]
	public void TheIceMeltsEveryFrameAndEachRoundRestoresItsWidth()
	{
		Stage(2);
		Transform ice = Scenes.dojo.transform;
		// Stage(2) waits long enough for melting to narrow the ice; a new round restores the width
		// to 1 within two decimals.
		Assert.True(ice.localScale.x < 1);
		Assert.True(GameObject.Find("Melting Left").transform.position.x > -Scenes.DojoHalfWidth);
		Assert.True(GameObject.Find("Melting Right").transform.position.x < Scenes.DojoHalfWidth);
		Drop(enemy);
		Run("wait 95");
		Assert.Equal(1f, ice.localScale.x, 2);
	}

	[Theory]
	[InlineData(1f, true)]
	[InlineData(0.19f, false)]
	public void ALostMatchOnIceUnlocksItsAchievementUnlessTheIceIsNarrowerThanAFifth(float width, bool unlocked)
	{
		Stage(2);
		Drop(player);
		Run("wait 190");
		// Set between the rounds, before the second loss, so the width at the match's end decides:
		// 1 unlocks the achievement, 0.19 does not.
		Scenes.dojo.transform.localScale = new Vector3(width, 1, 1);
		Drop(player);
		Run("wait 95");
		Assert.True(Scenes.results.activeSelf);
		Assert.Equal(unlocked, console.ToString().Contains("Achievement reported: ACHIEVEMENT_ID_SLIPPERY_SLOPE "));
	}

	[Fact]
	public void TheMoonTurnsFasterWhileTouchedAndEachRoundRestoresItsSpeed()
	{
		Stage(3);
		Transform moon = Scenes.dojo.transform;
		// Returns how far z fell over one wait, so a positive value is a turn toward lower angles.
		float Turn()
		{
			float before = moon.rotation.eulerAngles.z;
			Run("wait 1");
			return before - moon.rotation.eulerAngles.z;
		}
		float first = Turn();
		Assert.True(first > 0);
		float enemyX = enemy.transform.position.x;
		Run("wait 30");
		Assert.True(enemy.transform.position.x > enemyX);
		Assert.True(Turn() > first);
		Drop(enemy);
		Run("wait 95");
		Assert.True(Turn() < first);
	}

	[Fact]
	public void OneMeteorAtATimeAppearsBeyondTheViewFliesAcrossNoseFirstAndIsRemovedAtTheBounds()
	{
		Stage(3);
		Vector2 view = CameraSizeHelper.GetCameraSize();
		GameObject meteor = null;
		// Polls once a wait, up to 300 times, for the meteor copy by its name.
		for (int i = 0; i < 300 && meteor == null; i++)
		{
			Run("wait 1");
			meteor = GameObject.Find("Meteor(Clone)");
		}
		Vector3 start = meteor.transform.position;
		Assert.False(new Rect(0, 0, view.x, view.y).Contains(start));
		Run("wait 1");
		Vector3 step = meteor.transform.position - start;
		// Nose first means the z angle equals the heading of the first step, atan2 in degrees, to
		// two decimals.
		Assert.Equal(Mathf.Atan2(step.y, step.x) * Mathf.Rad2Deg, meteor.transform.rotation.eulerAngles.z, 2);
		for (int i = 0; i < 200 && meteor; i++)
			Run("wait 1");
		Assert.False(meteor);
		Assert.Null(GameObject.Find("Meteor(Clone)"));
	}

	[Fact]
	public void AMeteorHeadsFromItsQuadrantTowardTheOppositeOne()
	{
		Stage(3, bow: false);
		GameObject prefab = GameObject.Find("Meteor Factory").GetComponent<MeteorFactory>().meteor;
		Vector2 view = CameraSizeHelper.GetCameraSize();
		foreach (Vector3 start in new[] { new Vector3(2, -5), new Vector3(2, 15), new Vector3(15, -5), new Vector3(15, 15) })
		{
			var meteor = (GameObject)Object.Instantiate(prefab, start, Quaternion.Euler(Vector3.zero));
			Run("wait 2");
			Vector3 step = meteor.transform.position - start;
			// A negative product means the step runs against the start's offset from the view
			// centre on that axis: (2, -5), left of and below the centre of a view wider than 4,
			// must move right and up.
			Assert.True(step.x * (start.x - view.x / 2) < 0);
			Assert.True(step.y * (start.y - view.y / 2) < 0);
			Object.Destroy(meteor);
		}
	}
}
