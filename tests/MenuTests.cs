/*
 * Drives the menu, navigation, shop and progress scripts through the Engine test harness: each
 * test seeds PlayerPrefs, loads a level, builds the GameObjects a script expects, then runs frames
 * or simulated clicks and checks the visible state, the loaded level, stored prefs, console output
 * or recorded analytics events. Load, Button and Click all end with Engine.Frame, so every helper
 * returns after the scene has reacted. Each test relies on a reset engine, which the constructor
 * provides.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one and no prefs,
	/// objects or loaded level carry over.
	/// </summary>
	public MenuTests()
	{
		Engine.Reset();
	}

	static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
	}

	static MonoBehaviour Button(Type script, string name)
	{
		// Builds a clickable object whose script type is only known at runtime, which is why the
		// generic AddComponent is called through reflection.
		GameObject button = new GameObject(name);
		// The sprite is added before the script so the script can find its control when it starts,
		// and so Click can pass it on.
		button.AddComponent<dfSprite>();
		MonoBehaviour behaviour = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(button, null);
		// The frame lets the new script run its start-up code before the test reads or clicks it.
		Engine.Frame();
		return behaviour;
	}

	// A click, as DF-GUI's input calls OnClick; the frame after shows a level load.
	static void Click(MonoBehaviour button)
	{
		button.GetType().GetMethod("OnClick").Invoke(button, new object[] { button.GetComponent<dfSprite>(), new dfMouseEventArgs() });
		Engine.Frame();
	}

	/// <summary>
	/// Returns everything run wrote to the console, so tests can check scripts that only report
	/// through Console output.
	/// </summary>
	static string Log(Action run)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		run();
		Console.SetOut(console);
		return log.ToString();
	}

	// A null count is a fresh game: nothing stored, and the lives display stores its starting 5.
	[Theory]
	[InlineData("1", null, "5", "1")]
	[InlineData("1", 0, "0", "Stage1")]
	[InlineData("12", 1, "1", "12")]
	[InlineData("Boss1", 0, "0", "Stage1")]
	[InlineData("Boss1", 2, "2", "Boss1")]
	[InlineData("Bonus1", 0, "0", "Bonus1")]
	public void J14_LevelSelectLoadsNumberedLevelsAndTheBossOnlyWithLives(string name, int? lives, string shown, string loaded)
	{
		if (lives != null)
			PlayerPrefs.SetInt("Lives", (int)lives);
		// Stage1 is loaded first, so a button that refuses to load leaves Stage1 as the loaded
		// level; with 0 lives, "1" and "Boss1" stay on Stage1 while "Bonus1" still loads.
		Load("Stage1");
		dfTextbox text = new GameObject("Lives").AddComponent<dfTextbox>();
		// The lives display writes its count into this textbox, which is how the test reads the
		// stored lives after the click.
		text.gameObject.AddComponent<LivesRemaining>()._livestextbox = text;
		Click(Button(typeof(LevelSelector), name));
		Assert.Equal(shown, text.Text);
		Assert.Equal(loaded, Application.loadedLevelName);
	}

	[Fact]
	public void J15_LocksHideForUnlockedLevelsAndStageLocksStayUnderTwoCoins()
	{
		// Level 5 is marked unlocked through its bare-number key, but level 6 has no key, so only
		// lock5 should hide.
		PlayerPrefs.SetInt("5", 1);
		for (int i = 1; i <= 20; i++)
			PlayerPrefs.SetInt("level" + i, i == 9 ? 1 : 2);
		Load("Stage1");
		GameObject lock5 = new GameObject("lock5"), lock6 = new GameObject("lock6"), lock21 = new GameObject("lock21");
		lock5.AddComponent<LockManager>();
		lock6.AddComponent<LockManager>();
		LockManager stageLock = lock21.AddComponent<LockManager>();
		stageLock.startingLevel = 1;
		stageLock.maxLevel = 20;
		GameObject popup = new GameObject("Popup");
		popup.AddComponent<dfSprite>();
		popup.AddComponent<ShowPopUp>().lockManager = stageLock;
		Engine.Frame();
		Assert.False(lock5.activeSelf);
		Assert.True(lock6.activeSelf);
		Assert.True(lock21.activeSelf);
		Assert.True(popup.GetComponent<dfSprite>().enabled);

		PlayerPrefs.SetInt("level9", 2);
		// Even with all twenty levels raised to 2, UnlockStage still returns false.
		Assert.False(stageLock.UnlockStage());
	}

	[Fact]
	public void J16_LevelStarsShowTheCoinStarTheMedalAndTheBonusAt60()
	{
		PlayerPrefs.SetInt("level25", 2);
		PlayerPrefs.SetFloat("level25acheivement", 1);
		PlayerPrefs.SetInt("stage2coinNum", 60);
		Load("Stage2");
		GameObject level = new GameObject("25");
		foreach (string name in new[] { "1Coin", "2Coin", "3Coin", "Medal" })
			LevelScene.Make(name, level.transform, false);
		LevelStars stars = level.AddComponent<LevelStars>();
		stars.lockedBonus = new GameObject("BonusLocked");
		// Made after the four markers, so it is the fifth child and does not shift the indices
		// checked below.
		stars.unlockedBonus = LevelScene.Make("BonusOpen", level.transform, false);
		Engine.Frame();
		Assert.Equal(new[] { false, true, false, true }, new[] { level.transform.GetChild(0).gameObject.activeSelf, level.transform.GetChild(1).gameObject.activeSelf, level.transform.GetChild(2).gameObject.activeSelf, level.transform.GetChild(3).gameObject.activeSelf });
		Assert.True(stars.unlockedBonus.activeSelf);
		Assert.False(stars.lockedBonus.activeSelf);
	}

	[Fact]
	public void J17_StageTotalsSumTheStagesTwentyLevels()
	{
		// Stage 2 covers levels 21 to 40, so 3 + 2 = 5 and level 41 is left out; the maximum is 20
		// levels × 3 = 60.
		PlayerPrefs.SetInt("level21", 3);
		PlayerPrefs.SetInt("level40", 2);
		PlayerPrefs.SetInt("level41", 3);
		Load("StageSelect");
		GameObject total = new GameObject("Stage2Coins");
		total.AddComponent<dfTextbox>();
		total.AddComponent<stageCoins>();
		Engine.Frame();
		Assert.Equal("5/60", total.GetComponent<dfTextbox>().Text);
	}

	[Fact]
	public void J18_BonusOpensWhenItsRangeHasThreeCoinsAndTheBossWhenAll80Have()
	{
		for (int i = 1; i <= 80; i++)
			PlayerPrefs.SetInt("level" + i, i == 70 ? 2 : 3);
		Load("StageSelect");
		BonusManager bonus1 = new GameObject("Bonus1Manager").AddComponent<BonusManager>();
		BonusManager bonus4 = new GameObject("Bonus4Manager").AddComponent<BonusManager>();
		BossUnlock boss = new GameObject("BossManager").AddComponent<BossUnlock>();
		// Each manager has only some of these fields, so the field names are looked up by
		// reflection and only the fields that exist get a fresh object.
		foreach (MonoBehaviour manager in new MonoBehaviour[] { bonus1, bonus4, boss })
			foreach (string field in new[] { "bonusLock", "bonus", "bossStageLock", "bossStage" })
				if (manager.GetType().GetField(field) != null)
					manager.GetType().GetField(field).SetValue(manager, new GameObject(field));
		bonus1.startingLevel = 1;
		bonus1.maxLevel = 20;
		bonus4.startingLevel = 61;
		bonus4.maxLevel = 80;
		Engine.Frame();
		Assert.True(bonus1.bonus.activeSelf);
		Assert.False(bonus1.bonusLock.activeSelf);
		Assert.False(bonus4.bonus.activeSelf);
		Assert.True(bonus4.bonusLock.activeSelf);
		Assert.False(boss.bossStage.activeSelf);
		Assert.True(boss.bossStageLock.activeSelf);
	}

	[Theory]
	[InlineData(typeof(StageButton), "Stage3", "StageSelect", "Stage3")]
	[InlineData(typeof(NextLevel), "Next", "19", "20")]
	[InlineData(typeof(NextLevel), "Next", "40", "Stage2")]
	[InlineData(typeof(NextLevel), "Next", "80", "Stage4")]
	[InlineData(typeof(ResetLevel), "Restart", "7", "7")]
	[InlineData(typeof(ReturnToLevelSelect), "Back", "45", "Stage3")]
	[InlineData(typeof(ReturnToLevelSelect), "Back", "Bonus2", "Stage2")]
	[InlineData(typeof(ReturnToLevelSelect), "Back", "Boss1", "Stage4")]
	[InlineData(typeof(MenuBtn), "Menu", "7", "StageSelect")]
	[InlineData(typeof(ButtonEvents), "Menu", "7", "StageSelect")]
	public void J19_NavigationButtonsLoadTheirLevel(Type script, string name, string level, string loaded)
	{
		Load("StageSelect");
		// Loading the level under test last makes it the current level name the button script
		// reads, e.g. Next from "40" goes to "Stage2" and Back from "Bonus2" to "Stage2".
		Load(level);
		Click(Button(script, name));
		Assert.Equal(loaded, Application.loadedLevelName);
	}

	[Fact]
	public void J20_PauseStopsTimeAndShowsTheMenuUntilTheNextClick()
	{
		Load("1");
		GameObject menu = new GameObject("PauseMenu");
		dfTweenVector3 tween = new GameObject("Foreground").AddComponent<dfTweenVector3>();
		// The tween sits under the inactive menu, so it can only play once the pause click
		// activates the menu.
		tween.transform.parent = menu.transform;
		menu.SetActive(false);
		Pause pause = (Pause)Button(typeof(Pause), "PauseBtn");
		pause.pauseMenu = menu;
		Click(pause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.activeSelf);
		Assert.True(tween.IsPlaying);
		float time = Time.time;
		// With timeScale at 0, ten more frames must leave Time.time unchanged.
		Engine.Frame(10);
		Assert.Equal(time, Time.time);

		Click(pause);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void J21_MuteShowsTheKeptStateAndFlipsIt()
	{
		// With the stored mute flag at 1 the button should start on the muted sprite; each click
		// then flips both the flag and the sprite.
		PlayerPrefs.SetInt("Mute", 1);
		Load("MainMenu");
		MonoBehaviour mute = Button(typeof(Mute), "Mute");
		dfSprite sprite = mute.GetComponent<dfSprite>();
		Assert.Equal("ingame_btn0003", sprite.SpriteName);
		Click(mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Assert.Equal("ingame_btn0002", sprite.SpriteName);
		Click(mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
	}

	[Fact]
	public void J22_ChosenHeadAndTrailAreKeptPlacedAndWornByTheBall()
	{
		PlayerPrefs.SetFloat("custTPosX", 60);
		PlayerPrefs.SetFloat("custTPosY", -500);
		PlayerPrefs.SetInt("LockZombie", 1);
		Load("Customise");
		dfSprite headSelector = new GameObject("HeadSelector").AddComponent<dfSprite>();
		dfSprite trailSelector = new GameObject("TrailSelector").AddComponent<dfSprite>();
		new GameObject("Heads").AddComponent<PlaceSelected>().selector = headSelector;
		new GameObject("Trails").AddComponent<PlaceSelectedTrail>().selector = trailSelector;
		GameObject itemLock = new GameObject("LockZombie");
		itemLock.AddComponent<unlockCustom>();
		SelectCustom zombie = (SelectCustom)Button(typeof(SelectCustom), "Zombie");
		// No head position is stored, so the head selector sits at this starting spot, while the
		// trail selector takes the stored 60, -500.
		Assert.Equal(new Vector3(4, -40, 1), headSelector.Position);
		Assert.Equal(new Vector3(60, -500, 1), trailSelector.Position);
		Assert.False(itemLock.activeSelf);

		// Set only after Button's frame, so the click moves this selector to the button's position
		// and stores the head name and its x.
		zombie.selector = headSelector;
		zombie.GetComponent<dfSprite>().Position = new Vector3(120, -300, 1);
		Click(zombie);
		Assert.Equal(new Vector3(120, -300, 1), headSelector.Position);
		Assert.Equal("Zombie", PlayerPrefs.GetString("custHead"));
		Assert.Equal(120, PlayerPrefs.GetFloat("custHPosX"));
		Assert.Equal("Event: Custom Head: /Zombie/selected", AndroidGoogleAnalytics.instance.sent[AndroidGoogleAnalytics.instance.sent.Count - 1]);

		PlayerPrefs.SetString("custTrail", "IceTrail");
		// A fresh level scene reads the chosen zombie head and IceTrail: the animator is turned
		// off so the chosen sprite shows, and the smoke is hidden even though it starts active.
		LevelScene level = new LevelScene("1");
		level.movement.zombie = new Sprite();
		GameObject ice = LevelScene.Make("CFXM3_IceBall_A", level.player.transform, false), smoke = LevelScene.Make("CFXM4 Smoke", level.player.transform, false);
		smoke.SetActive(true);
		Engine.Frame();
		Assert.False(level.player.GetComponent<Animator>().enabled);
		Assert.Equal(level.movement.zombie, level.player.GetComponent<SpriteRenderer>().sprite);
		Assert.True(ice.activeSelf);
		Assert.False(smoke.activeSelf);
	}

	[Fact]
	public void J23_ShopAsksBillingUnpaidAndAWatchedAdGivesFiveLives()
	{
		PlayerPrefs.SetInt("Lives", 1);
		PlayerPrefs.SetString("BallBracket1", "5 balls");
		Load("Shop");
		dfLabel label = new GameObject("Label").AddComponent<dfLabel>();
		GameObject bracket = new GameObject("Bracket1");
		bracket.AddComponent<dfSprite>();
		bracket.AddComponent<BuyItemButton>().label = label;
		Engine.Frame();
		Assert.Equal("5 balls", label.Text);
		// An unpaid bracket purchase only logs the refusal, so the lives stay at 1.
		string log = Log(() => Click(bracket.GetComponent<BuyItemButton>()));
		Assert.Contains("ball.bracket.01 not paid", log);
		Assert.Equal(1, PlayerPrefs.GetInt("Lives"));

		// A watched ad adds five lives: 1 + 5 = 6.
		log = Log(() => Click(Button(typeof(BuyItemButton), "WatchAd")));
		Assert.Contains("Event: WatchAd Clicked/Shop/Watched", AndroidGoogleAnalytics.instance.sent);
		Assert.Contains("Ad Watched!", log);
		Assert.Equal(6, PlayerPrefs.GetInt("Lives"));
	}

	[Fact]
	public void J24_LivesShowTheCountOrInfinity()
	{
		PlayerPrefs.SetInt("Lives", 4);
		Load("StageSelect");
		dfTextbox text = new GameObject("Lives").AddComponent<dfTextbox>();
		text.gameObject.AddComponent<LivesRemaining>()._livestextbox = text;
		Engine.Frame();
		Assert.Equal("4", text.Text);
		PlayerPrefs.SetInt("InfiniteLives", 1);
		// The display refreshes every frame, so setting InfiniteLives switches it to the infinity
		// sign without a reload.
		Engine.Frame();
		Assert.Equal("\u221E", text.Text);
	}

	[Fact]
	public void J25_MoreGamesOpensTheStorePageForThePlatform()
	{
		Load("MoreGames");
		MoreGames miniball = new GameObject("Miniball").AddComponent<MoreGames>();
		string log = Log(() => miniball.LinkOutButton());
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.brideren.miniball", log);
		Assert.Contains("Event: More Games Button /Miniball Clicked/Android", AndroidGoogleAnalytics.instance.sent);
		// Changing the platform makes the same button open the other store's page.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains("OpenURL: http://itunes.apple.com/gb/app/miniball-tap-football/id881804144", Log(() => miniball.LinkOutButton()));

		// An object named Home loads MainMenu instead of opening a link.
		new GameObject("Home").AddComponent<MoreGames>().LinkOutButton();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void J26_LoadingCanvasShowsWhileALevelLoadsAndOutlivesIt()
	{
		Load("MainMenu");
		GameObject loading = new GameObject("LoadingScreen");
		Canvas canvas = loading.AddComponent<Canvas>();
		loading.AddComponent<LoadingScreen>();
		loading.AddComponent<LoadingScreenManager>();
		Engine.Frame();
		Assert.False(canvas.enabled);
		Application.LoadLevel("StageSelect");
		// During the frame of a load the canvas shows, the same object is still found afterwards
		// and a view event for the new level is recorded; the following frame hides it again.
		Engine.Frame();
		Assert.True(canvas.enabled);
		Assert.Equal(loading, GameObject.Find("LoadingScreen"));
		Assert.Equal("View: StageSelect", AndroidGoogleAnalytics.instance.sent[AndroidGoogleAnalytics.instance.sent.Count - 1]);
		Engine.Frame();
		Assert.False(canvas.enabled);
	}

	[Fact]
	public void J27_DailyRewardKeepsTheFirstRunAndWelcomesBackADayLater()
	{
		Load("MainMenu");
		new GameObject("DailyRewards").AddComponent<DailyRewardsManager>();
		// The first run only stores the current time under Timer, so no reward message appears.
		Assert.DoesNotContain("Welcome back", Log(() => Engine.Frame(2)));
		Assert.True((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("Timer"))).TotalMinutes < 1);
		// Moving the stored time back 25 hours makes the next frame greet the player with a prize.
		PlayerPrefs.SetString("Timer", DateTime.Now.AddHours(-25).ToString());
		Assert.Contains("Welcome back, here's a prize for you!", Log(() => Engine.Frame()));
	}
}
