/*
 * Drives whole runs started with StartRun: the selected hero, jumps and landings, shots and their
 * cooldowns, scrolling tiles and score, mods, traps, coins, hearts, the boss, and death with or
 * without Gold. Naming spawners in StartRun keeps only those enabled, so each test chooses which
 * obstacles appear, and an empty string turns all of them off. Most checks read GameController HP
 * and Score, the player's rigidbody, tag counts and clone counts after fixed waits, so the
 * expected numbers depend on frame timing.
 */
using Soomla.Store.ValmeraAssets;
using UnityEngine;
using Xunit;

/// <summary>A run: the chosen hero, jumps, shots, scrolling and score, obstacles, bosses and death.</summary>
public class RunTests : GameTest {
	/// <summary>
	/// The player's Rigidbody2D, looked up again on every read.
	/// </summary>
	static Rigidbody2D Body { get { return Get<Rigidbody2D> ("Player"); } }

	[Fact]
	public void ChosenHeroIsEnabledFiresItsShotsAndAddsItsHP () {
		Host.Load ("game");
		// With no SelectedItem stored, loading the game writes hero0. Storing hero2 and reloading
		// changes the hero used in the run.
		Do ("wait 0.1");
		Assert.Equal ("hero0", PlayerPrefs.GetString ("SelectedItem"));
		PlayerPrefs.SetString ("SelectedItem", "hero2");
		Host.Load ("game");
		// hero2 is switched off by hand first, so finding it active later shows that the run
		// enables the chosen hero.
		Find ("Player/hero2").SetActive (false);
		Do ("wait 1.1", "tap Play", "wait 0.6", "tap", "wait 0.3");
		Assert.True (Find ("Player/hero2").activeSelf);
		Assert.False (Find ("Player/hero0").activeSelf);
		// hero2 gives an HPMax of 120, while the other tests start from 100 HP.
		Assert.Equal (120f, Game.HPMax);
		// A charge followed by Fire makes a Skill2 clone, the shot whose number matches hero2.
		Do ("wait 0.2", "call Player EnergyCollectSkill", "call Player Fire");
		Assert.NotNull (Find ("Skill2(Clone)"));
	}

	[Fact]
	public void DoubleJumpLandsAndZoomsTheCamera () {
		StartRun ();
		// The first FlyUp sets isFly and spawns a JumpEffect. The second sets isFly2, lifts the
		// player above y 2.5 and sets the camera's zoom target to 7.
		Do ("call Player FlyUp", "wait 0.3");
		Assert.Equal (true, Anim ("Player/hero0", "isFly"));
		Assert.NotNull (Find ("JumpEffect(Clone)"));
		Do ("call Player FlyUp", "wait 0.5");
		Assert.Equal (true, Anim ("Player/hero0", "isFly2"));
		Assert.True (Find ("Player").transform.position.y > 2.5f);
		Assert.Equal (7f, Get<CameraController> ("Main Camera").ZoomTarget);
		// After 3 s the player is back at y -3.5 in isNormal, and the zoom target has returned to
		// 5.
		Do ("wait 3");
		Assert.Equal (-3.5f, Find ("Player").transform.position.y, 3);
		Assert.Equal (true, Anim ("Player/hero0", "isNormal"));
		Assert.Equal (5f, Get<CameraController> ("Main Camera").ZoomTarget);
	}

