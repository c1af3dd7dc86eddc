using System;
using UnityEngine;

// Plays level 1 as Unity would run it: the scene's objects are built (Unity's scenes are not part of
// this repository), frames run, the Right arrow is held, and the contacts physics would report are
// delivered: two coins, the key, then the bowl. All that is computed comes from the game's scripts.
public static class Program
{
	public static void Main()
	{
		LevelScene level = new LevelScene("1");
		Engine.Frame(10);
		Input.SetKey(KeyCode.RightArrow, true);
		Engine.Frame(12);
		Input.SetKey(KeyCode.RightArrow, false);
		Engine.Frame(30);
		Console.WriteLine("The ball rolled right to " + level.player.transform.position + ", slowing to " + level.player.rigidbody2D.velocity);

		LevelScene.Enter(level.player, level.coins[0]);
		LevelScene.Enter(level.player, level.coins[1]);
		Console.WriteLine("Coins counted by the bowl: " + level.noodle.collectedCoins);
		LevelScene.Enter(level.player, level.key);
		Console.WriteLine("Key taken, bowl unlocked: " + level.noodle.unlocked);
		Engine.Frame(60);
		LevelScene.Enter(level.player, level.bowl);
		Console.WriteLine("Level finished: ball in the bowl, end menu shown: " + level.endMenu.activeSelf);
		for (int i = 0; i < 600 && !level.endMenu.transform.FindChild("2Coin").gameObject.activeSelf; i++)
			Engine.Frame();

		int stars = 0;
		foreach (string star in new[] { "1Coin", "2Coin", "3Coin" })
			stars += level.endMenu.transform.FindChild(star).gameObject.activeSelf ? 1 : 0;
		Console.WriteLine("End menu: time " + GameObject.Find("GameOverTime").GetComponent<dfTextbox>().Text + ", best " + GameObject.Find("GameOverBestTime").GetComponent<dfTextbox>().Text + ", coin stars shown: " + stars);
		Console.WriteLine("Stored: level1 = " + PlayerPrefs.GetInt("level1") + ", 2 (level 2 unlocked) = " + PlayerPrefs.GetInt("2") + ", stage1coinNum = " + PlayerPrefs.GetInt("stage1coinNum") + ", best time = " + PlayerPrefs.GetFloat("Level 1Best Time").ToString("F2") + " s");
	}
}
