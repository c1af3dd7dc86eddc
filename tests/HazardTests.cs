/*
 * Drives the boss, hazard and level-gadget behaviours frame by frame and checks what they leave
 * behind. Each test starts from Engine.Reset, builds its scene from GameObjects and components,
 * then calls Engine.Frame to step time; at the runtime's fixed 1/60 s step, Frame(60) is about one
 * second. Contacts are faked with LevelScene.Enter, LevelScene.Hit or SendMessage of the collision
 * and trigger handlers, and sounds are read back with LevelScene.Played. Boss1 builds the shared
 * boss scene for the first four tests.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
	/// <summary>
	/// Set by Boss1 or by the test itself; the boss tests share this scene.
	/// </summary>
	LevelScene level;
	BossController boss;
	/// <summary>
	/// Holds the right fist after Boss1, because the loop that makes both fists assigns it on each
	/// pass and the right fist comes last.
	/// </summary>
	PlayerDetect fist;

	public HazardTests()
	{
		// Time, input, levels and saved preferences are static, so each test must clear what the
		// one before it left.
		Engine.Reset();
	}

	// Boss1's scene: the level's objects, the boss with its fists, fireballs and their spawn points, and the ground fires.
	void Boss1()
	{
		// The scene name picks the boss level; the objects made next are found by name, so their
		// names must stay as written.
		level = new LevelScene("Boss1");
		GameObject bossObject = new GameObject("Boss");
		new GameObject("PrepareToFire").AddComponent<ParticleSystem>();
		new GameObject("Head").AddComponent<Animator>();
		new GameObject("HandExploding").AddComponent<ParticleSystem>();
		LevelScene.Make("Ground", null, true);
		boss = bossObject.AddComponent<BossController>();
		boss.healthBar = new GameObject("BossHealthBar").AddComponent<dfSprite>();
		boss.headExplosion = new GameObject("HeadExplosion").AddComponent<ParticleSystem>();
		foreach (string side in new[] { "LeftFist", "RightFist" })
		{
			GameObject hand = LevelScene.Make(side, bossObject.transform, true);
			hand.tag = "Fists";
			// Left fist at x -3, right fist at x 3, both at height 1.
			hand.transform.position = new Vector3(side == "LeftFist" ? -3 : 3, 1, 0);
			hand.AddComponent<Rigidbody2D>();
			hand.AddComponent<SpriteRenderer>();
			fist = hand.AddComponent<PlayerDetect>();
			fist.target = LevelScene.Make(side + "Place", bossObject.transform, true);
			// The target starts where the fist stands, so J29 can check that a returning fist ends
			// back at its start.
			fist.target.transform.position = hand.transform.position;
			fist.groundSlamPart = hand.AddComponent<ParticleSystem>();
		}
		for (int i = 1; i <= 3; i++)
		{
			// Fireballs start inactive and parented to the boss; their ground fires start inactive
			// too.
			GameObject fireBall = LevelScene.Make("FireBall" + i, bossObject.transform, false);
			fireBall.AddComponent<Rigidbody2D>();
			FireBallReset reset = fireBall.AddComponent<FireBallReset>();
			reset.groundFire = LevelScene.Make("GroundFire" + i, null, false);
			reset.groundFire.tag = "GroundFire";
			reset.groundFire.AddComponent<GroundFire>();
			LevelScene.Make("Fire", reset.groundFire.transform, true).AddComponent<ParticleSystem>();
			// FireBall1Position to FireBall3Position sit at x 1, 2 and 3, height 2.
			LevelScene.Make("FireBall" + i + "Position", bossObject.transform, true).transform.position = new Vector3(i, 2, 0);
			// Fills the boss's public fireBall1 to fireBall3 fields by name; if a field is
			// renamed, GetField returns null and the SetValue call throws a
			// NullReferenceException.
			typeof(BossController).GetField("fireBall" + i).SetValue(boss, fireBall);
		}
		level.movement.bossController = boss;
		level.movement.takeDamage = true;
		level.movement.endScreen = level.endMenu;
		// One frame so the components start up before any test step.
		Engine.Frame();
	}

	// The ball's contact with the fist, at a height over the fist's centre.
	void HitFist(float height)
	{
		// The contact point is the fist's centre raised by height. J29 hits at -0.5 (below the
		// centre) to take the ball's health and at 0.9 (on the top) to take the fist's lives.
		level.player.SendMessage("OnCollisionEnter2D", new Collision2D(fist.collider2D, new Vector2(0, 10), fist.transform.position + new Vector3(0, height, 0)));
	}

	[Fact]
	public void J28_BossFollowsFiresEveryTenSecondsAndDiesIntoTheEndScreen()
	{
		Boss1();
		// The player stands to the right so the boss has someone to follow.
		level.player.transform.position = new Vector3(5, 0, 0);
		Engine.Frame(60);
		// After a second of following, the boss's x is checked to one decimal against 3.
		Assert.Equal(3, boss.transform.position.x, 1);
		Assert.Equal(-1.81923f, boss.transform.position.y);
		// Boss1's frame plus 60 plus 545 makes 606 frames, about ten seconds, when the boss should
		// be preparing to fire.
		Engine.Frame(545);
		Assert.Equal(BossController.BossAction.PrepareForAttack, boss.bossaAction);
		Assert.True(GameObject.Find("PrepareToFire").GetComponent<ParticleSystem>().isPlaying);
		Engine.Frame(62);
		GameObject fireBall = GameObject.Find("FireBall3");
		// Only the third fireball is checked, already launched and no longer parented to the boss.
		Assert.Equal(new Vector2(4, -10), fireBall.rigidbody2D.velocity);
		Assert.Null(fireBall.transform.parent);
		Assert.False(GameObject.Find("PrepareToFire").GetComponent<ParticleSystem>().isPlaying);

		Engine.Frame(60);
		Assert.Equal(BossController.BossAction.Follow, boss.bossaAction);
		boss.overallHealth = 0.015f;
		Engine.Frame();
		// Health 0.015 only shows on the bar; the boss keeps following, while 0.005 below starts
		// its death.
		Assert.Equal(0.015f, boss.healthBar.FillAmount);
		Assert.Equal(BossController.BossAction.Follow, boss.bossaAction);
		boss.overallHealth = 0.005f;
		Engine.Frame(150);
		Assert.True(boss.transform.localScale.x < 0.3f);
		Engine.Frame(30);
		// The destroyed component compares equal to null, yet its headExplosion field can still be
		// read on the next line.
		Assert.True(boss == null);
		Assert.True(boss.headExplosion.isPlaying);
		Assert.False(level.endMenu.activeSelf);
		Engine.Frame(61);
		// The end menu appears 61 frames after the head explodes, not at once.
		Assert.True(level.endMenu.activeSelf);
	}

	[Fact]
	public void J29_FistSlamsTheBallReturnsAndLosesLivesToHitsOnItsTop()
	{
		Boss1();
		GameObject hand = fist.gameObject;
		level.player.transform.position = new Vector3(3, -5, 0);
		// Touching the fist lifts it at 2 units a second before the slam.
		LevelScene.Enter(level.player, hand);
		Assert.Equal(new Vector2(0, 2), hand.rigidbody2D.velocity);
		Engine.Frame(31);
		Assert.True(fist.slamInEffect);
		HitFist(-0.5f);
		// A hit under a slamming fist takes a third of the health, 1 to 0.67, and squashes the
		// ball to a third of its height.
		Assert.Equal(0.67f, level.movement.playerHealth, 3);
		Assert.Equal(0.33f, level.player.transform.localScale.y);
		Engine.Frame(61);
		Assert.Equal(1, level.player.transform.localScale.y);
		Engine.Frame(60);
		Assert.True(fist.moveBack);
		LevelScene.Enter(level.player, hand);
		// While the fist moves back, touching it no longer lifts it.
		Assert.Equal(new Vector2(0, 0), hand.rigidbody2D.velocity);
		// Ten seconds is long enough for the return to end at the start point, back under the
		// boss.
		Engine.Frame(600);
		Assert.Equal(fist.target.transform.position, hand.transform.position);
		Assert.Equal(boss.transform, hand.transform.parent);
		Assert.False(fist.cantAttack);

		// Three hits on top take the fist's life from 3 through 2 and 1 to 0. Each hit flashes
		// green to 0, which is back to 255 after 31 frames, and at 0 the fist is gone.
		for (int life = 2; life >= 0; life--)
		{
			HitFist(0.9f);
			Assert.Equal(life, fist.life);
			Assert.Equal(0, hand.GetComponent<SpriteRenderer>().color.g);
			Engine.Frame(31);
			Assert.Equal(life > 0, hand.activeSelf);
			Assert.Equal(255, hand.GetComponent<SpriteRenderer>().color.g);
		}
		// Losing one fist leaves the boss's overall health at 0.502.
		Assert.Equal(0.502f, boss.overallHealth, 3);
		Assert.True(GameObject.Find("HandExploding").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void J29_SlamUnderAThirdOfHealthIsAnAngelDeath()
	{
		Boss1();
		level.movement.playerHealth = 0.3f;
		// The slam is set by hand so the hit counts as a slam without the lift and wait.
		fist.slamInEffect = true;
		HitFist(-0.5f);
		// A third of health taken from 0.3 leaves too little, so the ball dies and plays the angel
		// death.
		Assert.False(level.movement.alive);
		Assert.True(level.player.GetComponent<Animator>().GetBool("angelLive"));
		Engine.Frame(211);
		Assert.True(level.deathScreen.activeSelf);
	}

	[Fact]
	public void J30_FireballLightsAGroundFireThatBurnsTheBallUntilItIsLow()
	{
		Boss1();
		GameObject fireBall = GameObject.Find("Boss").transform.FindChild("FireBall2").gameObject;
		fireBall.SetActive(true);
		// The fireball is put free in the air, as after a launch, before it meets the ground.
		fireBall.transform.parent = null;
		fireBall.transform.position = new Vector3(-4, -7, 0);
		Engine.Frame();
		LevelScene.Enter(fireBall, GameObject.Find("Ground"));
		GameObject fire = GameObject.Find("GroundFire2");
		Assert.False(fireBall.activeSelf);
		// Landing puts the fireball back at its spawn point under the boss, inactive and ready to
		// fire again.
		Assert.Equal(GameObject.Find("FireBall2Position").transform.position, fireBall.transform.position);
		Assert.Equal(boss.transform, fireBall.transform.parent);
		// The ground fire keeps the landing x of -4 but sits at its own ground height.
		Assert.Equal(new Vector3(-4, -7.77065f, 0), fire.transform.position);
		Engine.Frame(60);
		// After a second the flame and its collider have both grown to 0.91.
		Assert.Equal(0.91f, fire.transform.GetChild(0).GetComponent<ParticleSystem>().startSize, 2);
		Assert.Equal(0.91f, fire.GetComponent<BoxCollider2D>().size.x, 2);

		level.player.rigidbody2D.velocity = new Vector2(3, -2);
		LevelScene.Enter(level.player, fire);
		Assert.Equal(new[] { "lavaHit" }, LevelScene.Played());
		// Entering the fire at (3, -2) throws the ball back to (-6, -7) and flashes it green to 0.
		Assert.Equal(new Vector2(-6, -7), level.player.rigidbody2D.velocity);
		Assert.Equal(0, level.player.GetComponent<SpriteRenderer>().color.g);
		Engine.Frame();
		Assert.Equal(0.67f, level.movement.playerHealthBar.FillAmount, 3);

		// With the flame at 0.15, the same contact no longer burns: health stays at 0.67.
		fire.transform.GetChild(0).GetComponent<ParticleSystem>().startSize = 0.15f;
		LevelScene.Enter(level.player, fire);
		Assert.Equal(0.67f, level.movement.playerHealth, 3);
		GameObject lava = LevelScene.Make("LavaPool", null, true);
		lava.tag = "Lava";
		// A first lava touch at 0.67 health leaves the ball alive; the second kills it with the
		// burn animation.
		LevelScene.Enter(level.player, lava);
		Assert.True(level.movement.alive);
		LevelScene.Enter(level.player, lava);
		Assert.False(level.movement.alive);
		Assert.True(level.player.GetComponent<Animator>().GetBool("burnDeath"));
	}

	[Fact]
	public void J31_DragonSwallowsTheBallAndTheExitDragonSpitsItOut()
	{
		level = new LevelScene("33");
		DragonController[] dragons = new DragonController[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject dragon = LevelScene.Make("Dragon" + i, null, true);
			// Each dragon starts in its breathing state, which the swallow depends on.
			dragon.AddComponent<Animator>().currentState = "breathing dragon";
			// Dragon0's exit point is (0, 4) and dragon1's is (5, 4).
			LevelScene.Make("TeleportPos", dragon.transform, true).transform.position = new Vector3(5 * i, 4, 0);
			dragons[i] = dragon.AddComponent<DragonController>();
			dragons[i].fireDirection = 4;
		}
		// Swallowing by dragon0 sends the ball out through dragon1's exit point.
		dragons[0].exit = dragons[1].transform.FindChild("TeleportPos");
		Engine.Frame();

		LevelScene.Enter(level.player, dragons[0].gameObject);
		Assert.Equal(1, dragons[0].anim.GetInteger("DragonAnim"));
		Assert.Equal(new[] { "dragonSwallow", "dragonTeeth" }, LevelScene.Played());
		Assert.False(level.player.activeSelf);
		// About a second after the swallow the ball has reached dragon1's exit at (5, 4).
		Engine.Frame(61);
		Assert.Equal(new Vector3(5, 4, 0), level.player.transform.position);
		Assert.Equal(2, dragons[1].anim.GetInteger("DragonAnim"));

		dragons[1].gameObject.SendMessage("SpitPlayer");
		Engine.Frame();
		Assert.True(level.player.activeSelf);
		// With fireDirection 4 the spit gives the ball (4, 5).
		Assert.Equal(new Vector2(4, 5), level.player.rigidbody2D.velocity);
		LevelScene.Enter(level.player, dragons[1].gameObject);
		// Right after a spit, entering the exit dragon plays only the spit-out sound, and the ball
		// stays active.
		Assert.Equal(new[] { "dragonSwallow", "dragonTeeth", "dragonSpitOut" }, LevelScene.Played());
		Assert.True(level.player.activeSelf);
		// Teleporting is allowed again two seconds after the spit.
		Engine.Frame(120);
		Assert.True(level.movement.canTeleport);
	}

	[Fact]
	public void J32_NemesisWalksWithinItsLimitsAndItsSideTriggersTurnIt()
	{
		level = new LevelScene("12");
		GameObject nemesis = LevelScene.Make("NemesisWalker", null, true);
		Rigidbody2D body = nemesis.AddComponent<Rigidbody2D>();
		Animator anim = new GameObject("Nemesis").AddComponent<Animator>();
		anim.transform.parent = nemesis.transform;
		NemesisController walker = nemesis.AddComponent<NemesisController>();
		// The sign of direction sets the way the walker goes: -2 sends it left.
		walker.direction = -2;
		GameObject left = LevelScene.Make("Left", nemesis.transform, true);
		left.AddComponent<ChangeNemesisDir>();
		Engine.Frame(61);
		Assert.Equal(-2, body.velocity.x, 1);
		Engine.Frame(300);
		// Over five more seconds the speed grows from 2 to about 5.
		Assert.InRange(body.velocity.x, -5.1f, -4.9f);

		// The walker must be in its walk state for a side trigger to turn it.
		anim.currentState = "NemWalkCycle";
		left.SendMessage("OnTriggerEnter2D", LevelScene.Make("Wall", null, true).collider2D);
		Engine.Frame();
		Assert.Equal(2, walker.direction);
		// The turn reverses direction to 2 and turns the sprite by 180 degrees about y.
		Assert.Equal(180, anim.transform.eulerAngles.y);
		Assert.True(anim.GetBool("TurnLeft"));
		anim.currentState = "NemTurn";
		Engine.Frame();
		// TurnLeft is cleared once the animator reaches the turn state.
		Assert.False(anim.GetBool("TurnLeft"));
	}

	[Fact]
	public void J33_LiftRunsToStartPlusMoveDistAndBackMirroringAtEachEnd()
	{
		level = new LevelScene("40");
		GameObject lift = new GameObject("Lift");
		lift.AddComponent<Rigidbody2D>();
		nemisisMovement driver = new GameObject("LiftDriver").AddComponent<nemisisMovement>();
		driver.lift = lift;
		driver.currentDir = "left";
		driver.moveDist = 3;
		driver.speed = 2;
		Engine.Frame(60);
		// With currentDir "left" the lift moves at +2 and the driver's x scale is mirrored to -1.
		Assert.Equal(2, lift.rigidbody2D.velocity.x);
		Assert.Equal(-1, driver.transform.localScale.x);
		// At 2 units a second, moveDist 3 takes 90 frames, so the switch to "right" falls between
		// frames 60 and 100.
		Engine.Frame(40);
		Assert.Equal("right", driver.currentDir);
		Assert.Equal(-2, lift.rigidbody2D.velocity.x);
		Assert.Equal(1, driver.transform.localScale.x);
		Engine.Frame(92);
		Assert.Equal("left", driver.currentDir);
		// The return leg brings the lift back to about x 0, its start.
		Assert.Equal(0, lift.transform.position.x, 0);
	}

	[Fact]
	public void J34_J35_TheBallFlipsTheGravitySwitchAndLightensTheCrate()
	{
		level = new LevelScene("50");
		GameObject gravity = LevelScene.Make("GravitySwitch", null, true), crate = LevelScene.Make("Crate", null, true);
		GravitySwitch flip = gravity.AddComponent<GravitySwitch>();
		flip.redSprite = gravity.AddComponent<SpriteRenderer>().sprite = new Sprite();
		flip.orangeSprite = new Sprite();
		crate.AddComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
		crate.AddComponent<crateScript>();
		Engine.Frame();
		// A crate hitting the switch stops and keeps a mass of 1, and the sprite stays red.
		LevelScene.Hit(crate, gravity, new Vector2(3, 0));
		Assert.Equal(flip.redSprite, flip.gravSpriteRenderer.sprite);
		Assert.Equal(new Vector2(0, 0), crate.rigidbody2D.velocity);
		Assert.Equal(1, crate.rigidbody2D.mass);

		LevelScene.Hit(level.player, gravity, new Vector2(0, 5));
		Assert.Equal(flip.orangeSprite, flip.gravSpriteRenderer.sprite);
		// Each hit by the ball flips its gravity scale between -1 and 1 and swaps the sprite.
		Assert.Equal(-1, level.player.rigidbody2D.gravityScale);
		LevelScene.Hit(level.player, gravity, new Vector2(0, 5));
		Assert.Equal(flip.redSprite, flip.gravSpriteRenderer.sprite);
		Assert.Equal(1, level.player.rigidbody2D.gravityScale);
		LevelScene.Hit(level.player, crate, new Vector2(2, 0));
		// Once the ball hits the crate, the crate is made light, with a mass of 0.01.
		Assert.Equal(0.01f, crate.rigidbody2D.mass);
	}

	[Fact]
	public void J36_J37_SteamTurnsOnAndOffAndEffectsStartAFrameLate()
	{
		level = new LevelScene("60");
		GameObject vent = new GameObject("SteamVent");
		ParticleSystem steam = LevelScene.Make("steam", vent.transform, true).AddComponent<ParticleSystem>();
		steamGenerator generator = vent.AddComponent<steamGenerator>();
		// steamSize becomes the steam's lifetime, so 2 is checked below.
		generator.steamSize = 2;
		generator.emitRate = 1;
		generator.rotate = true;
		generator.rotateSpeed = 5;
		GameObject effect = LevelScene.Make("CFX", null, false);
		ParticleSystem spark = LevelScene.Make("Spark", effect.transform, true).AddComponent<ParticleSystem>();
		effect.AddComponent<CFX_ShurikenThreadFix>();
		Engine.Frame(61);
		Assert.Equal(2, steam.startLifetime);
		Assert.False(steam.enableEmission);
		// Rotation is 5 degrees a frame, so 61 frames give 5 × 61 = 305.
		Assert.Equal(305, vent.transform.eulerAngles.z);
		Engine.Frame(60);
		// Steam turns on and off by time: off at 61 frames, on at 121.
		Assert.True(steam.enableEmission);

		effect.SetActive(true);
		// The spark stays off in the frame the effect is activated and starts a frame later.
		Assert.False(spark.enableEmission);
		Assert.False(spark.isPlaying);
		Engine.Frame();
		Assert.True(spark.enableEmission);
		Assert.True(spark.isPlaying);
	}
}