	[Fact]
	public void JumpsAreTwoPerLandingAChimneyTopIsALandingAndTheFastDropOnlyFollowsTheFirst () {
		StartRun ("SpawnController");
		// DropDown after the first jump sets the vertical speed to -4.4.
		Do ("call Player FlyUp", "wait 0.2", "call Player DropDown");
		Assert.Equal (-4.4f, Body.velocity.y, 3);
		// After the second jump DropDown no longer pulls the player down, so the speed stays
		// positive.
		Do ("call Player FlyUp", "wait 0.1", "call Player DropDown");
		float rising = Body.velocity.y;
		Assert.True (rising > 0);
		// A third FlyUp before landing leaves the speed unchanged, which limits the player to two
		// jumps per landing.
		Do ("call Player FlyUp");
		Assert.Equal (rising, Body.velocity.y);
		// Moving TopTrigger onto the player counts as a landing, so a new FlyUp gives the full
		// 18.6 upward speed.
		Do ("set TopTrigger position " + At (Find ("Player").transform.position), "wait 0.02", "call Player FlyUp");
		Assert.Equal (18.6f, Body.velocity.y, 3);
	}

	[Fact]
	public void ShotFliesRightAndIsGoneAfterItsTime () {
		StartRun ("");
		// A 0.1 s charge and then Fire make one Kame-tagged shot that is right of x -3 after 0.2 s
		// and gone after 1.1 s more.
		Do ("wait 0.2", "call Player EnergyCollectSkill", "wait 0.1", "call Player Fire", "wait 0.2");
		Assert.Equal (1, Count ("Kame"));
		Assert.True (Find ("Skill0(Clone)").transform.position.x > -3f);
		Do ("wait 1.1");
		Assert.Equal (0, Count ("Kame"));
		// A 2.1 s charge turns the shot into SkillBig0 and moves the camera off z -10.
		Do ("call Player EnergyCollectSkill", "wait 2.1", "call Player Fire", "wait 0.02");
		Assert.NotNull (Find ("SkillBig0(Clone)"));
		Assert.NotEqual (-10f, Find ("Main Camera").transform.position.z);
	}

	[Fact]
	public void SmallShotsWaitForTheirCooldown () {
		StartRun ("");
		// Two Fires in one frame and a third 0.1 s later give a single shot. Another Fire 0.4 s
		// after the first adds the second shot.
		Do ("wait 0.3", "call Player Fire", "call Player Fire", "wait 0.1", "call Player Fire");
		Assert.Equal (1, Count ("Kame"));
		Do ("wait 0.3", "call Player Fire");
		Assert.Equal (2, Count ("Kame"));
	}

	[Fact]
	public void TilesScrollAndLeapfrogAndPassingObstaclesScore () {
		StartRun ();
		// HP 100000 keeps the hero alive through 5 s of scrolling. By then the two background
		// tiles have swapped order, the score has risen and no obstacle lies left of x -16.
		Do ("set GameController HP 100000", "wait 5");
		Assert.True (Find ("Background0").transform.position.x > Find ("Background1").transform.position.x);
		Assert.True (Game.Score > 0);
		Assert.Contains ("sound: point", Output);
		foreach (ObstacleBehaviour obstacle in Object.FindObjectsOfType (typeof(ObstacleBehaviour)))
			Assert.True (obstacle.transform.position.x >= -16);
	}

	[Fact]
	public void OnlyObstaclesThatMayAddScoreDoSo () {
		// With only coins spawning, 6 s bring no score. Turning the trap spawner on makes the
		// score rise.
		StartRun ("SpawnCoin");
		Do ("wait 6");
		Assert.Equal (0, Game.Score);
		Do ("set GameController HP 100000", "set SpawnTrap enabled true", "wait 6");
		Assert.True (Game.Score > 0);
	}

	[Fact]
	public void SixSmallShotsBreakAChimney () {
		StartRun ("SpawnController");
		Do ("wait 0.3");
		// Six small shots 0.32 s apart break the chimney and leave a CollisionEffect, and HP is
		// still 100.
		for (int i = 0; i < 6; i++)
			Do ("call Player Fire", "wait 0.32");
		Do ("wait 0.5");
		Assert.NotNull (Find ("CollisionEffect(Clone)"));
		Assert.False (Find ("Chimney(Clone)").activeSelf);
		Assert.Equal (100f, Game.HP);
	}

