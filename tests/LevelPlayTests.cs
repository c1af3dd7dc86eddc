using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelPlayTests
{
	[Fact]
	public void J3_CrumblePlatformHitCrumblesAndItsEffectPlaysOnce()
	{
		LevelScene level = new LevelScene("1");
		GameObject platform = LevelScene.Make("Platform", null, true);
		platform.tag = "Crumble";
		platform.AddComponent<SpriteRenderer>();
		platform.AddComponent<Ground>().type = "flat";
		ParticleSystem dust = platform.AddComponent<ParticleSystem>();
		CrumbleEffect effect = platform.AddComponent<CrumbleEffect>();
		effect.crumbleEfct = dust;
		platform.AddComponent<Crumble>().crumbleEffect = effect;
		platform.transform.position = new Vector3(0, -1, 0);
		Engine.Frame();

		LevelScene.Hit(level.player, platform, new Vector2(0, -5));
		Assert.Equal(new[] { "crumbleHit" }, LevelScene.Played());
		Engine.Frame(2);
		Assert.False(platform.collider2D.enabled);
		Assert.False(platform.GetComponent<SpriteRenderer>().enabled);
		Assert.True(dust.isPlaying);
		dust.Stop();
		Engine.Frame(5);
		Assert.False(dust.isPlaying);
	}

	[Fact]
	public void J4_CoinTakenHidesItCountsItAndPlaysTheCoinSound()
	{
		LevelScene level = new LevelScene("1");
		level.coins[0].transform.position = new Vector3(2, 3, 0);
		Engine.Frame();

		LevelScene.Enter(level.player, level.coins[0]);
		ParticleSystem effect = GameObject.Find("CFXM3_Hit_Light_B_Air").GetComponent<ParticleSystem>();
		Assert.False(level.coins[0].activeSelf);
		Assert.True(effect.isPlaying);
		Assert.Equal(new Vector3(2, 3, 0), effect.transform.position);
		Assert.Equal(1, level.noodle.collectedCoins);
		LevelScene.Enter(level.player, level.coins[1]);
		Assert.Equal(2, level.noodle.collectedCoins);
		Assert.Equal(new[] { "coinPickup", "coinPickup" }, LevelScene.Played());
	}

	[Fact]
	public void J4_MutedGameCountsTheCoinButPlaysNoSound()
	{
		LevelScene level = new LevelScene("1");
		PlayerPrefs.SetInt("Mute", 1);
		Engine.Frame();

		LevelScene.Enter(level.player, level.coins[0]);
		Assert.Equal(1, level.noodle.collectedCoins);
		Assert.Empty(LevelScene.Played());
	}
}
