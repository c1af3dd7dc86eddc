/*
 * Plays whole levels through LevelScene and checks the ball's controls, pickups, finish, saved
 * progress, results and death. The level name passed to LevelScene picks its rules, and
 * PlayerPrefs holds the saved progress that later levels and replays read back, such as lives,
 * coins, unlocks and best times. The constructor clears all static state and the rate-us popup
 * before each test, and parallel tests are disabled for the assembly because that state is shared.
 * Finish takes the key and then the bowl, the order a level needs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelPlayTests
{
	public LevelPlayTests()
	{
		Engine.Reset();
		// The popup is held in a static field, so one opened by an earlier test would otherwise
		// still be there.
		AndroidRateUsPopUp.current = null;
	}

	// The key, then the bowl, as the ball takes them.
	static void Finish(LevelScene level)
	{
		// The bowl only finishes once the key is taken; J6 shows entering it first does nothing.
		LevelScene.Enter(level.player, level.key);
		// One frame lets the key's unlock take effect before the bowl is entered.
		Engine.Frame();
		LevelScene.Enter(level.player, level.bowl);
	}

	[Fact]
	public void J1_ArrowsAndTouchesPushTheBallOnceInTenFramesAndLetGoItSlows()
	{
		LevelScene level = new LevelScene("1");
		Rigidbody2D ball = level.player.rigidbody2D;
		// The pushes start only after these first frames.
		Engine.Frame(11);
		Input.SetKey(KeyCode.RightArrow, true);
		Engine.Frame(10);
		// Ten frames held push the ball to 3.
		Assert.Equal(3, ball.velocity.x, 3);
		Input.SetKey(KeyCode.RightArrow, false);
		Engine.Frame(10);
		// Once the key is let go, the ball slows to between 1 and 2.9.
		Assert.InRange(ball.velocity.x, 1, 2.9f);

		// A touch at x 100 is on the left part of the 800-wide screen, so it pushes the ball left.
		Input.touches = new[] { new Touch { position = new Vector2(100, 0), phase = TouchPhase.Stationary } };
		Engine.Frame(10);
		Assert.True(ball.velocity.x < 0);
		level.player.transform.position = new Vector3(-9.6f, 0, 0);
		Engine.Frame();
		ball.velocity = new Vector2(0, 0);
		// At x -9.6, on the left edge, a leftward touch no longer moves the ball.
		Engine.Frame(20);
		Assert.Equal(0, ball.velocity.x);

		level.player.transform.position = new Vector3(0, 0, 0);
		// A dead ball takes no pushes.
		level.movement.alive = false;
		Engine.Frame(20);
		Assert.Equal(0, ball.velocity.x);
	}

	/// <summary>
	/// Rows read tag, type, contact x and y, hit speed, and the expected bounce. A flat top at y
	/// 0.9 gives 6, from below at -0.9 gives -6, and off to the side at x 2 gives -5. A crumble
	/// gives 0. A bouncer gives 10 at speed 5 and 11 at 14. Corners, triangles and treadmills add a
	/// sideways part.
	/// </summary>
	[Theory]
	[InlineData("Terrain", "flat", 0, 0.9f, 5, 0, 6)]
	[InlineData("Terrain", "flat", 0, -0.9f, 5, 0, -6)]
	[InlineData("Terrain", "flat", 2, 0.9f, 5, 0, -5)]
	[InlineData("Crumble", "flat", 0, -0.9f, 5, 0, 0)]
	[InlineData("Bouncer", "flat", 0, 0.9f, 5, 0, 10)]
	[InlineData("Bouncer", "flat", 0, 0.9f, 14, 0, 11)]
	[InlineData("Terrain", "corner", 0, 0.9f, 5, -3, 6)]
	[InlineData("Terrain", "triangle", -0.2f, 0.9f, 5, -3, 6)]
	[InlineData("Terrain", "circle", 1, 1, 5, 6, 0)]
	[InlineData("Terrain", "treadmillLeft", 0, 0.9f, 5, -12, 6)]
	[InlineData("Terrain", "treadmillRight", 0, 0.9f, 5, 3, 6)]
	public void J2_TheSurfaceHitSetsTheBounceByItsType(string tag, string type, float x, float y, float speed, float vx, float vy)
	{
		LevelScene level = new LevelScene("1");
		GameObject surface = LevelScene.Make("Surface", null, true);
		surface.tag = tag;
		if (tag == "Bouncer")
			surface.AddComponent<Bouncer>().type = type;
		else
		{
			Ground ground = surface.AddComponent<Ground>();
			ground.type = type;
			ground.type2 = "left";
			surface.AddComponent<Crumble>();
		}
		Engine.Frame();
		// 5/60 is one 1/60 s frame at the -5 velocity set next, so the ball is at y when the hit
		// comes.
		level.player.transform.position = new Vector3(x, y + 5 / 60f, 0);
		level.player.rigidbody2D.velocity = new Vector2(0, -5);
		Engine.Frame();

		LevelScene.Hit(level.player, surface, new Vector2(0, speed));
		Assert.Equal(vx, level.player.rigidbody2D.velocity.x, 2);
		Assert.Equal(vy, level.player.rigidbody2D.velocity.y, 2);
		// Only bouncers play a sound.
		Assert.Equal(tag == "Bouncer", LevelScene.Played().Contains("bounceHit"));
	}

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
		// The platform crumbles two frames after the hit: collider and sprite off, dust on.
		Engine.Frame(2);
		Assert.False(platform.collider2D.enabled);
		Assert.False(platform.GetComponent<SpriteRenderer>().enabled);
		Assert.True(dust.isPlaying);
		dust.Stop();
		Engine.Frame(5);
		// Once stopped, the dust is not restarted, so the effect plays only once.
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
		// The hit effect plays where the coin was.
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
		// Mute is read at start-up, so it is set before the first frame.
		PlayerPrefs.SetInt("Mute", 1);
		Engine.Frame();

		LevelScene.Enter(level.player, level.coins[0]);
		Assert.Equal(1, level.noodle.collectedCoins);
		Assert.Empty(LevelScene.Played());
	}

	[Fact]
	public void J5_KeyUnlocksTheBowlAndOpensTheNemesisLock()
	{
		LevelScene level = new LevelScene("1");
		GameObject nemesisLock = new GameObject("NemesisLock");
		ParticleSystem nemesisParticle = new GameObject("NemesisParticle").AddComponent<ParticleSystem>();
		Engine.Frame();

		LevelScene.Enter(level.player, level.key);
		Engine.Frame();
		Assert.Equal(new[] { "keyPickup" }, LevelScene.Played());
		Assert.True(level.bowl.GetComponent<Animator>().GetBool("Unlock"));
		Assert.True(level.noodle.unlocked);
		// Taking the key removes the bowl's locked collider and any nemesis lock in the scene.
		Assert.Null(GameObject.Find("NoodleLockedCollider"));
		Assert.False(level.key.activeSelf);
		Assert.False(nemesisLock.activeSelf);
		Assert.True(nemesisParticle.isPlaying);
	}

	[Fact]
	public void J6_FinishKeepsTheCoinsUnlocksTheNextLevelAndShowsTheEndMenu()
	{
		LevelScene level = new LevelScene("5");
		Engine.Frame();
		// Without the key, entering the bowl keeps the ball in play and plays nothing.
		LevelScene.Enter(level.player, level.bowl);
		Assert.True(level.player.activeSelf);
		Assert.Empty(LevelScene.Played());

		LevelScene.Enter(level.player, level.coins[0]);
		LevelScene.Enter(level.player, level.coins[1]);
		Finish(level);
		// A second entry adds only another splash.
		LevelScene.Enter(level.player, level.bowl);
		Assert.Equal(new[] { "coinPickup", "coinPickup", "keyPickup", "levelSuccess", "noodleSplash", "noodleSplash" }, LevelScene.Played());
		Assert.False(level.timer.timerEnabled);
		Assert.False(level.player.activeSelf);
		// level5 is 2 after this finish, stage1's coin count is 1, and "6" opens the next level.
		Assert.Equal(2, PlayerPrefs.GetInt("level5"));
		Assert.Equal(1, PlayerPrefs.GetInt("stage1coinNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("6"));
		Assert.True(level.endMenu.activeSelf);
		Assert.True(GameObject.Find("Noodle Particle").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void J6_StageCountRisesOnTheFirstFinishOnlyAndTheBestCoinsStay()
	{
		LevelScene level = new LevelScene("25");
		Engine.Frame();
		LevelScene.Enter(level.player, level.coins[0]);
		LevelScene.Enter(level.player, level.coins[1]);
		Finish(level);
		// The replay with no coins still leaves stage2's count at 1 and level25 at 2.
		level = new LevelScene("25");
		Engine.Frame();
		Finish(level);
		Assert.Equal(1, PlayerPrefs.GetInt("stage2coinNum"));
		Assert.Equal(2, PlayerPrefs.GetInt("level25"));
	}

	[Fact]
	public void J6_TheSocialPopupEndsLevel20AndTheBossAndTheBonusPanelABonusStage()
	{
		LevelScene level = new LevelScene("20");
		Engine.Frame();
		Finish(level);
		// Level 20 ends on the social popup and still unlocks level 21.
		Assert.True(level.socialPopup.activeSelf);
		Assert.False(level.endMenu.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("21"));

		level = new LevelScene("Boss1");
		Engine.Frame();
		LevelScene.Enter(level.player, level.coins[0]);
		Finish(level);
		Assert.True(level.socialPopup.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("stage4coinNum"));
		// The boss level saves the coin for stage 4 and marks levelBoss1.
		Assert.Equal(1, PlayerPrefs.GetInt("levelBoss1"));

		level = new LevelScene("Bonus1");
		Engine.Frame();
		Finish(level);
		// A bonus stage ends on the bonus panel instead of the end menu.
		Assert.True(level.bonusPanel.activeSelf);
		Assert.False(level.endMenu.activeSelf);
	}

	[Fact]
	public void J7_RateUsOpensOn18And28UntilRated()
	{
		LevelScene level = new LevelScene("18");
		Engine.Frame();
		Finish(level);
		AndroidRateUsPopUp.current.Answer(AndroidDialogResult.REMIND);
		// REMIND leaves RateMe at 0, so level 28 asks again.
		Assert.Equal(0, PlayerPrefs.GetInt("RateMe"));

		level = new LevelScene("28");
		Engine.Frame();
		Finish(level);
		AndroidRateUsPopUp.current.Answer(AndroidDialogResult.RATED);
		Assert.Equal(1, PlayerPrefs.GetInt("RateMe"));

		level = new LevelScene("38");
		Engine.Frame();
		Finish(level);
		// After RATED, level 38 opens no popup.
		Assert.Null(AndroidRateUsPopUp.current);
	}

	[Fact]
	public void J8_PresentTakenShowsTheNewItemAndIsGoneOnceWon()
	{
		LevelScene level = new LevelScene("3");
		presentScript prize = level.present.GetComponent<presentScript>();
		Engine.Frame();
		LevelScene.Enter(level.player, level.present);
		Assert.Equal(new[] { "coinPickup" }, LevelScene.Played());
		Assert.False(level.present.activeSelf);
		Assert.True(GameObject.Find("Key Present Particle").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(prize.newItemGame.activeSelf);

		Finish(level);
		Assert.True(prize.newItemEnd.activeSelf);
		Assert.False(level.endMenu.activeSelf);
		// A won present marks LockZombie, and a replay of the level hides the present.
		Assert.Equal(1, PlayerPrefs.GetInt("LockZombie"));
		level = new LevelScene("3");
		Engine.Frame();
		Assert.False(level.present.activeSelf);
	}

	[Fact]
	public void J9_ExtraLifeAddsALifeOnceForItsBonusStage()
	{
		// Starting with 2 lives, the life pickup should raise the count to 3.
		PlayerPrefs.SetInt("Lives", 2);
		for (int run = 0; run < 2; run++)
		{
			LevelScene level = new LevelScene("Bonus2");
			GameObject life = LevelScene.Make("Life1", null, true);
			life.AddComponent<SpriteRenderer>();
			AddLife extra = life.AddComponent<AddLife>();
			extra.presentEffect = life.AddComponent<ParticleSystem>();
			extra.upTween = new GameObject("LifeUp").AddComponent<dfTweenVector3>();
			extra.downTween = new GameObject("LifeDown").AddComponent<dfTweenVector3>();
			Engine.Frame();
			// The second run checks that a life already taken in this stage is hidden at start.
			if (run == 1)
			{
				Assert.False(life.activeSelf);
				break;
			}
			LevelScene.Enter(level.player, life);
			Assert.Equal(3, PlayerPrefs.GetInt("Lives"));
			// Stage2Life1 joins the stage and pickup name and records that this life was taken.
			Assert.Equal(1, PlayerPrefs.GetInt("Stage2Life1"));
			Assert.Equal(1, level.noodle.totalLivesCollected);
			Assert.True(extra.upTween.IsPlaying);
			// The pickup rises, then falls after about two seconds.
			Engine.Frame(121);
			Assert.True(extra.downTween.IsPlaying);
		}
	}

	[Fact]
	public void J10_TimerShowsWholeSecondsUntilTheFinish()
	{
		LevelScene level = new LevelScene("1");
		dfTextbox text = GameObject.Find("TimerText").GetComponent<dfTextbox>();
		Engine.Frame(60);
		Assert.Equal("1", text.Text);
		Engine.Frame(100);
		// The text shows whole seconds; 160 frames show "3".
		Assert.Equal("3", text.Text);
		Finish(level);
		float stopped = level.timer.timer;
		Engine.Frame(120);
		// The timer stops at the finish, so the time and text stay still.
		Assert.Equal(stopped, level.timer.timer);
		Assert.Equal("3", text.Text);
	}

	[Fact]
	public void J11_ResultsShowTheTimesTheBadgeAndOneStarASecond()
	{
		// A saved best of 40 seconds is beaten by the 10 seconds (600 frames) below.
		PlayerPrefs.SetFloat("Level 7Best Time", 40);
		LevelScene level = new LevelScene("7");
		Engine.Frame(600);
		for (int i = 0; i < 3; i++)
			LevelScene.Enter(level.player, level.coins[i]);
		Finish(level);
		Engine.Frame();
		Assert.Equal("10 Sec", GameObject.Find("GameOverTime").GetComponent<dfTextbox>().Text);
		Assert.Equal("10 Sec", GameObject.Find("GameOverBestTime").GetComponent<dfTextbox>().Text);
		Assert.True(GameObject.Find("HighscoreBadge").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetFloat("level7acheivement"));
		// The stars appear one a second: none at first, the first after 60 frames, the third after
		// 180.
		Assert.Null(GameObject.Find("1Coin"));
		Engine.Frame(60);
		Assert.NotNull(GameObject.Find("1Coin"));
		Assert.Null(GameObject.Find("2Coin"));
		Engine.Frame(120);
		Assert.NotNull(GameObject.Find("3Coin"));

		level = new LevelScene("7");
		Engine.Frame(900);
		Finish(level);
		Engine.Frame();
		Assert.Equal("15 Sec", GameObject.Find("GameOverTime").GetComponent<dfTextbox>().Text);
		// 900 frames make 15 seconds, which does not beat 10, so the best stays "10 Sec".
		Assert.Equal("10 Sec", GameObject.Find("GameOverBestTime").GetComponent<dfTextbox>().Text);
	}

	/// <summary>
	/// Lava takes a life from 3 to 2. With infinite lives a nemesis leaves 3. Steam at 0 lives
	/// leaves 0 and turns off restart.
	/// </summary>
	[Theory]
	[InlineData("Lava", 3, 0, 2, true)]
	[InlineData("Nemesis", 3, 1, 3, true)]
	[InlineData("steam", 0, 0, 0, false)]
	public void J12_DeathTakesALifeAndShowsTheDeathScreen(string killer, int lives, int infinite, int livesAfter, bool restart)
	{
		PlayerPrefs.SetInt("Lives", lives);
		PlayerPrefs.SetInt("InfiniteLives", infinite);
		LevelScene level = new LevelScene("1");
		GameObject hazard = LevelScene.Make(killer, null, true);
		hazard.tag = killer;
		GameObject shell = new GameObject("ParticleCollider");
		shell.transform.parent = level.player.transform;
		shell.AddComponent<Collider>();
		shell.AddComponent<ParticleCollisionCont>();
		Engine.Frame();

		// Two hits in a row should still give one death, one failure sound and one life lost.
		for (int i = 0; i < 2; i++)
			if (killer == "steam")
				shell.SendMessage("OnParticleCollision", hazard);
			else
				LevelScene.Hit(level.player, hazard, new Vector2(0, 5));
		Assert.Equal("failureCry", LevelScene.Played()[0]);
		Assert.True(level.player.GetComponent<Animator>().GetBool("burnDeath"));
		Assert.Equal(restart, level.movement.restartButton.enabled);
		Engine.Frame(200);
		// The death screen shows between 200 and 220 frames after the death.
		Assert.False(level.deathScreen.activeSelf);
		Engine.Frame(20);
		Assert.True(level.deathScreen.activeSelf);
		Assert.True(level.deathScreen.transform.FindChild("Foreground").GetComponent<dfTweenVector3>().IsPlaying);
		Assert.Single(LevelScene.Played().FindAll(clip => clip == "levelFailed"));
		Assert.Equal(livesAfter, PlayerPrefs.GetInt("Lives"));
	}

	[Fact]
	public void J13_FallingOutTurnsTheBallAngelAndItsEventBringsTheDeathScreen()
	{
		PlayerPrefs.SetInt("Lives", 2);
		LevelScene level = new LevelScene("1");
		Engine.Frame();
		// Below -9 the ball has fallen out of the level.
		level.player.transform.position = new Vector3(0, -9.5f, 0);
		Engine.Frame();
		Assert.True(level.player.GetComponent<Animator>().GetBool("angelLive"));
		Assert.Equal("angelPhase", LevelScene.Played()[0]);
		// The angel rises at 3 and is above -9 after half a second.
		Assert.Equal(3, level.player.rigidbody2D.velocity.y);
		Engine.Frame(30);
		Assert.True(level.player.transform.position.y > -9);

		// The animation event ends the angel phase and brings the death screen, taking lives from
		// 2 to 1.
		level.player.SendMessage("AngelDeath");
		Engine.Frame(211);
		Assert.True(level.deathScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Lives"));
	}
}