	[Fact]
	public void ABigShotBreaksAChimneyItsSideCostsTwentyAndABallInsideMovesRight () {
		StartRun ("SpawnController", "SpawnCoin");
		Vector3 ob = Find ("Chimney(Clone)/Ob").transform.position;
		// A ball moved onto the chimney's Ob is pushed more than 2.5 units to the right within
		// 0.02 s.
		Do ("set Ball(Clone) position " + At (ob), "wait 0.02");
		Assert.True (Find ("Ball(Clone)").transform.position.x > ob.x + 2.5f);
		// A 2.05 s charge makes a big shot that breaks the chimney with one CollisionEffect and no
		// HP lost. Ten seconds later a chimney side has hit the hero: 100 - 20 = 80, with a second
		// effect.
		Do ("call Player EnergyCollectSkill", "wait 2.05", "call Player Fire", "wait 0.7");
		Assert.Equal (1, Clones ("CollisionEffect"));
		Assert.Equal (100f, Game.HP);
		Do ("wait 10");
		Assert.Equal (80f, Game.HP);
		Assert.Equal (2, Clones ("CollisionEffect"));
	}

	[Fact]
	public void ModsRunLeftLeavingFootprintsAndHurtTheHero () {
		StartRun ("SpawnMod");
		// The first object tagged Mod. Its x decreases over 0.2 s and it leaves FootSign clones
		// behind.
		GameObject mod = GameObject.FindGameObjectsWithTag ("Mod") [0];
		float x = mod.transform.position.x;
		Do ("wait 0.2");
		Assert.True (mod.transform.position.x < x);
		Assert.True (Clones ("FootSign") > 0);
		// WaitFor runs frames until the hit line is printed: 100 - 15 = 85 with one BoomEffect,
		// and the mod is inactive 0.5 s later.
		WaitFor ("HURT 15 mau");
		Assert.Equal (85f, Game.HP);
		Assert.Equal (1, Clones ("BoomEffect"));
		Do ("wait 0.5");
		Assert.False (mod.activeSelf);
	}

	[Fact]
	public void ModsDieToShotsHurtMoreAfterThreeHundredAndComeFasterWithTheScore () {
		StartRun ("SpawnMod");
		// The spawn interval starts between 1.5 and 2.2 s.
		Assert.InRange (Get<SpawnMod> ("SpawnMod").rateSpawn, 1.5f, 2.2f);
		Do ("wait 0.3", "call Player Fire", "wait 1");
		Assert.Contains ("sound: moddie", Output);
		Assert.Equal (100f, Game.HP);
		// From Score 301 a hit costs 22 (100 - 22 = 78), and the interval has fallen to between
		// 0.3 and 1.2 s.
		Do ("set GameController Score 301");
		WaitFor ("HURT 22 mau");
		Assert.Equal (78f, Game.HP);
		Assert.InRange (Get<SpawnMod> ("SpawnMod").rateSpawn, 0.3f, 1.2f);
	}

	[Fact]
	public void TrapsComeAfterOneWarningAndCostTwentyFive () {
		StartRun ("SpawnTrap");
		// One Warning clone comes before the trap. After 4.5 s the hero has lost 25 HP (100 to
		// 75), and there is still just one Warning.
		Assert.Equal (1, Clones ("Warning"));
		Assert.True (Find ("Warning(Clone)").activeSelf);
		Do ("wait 4.5");
		Assert.Equal (75f, Game.HP);
		Assert.Equal (1, Clones ("Warning"));
	}

