/*
 * Checks that adding a second SoundManagerLoader still leaves one SoundManager(Clone), which coin
 * pickups play through and which can then be destroyed.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartMakesExactlyOneSoundManagerThatTheLevelsScriptsFind()
	{
		Engine.Reset();
		LevelScene level = new LevelScene("1");
		new GameObject("SecondStart").AddComponent<SoundManagerLoader>().soundManager = level.soundManager;
		Engine.Frame(3);

		LevelScene.Enter(level.player, level.coins[0]);
		Assert.Equal(new[] { "coinPickup" }, LevelScene.Played());
		Object.Destroy(GameObject.Find("SoundManager(Clone)"));
		Assert.Null(GameObject.Find("SoundManager(Clone)"));
	}
}
