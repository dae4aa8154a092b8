/*
 * Covers the stage effects: the camera shake's swing and who may stop it, the freeze's slowed time
 * and pitch, sounds chosen by name, and effects that remove themselves.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
	[Fact]
	public void TheShakeDipsAndRisesAndStopsOnlyForItsStarter()
	{
		Stage(1);
		Transform camera = GameObject.Find("Main Camera").transform;
		CameraShake shake = camera.GetComponent<CameraShake>();
		shake.StartShaking(Scenes.dojo);
		// Both extremes start at 0, the camera's rest height, so they measure the swing below and
		// above it.
		float lowest = 0, highest = 0;
		for (int i = 0; i < 8; i++)
		{
			Run("wait 1");
			lowest = System.Math.Min(lowest, camera.position.y);
			highest = System.Math.Max(highest, camera.position.y);
		}
		Assert.Equal(-0.32f, lowest, 3);
		Assert.Equal(0.48f, highest, 3);
		// Only the object that started the shake, here the dojo, stops it; the player's request
		// leaves it running.
		shake.StopShaking(player.gameObject);
		Assert.True(shake.isShaking);
		shake.StopShaking(Scenes.dojo);
		Assert.False(shake.isShaking);
		Assert.Equal(0f, camera.position.y);
	}

	[Fact]
	public void AFreezeSlowsTimeAndSoundsForTheGivenRealSeconds()
	{
		Stage(1);
		CameraFreeze freeze = GameObject.Find("Main Camera").GetComponent<CameraFreeze>();
		AudioSource gong = GameObject.Find("Gong").GetComponent<AudioSource>();
		freeze.StartCoroutine(freeze.Pause(0.5f));
		Run("wait 1");
		Assert.Equal(0.05f, Time.timeScale);
		Assert.Equal(0.5f, gong.pitch);
		Run("wait 28");
		Assert.Equal(0.05f, Time.timeScale);
		Run("wait 3");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, gong.pitch);
	}

	[Fact]
	public void ANamePlaysItsChildSoundAndAnUnknownNameNothing()
	{
		Engine.LoadScene("LevelWater");
		SFXManager sfx = GameObject.Find("SFX").GetComponent<SFXManager>();
		sfx.PlaySound("Landing");
		sfx.PlaySound("Splash");
		Assert.Equal(new[] { "Landing" }, Engine.soundsPlayed);
	}

	[Fact]
	public void AnEffectIsRemovedWhenItsAnimationAndDelayEnd()
	{
		var prefab = (GameObject)Resources.Load("Prefabs/Props/HitBubble", typeof(GameObject));
		var bubble = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(Vector3.zero));
		bubble.GetComponent<AnimationAutoDestroy>().delay = 0.25f;
		Run("wait 44");
		// A destroyed object tests false through Object's bool conversion, so these checks place
		// the copy's removal between wait 44 and wait 47, while the registered prefab remains.
		Assert.True(bubble);
		Run("wait 3");
		Assert.False(bubble);
		Assert.True(prefab);
	}
}