	[Fact]
	public void SevenBallsStartThePowerStateInWhichEveryShotIsBig () {
		StartRun ("SpawnCoin");
		// Coins are forced low and frequent so the hero runs into them. The loop waits up to 40 ×
		// 0.5 = 20 s for GodStateObject.
		Do ("set SpawnCoin randomPositionMin -3.5", "set SpawnCoin randomPositionMax -3", "set SpawnCoin rateSpawn 0.3");
		for (int i = 0; i < 40 && !Find ("GodStateObject").activeSelf; i++)
			Do ("wait 0.5");
		Assert.True (Find ("GodStateObject").activeSelf);
		// In this state two Fires in the same frame make two shots, one of them big, unlike the
		// single shot that SmallShotsWaitForTheirCooldown gets. The countdown bar shrinks below
		// scale 1, and 6 s without coins end the state.
		Do ("call Player Fire", "call Player Fire");
		Assert.Equal (2, Count ("Kame"));
		Assert.NotNull (Find ("SkillBig0(Clone)"));
		Assert.True (Find ("SkillCountDownObject").transform.localScale.y < 1);
		Do ("set SpawnCoin enabled false", "wait 6");
		Assert.False (Find ("GodStateObject").activeSelf);
	}

	[Fact]
	public void HeartsHealUpToHPMaxAndNotTheDead () {
		StartRun ("");
		// The heart prefab comes from the first mod prefab and is placed 2 units ahead of the
		// hero.
		GameObject prefab = Get<SpawnMod> ("SpawnMod").ObstaclePrefabList [0].GetComponent<Mod> ().HPHeart;
		Vector3 player = Find ("Player").transform.position;
		Do ("set GameController HP 50");
		Object.Instantiate (prefab, player + new Vector3 (2, 0, 0), Quaternion.Euler (0, 0, 0));
		Do ("wait 1");
		// 50 + 10 = 60, and the heart is used up. From 95 the heal stops at HPMax, 100.
		Assert.Equal (60f, Game.HP);
		Assert.Equal (0, Clones ("HPHeart"));
		Do ("set GameController HP 95");
		Object.Instantiate (prefab, player + new Vector3 (2, 0, 0), Quaternion.Euler (0, 0, 0));
		Do ("wait 1");
		Assert.Equal (100f, Game.HP);
		// With isDead set, a heart placed on the hero does not heal.
		Do ("set Player isDead true", "set GameController HP 50");
		Object.Instantiate (prefab, player, Quaternion.Euler (0, 0, 0));
		Do ("wait 0.1");
		Assert.Equal (50f, Game.HP);
	}

	[Fact]
	public void BossSlidesInLaughsTeleportsFiresAndBreaksApartWhenKilled () {
		StartRun ("SpawnBoss");
		// Score 80 brings the boss in with its HP display and one BossSign.
		Do ("set GameController HP 100000", "set GameController Score 80", "wait 0.1");
		Assert.True (Find ("Boss").activeSelf);
		Assert.True (Find ("BossHPDisplay").activeSelf);
		Assert.Equal (1, Clones ("BossSign"));
		// The laugh comes once the boss has slid to x 6.43. A move effect follows 2.3 s later and
		// a BossSkill 2.6 s after that.
		WaitFor ("sound: laugh");
		Assert.Equal (6.43f, Find ("Boss").transform.position.x, 2);
		Do ("wait 2.3");
		Assert.Equal (1, Clones ("BossMoveEffect"));
		Do ("wait 2.6");
		Assert.Equal (1, Clones ("BossSkill"));
		// The boss is held at 6,-3 and shot every 0.32 s, up to 40 times, until two big hearts
		// drop. Its parts then stop being kinematic, and 5 s later the boss is hidden and the
		// parts are kinematic again.
		for (int i = 0; i < 40 && Clones ("HPHeartBig") < 2; i++)
			Do ("set Boss position 6,-3,0", "call Player Fire", "wait 0.32");
		Assert.Equal (2, Clones ("HPHeartBig"));
		Assert.Equal (true, Anim ("Boss", "isDie"));
		Assert.False (Get<Rigidbody2D> ("Boss/Group/Part0").isKinematic);
		Do ("wait 5");
		Assert.False (Find ("Boss").activeSelf);
		Assert.True (Get<Rigidbody2D> ("Boss/Group/Part0").isKinematic);
	}

	[Fact]
	public void BossTakesTenFromSmallShotsAndSeventeenFromBigOnesAndItsShotCostsTen () {
		StartRun ("");
		Do ("set GameController Score 80", "wait 7.3");
		Do ("call Player EnergyCollectSkill", "wait 2.05", "set Boss position 6,-3,0", "call Player Fire", "wait 0.8");
		// One big shot: 100 - 17 = 83. A small shot then takes it to 73, and another big one to 73
		// - 17 = 56.
		Assert.Contains ("Boss HP83", Output);
		Do ("set Boss position 6,-3,0", "call Player Fire", "wait 0.8");
		Do ("call Player EnergyCollectSkill", "wait 2.05", "set Boss position 6,-3,0", "call Player Fire", "wait 0.8");
		Assert.Contains ("Boss HP56", Output);
		// A boss shot fired from 0,-3.5 reaches the hero: 100 - 10 = 90.
		Do ("set Boss position 0,-3.5,0", "call Boss BossFire", "wait 0.8");
		Assert.Equal (90f, Game.HP);
	}

	[Fact]
	public void DeathWithGoldOffersALifeWhoseReviveLandsOnATeleport () {
		// 150 Gold brings up the life offer, and its countdown shows 3. BuyLife takes 100 (150 to
		// 50), refills HP to HPMax and closes the box.
		PlayerPrefs.SetInt ("Gold", 150);
		StartRun ("");
		Do ("set GameController HP 0", "wait 0.1");
		Assert.True (Get<PlayerBehaviour> ("Player").isDead);
		Assert.True (Find ("BuyLifeBox").activeSelf);
		Assert.Equal ("3", Get<UnityEngine.UI.Text> ("BuyLifeBox/Box/CountDown").text);
		Do ("call Player BuyLife");
		Assert.Equal (50, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (Game.HPMax, Game.HP);
		Assert.False (Find ("BuyLifeBox").activeSelf);
		// After 4 s the hero is alive above y 4, one ReviveTelePort exists and the run is still
		// INGAME.
		Do ("wait 4");
		Assert.False (Get<PlayerBehaviour> ("Player").isDead);
		Assert.Equal (1, Clones ("ReviveTelePort"));
		Assert.True (Find ("Player").transform.position.y > 4);
		Assert.Equal (GameStates.INGAME, Game.GetCurrentState ());
	}

	[Fact]
	public void WithoutGoldOrWhenTheOfferIsRefusedOrRunsOutTheRunEndsKeepingTheBestScore () {
		// Without Gold the run ends at once with no box, and the best score 9 is stored.
		StartRun ("");
		Do ("set GameController Score 9", "set GameController HP 0", "wait 0.1");
		Assert.Equal (GameStates.GAMEOVER, Game.GetCurrentState ());
		Assert.False (Find ("BuyLifeBox").activeSelf);
		Assert.Equal (9, PlayerPrefs.GetInt ("Score"));
		PlayerPrefs.SetInt ("Gold", 150);
		StartRun ("");
		// With Gold, CloseLifeBox refuses the offer and ends the run, and the lower score 4 does
		// not replace 9.
		Do ("set GameController Score 4", "set GameController HP 0", "wait 0.1", "call Player CloseLifeBox");
		Assert.Equal (GameStates.GAMEOVER, Game.GetCurrentState ());
		Assert.Equal (9, PlayerPrefs.GetInt ("Score"));
		StartRun ("");
		// When the offer is ignored, the state is still INGAME at 2.9 s and GAMEOVER by 3.2 s, and
		// Gold stays at 150.
		Do ("set GameController HP 0", "wait 2.9");
		Assert.Equal (GameStates.INGAME, Game.GetCurrentState ());
		Do ("wait 0.3");
		Assert.Equal (GameStates.GAMEOVER, Game.GetCurrentState ());
		Assert.Equal (150, PlayerPrefs.GetInt ("Gold"));
	}
}
