/*
 * Builds every playable scene in code instead of loading scene files. Register maps four names
 * onto builder methods, and each builder makes GameObjects with Make, adds the game's scripts and
 * fills their public fields. Prefab marks objects that the scripts copy at run time, and the same
 * prefab is sometimes handed to several scripts. Objects a field points at are always made before
 * the field is set, and child names are chosen so that path lookups such as Player/hero0 resolve.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using AdmobManager;
using Soomla.Store.ValmeraAssets;

/// <summary>
/// Builds each scene that the scripts name, in code, with plain GameObjects holding what the scripts
/// look up by type, tag, name or path, or take in public fields. Art is blank: a sprite or a sound
/// is a name.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Hero order matters: hero0 is the default hero in the game scene, and in the shop each hero
	/// is paired by index with prices.
	/// </summary>
	public static readonly string[] heroes = { "hero0", "hero1", "hero2", "hero3", "hero4" };
	/// <summary>
	/// Must have at least as many entries as heroes, because Shop reads prices[i] for every hero
	/// index; the entry priced 0 becomes the shop's default choice.
	/// </summary>
	static readonly int[] prices = { 0, 500, 10, 11, 12 };

	public static void Register () {
		Host.Register ("splash", Splash);
		Host.Register ("game", Game);
		// Scene names are matched exactly, so this one is capitalized while the others are not.
		Host.Register ("Shop", Shop);
		Host.Register ("pet", Pet);
	}

	/// <summary>
	/// x and y are local to the parent; without a parent they are world coordinates. z is always 0,
	/// the plane in front of the camera.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>
	/// Unity's built-in "Untagged" tag is the default when no tag is given.
	/// </summary>
	static GameObject Prefab (string name, string tag = "Untagged") {
		GameObject go = Host.Prefab (Make (name));
		go.tag = tag;
		return go;
	}

	static GameObject Box (GameObject go, float width, float height, bool trigger) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		// A trigger reports overlaps to scripts instead of blocking movement.
		box.isTrigger = trigger;
		return go;
	}

	static Rigidbody2D Body (GameObject go, bool kinematic) {
		Rigidbody2D body = go.AddComponent<Rigidbody2D> ();
		// A kinematic body is moved by scripts rather than by physics, yet still takes part in
		// trigger contacts.
		body.isKinematic = kinematic;
		return body;
	}

	/// <summary>A tap target: a 3D box for the ray, a sprite and an animator.</summary>
	static T Tap<T> (string name, GameObject parent, float x, float y) where T : Component, new() {
		GameObject go = Make (name, parent, x, y);
		// A 2-by-1 box gives the tap target its clickable area.
		go.AddComponent<Collider> ().size = new Vector3 (2, 1, 1);
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		go.AddComponent<Animator> ();
		return go.AddComponent<T> ();
	}

	static GameObject MainCamera () {
		GameObject go = Make ("Main Camera");
		go.tag = "MainCamera";
		// At z = -10 the camera sits in front of the z = 0 plane where Make places everything.
		go.transform.position = new Vector3 (0, 0, -10);
		go.AddComponent<Camera> ();
		CameraController controller = go.AddComponent<CameraController> ();
		controller.colorList = new List<Color> { new Color (0.2f, 0.6f, 0.9f), new Color (0.9f, 0.5f, 0.2f), new Color (0.3f, 0.2f, 0.5f) };
		controller.canChangeBackgroundColor = true;
		return go;
	}

	static void Splash () {
		// global:: is needed because the builder method Splash hides the class of the same name
		// inside Scenes; Pet below does the same.
		Make ("Splash").AddComponent<global::Splash> ();
		Make ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
	}

	static void Game () {
		MainCamera ();
		SoundController sound = Make ("SoundController").AddComponent<SoundController> ();
		sound.gameObject.AddComponent<AudioSource> ();
		// Every public AudioClip field gets a clip named by its field name with the first five
		// characters removed and lowercased; a field named soundJump would give "jump". A name
		// shorter than five characters would make Substring throw.
		foreach (FieldInfo field in typeof(SoundController).GetFields ())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue (sound, new AudioClip (field.Name.Substring (5).ToLower ()));

		GameController game = Make ("GameController").AddComponent<GameController> ();
		game.MAINMENU = Make ("MAINMENU");
		game.TUTORIAL = Make ("TUTORIAL");
		game.INGAME = Make ("INGAME");
		game.GAMEOVER = Make ("GAMEOVER");
		game.BuyLifeMessage = Make ("BuyLifeBox");
		// The Text is nested as BuyLifeBox/Box/CountDown so that a path below the box finds it.
		Make ("CountDown", Make ("Box", game.BuyLifeMessage)).AddComponent<Text> ();
		game.MessageBox = Make ("MessageBox");
		game.FlashObject = Make ("Flash");
		// Only MAINMENU starts active, which matches the state GameController sets when it starts.
		foreach (GameObject hidden in new[] { game.TUTORIAL, game.INGAME, game.GAMEOVER, game.BuyLifeMessage, game.MessageBox, game.FlashObject })
			hidden.SetActive (false);
		Make ("TutorialBehavior").AddComponent<TutorialBehavior> ();
		Make ("ManagePlayers").AddComponent<ManagePlayers> ();
		Make ("Services").AddComponent<Services> ();
		Make ("Admob").AddComponent<Admob> ();
		Make ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		Make ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();

		// The ground is 1 tall at y = -4.5, so its top is at -4; the 1-tall player at y = -3.5 has
		// its bottom at -4, resting on it.
		Box (Make ("Ground", null, 0, -4.5f), 40, 1, false).tag = "Ground";
		GameObject player = Box (Make ("Player", null, -4, -3.5f), 1, 1, false);
		player.tag = "Player";
		// Zero gravity keeps the player from falling under physics.
		Body (player, false).gravityScale = 0;
		PlayerBehaviour hero = player.AddComponent<PlayerBehaviour> ();
		// Hero i adds 10 * i HP when chosen, so hero3 adds 30, and each hero has its own pair of
		// shot prefabs.
		for (int i = 0; i < heroes.Length; i++) {
			GameObject character = Make (heroes [i], player);
			character.tag = "Character";
			character.AddComponent<Animator> ();
			ItemInGame item = character.AddComponent<ItemInGame> ();
			item.IDNumber = heroes [i];
			item.howHPPlus = 10 * i;
			item.Skill = Shot ("Skill" + i, true);
			item.SkillBig = Shot ("SkillBig" + i, false);
		}
		// Finds the direct child named hero0, made in the loop above.
		hero.DefaultSelectedChar = player.transform.Find (heroes [0]).gameObject;
		hero.EnergySkill = Make ("EnergySkill", player);
		hero.EnergySkill.AddComponent<Animator> ();
		hero.GodStateObject = Make ("GodStateObject", player);
		hero.SkillCountDownObject = Make ("SkillCountDownObject", player);
		hero.CollectBallNumberObject = Make ("CollectBallNumberObject", player).AddComponent<Text> ();
		hero.FootSign = Prefab ("FootSign");
		hero.JumpEffect = Prefab ("JumpEffect");
		hero.activeObject = Prefab ("activeObject");
		hero.ReviveTelePort = Box (Prefab ("ReviveTelePort", "Teleport"), 3, 0.5f, false);

		for (int i = 0; i < 2; i++) {
			// Two tiles are made, the second at x = 14.22, and both scroll at the global speed.
			GameObject tile = Make ("Background" + i, null, i * 14.22f, 0);
			tile.AddComponent<SpriteRenderer> ();
			BackgroundBehaviour background = tile.AddComponent<BackgroundBehaviour> ();
			background.isGlobalSpeed = true;
			background.sprites = new[] { new Sprite ("background") };
		}

		GameObject chimney = Prefab ("Chimney");
		chimney.AddComponent<Animator> ();
		chimney.AddComponent<ObstacleBehaviour> ();
		// The obstacle body is 1.2 wide and 6 tall. The left trigger sits at x = -0.6, half the
		// width, and the top trigger at y = 3, half the height, so both lie on the body's edges.
		GameObject ob = Box (Make ("Ob", chimney), 1.2f, 6, true);
		ob.AddComponent<Ob_chimney> ().CollisionEffect = Prefab ("CollisionEffect");
		Box (Make ("LeftTrigger", ob, -0.6f, 0), 0.2f, 6, true).tag = "LeftTrigger";
		Box (Make ("TopTrigger", ob, 0, 3), 1.2f, 0.3f, true).tag = "TopTrigger";
		// Every spawner starts at x = 12 and gets an empty Obstacle list rather than null.
		SpawnController chimneys = Make ("SpawnController", null, 12, 0).AddComponent<SpawnController> ();
		chimneys.ObstaclePrefabList = new[] { chimney };
		chimneys.maxSpawnObstacle = 3;
		chimneys.Obstacle = new List<GameObject> ();

		GameObject modPrefab = Box (Prefab ("Mod", "Mod"), 1, 1, true);
		Body (modPrefab, true);
		Make ("Mod1", modPrefab).AddComponent<Animator> ();
		Mod mod = modPrefab.AddComponent<Mod> ();
		// The mod reuses the hero's FootSign prefab, and the boss below reuses the mod's
		// BoomEffect and HPHeartBig.
		mod.FootSign = hero.FootSign;
		mod.BoomEffect = Prefab ("BoomEffect");
		mod.HPHeart = Heart ("HPHeart", 10);
		mod.HPHeartBig = Heart ("HPHeartBig", 30);
		SpawnMod mods = Make ("SpawnMod", null, 12, 0).AddComponent<SpawnMod> ();
		mods.ObstaclePrefabList = new[] { modPrefab };
		mods.maxSpawnObstacle = 4;
		mods.Obstacle = new List<GameObject> ();
		// Spawned y ranges from -3.5 to -3, just above the ground's top at -4.
		mods.randomPositionMin = -3.5f;
		mods.randomPositionMax = -3f;

		GameObject ball = Box (Prefab ("Ball", "Coin"), 0.6f, 0.6f, true);
		Body (ball, true);
		// With canAddScoreIfPassThis false, GameController.Update marks a ball as passed without
		// adding score; warnings, boss signs and hearts are set the same way.
		ball.AddComponent<ObstacleBehaviour> ().canAddScoreIfPassThis = false;
		SpawnCoin coins = Make ("SpawnCoin", null, 12, 0).AddComponent<SpawnCoin> ();
		coins.ObstaclePrefabList = new[] { ball };
		coins.maxSpawnObstacle = 5;
		coins.Obstacle = new List<GameObject> ();

		GameObject trap = Box (Prefab ("Trap", "ObstacleTrap"), 1, 1, true);
		trap.AddComponent<ObstacleBehaviour> ();
		SpawnTrap traps = Make ("SpawnTrap", null, 12, 0).AddComponent<SpawnTrap> ();
		traps.ObstaclePrefabList = new[] { trap };
		traps.Warning = Prefab ("Warning");
		traps.Warning.AddComponent<ObstacleBehaviour> ().canAddScoreIfPassThis = false;
		traps.maxSpawnObstacle = 3;
		traps.Obstacle = new List<GameObject> ();
		traps.randomPositionMin = -3.5f;
		traps.randomPositionMax = -3f;

		SpawnBoss bossSigns = Make ("SpawnBoss", null, 12, 3).AddComponent<SpawnBoss> ();
		bossSigns.ObstaclePrefabList = new[] { Prefab ("BossSign") };
		bossSigns.ObstaclePrefabList [0].AddComponent<ObstacleBehaviour> ().canAddScoreIfPassThis = false;
		bossSigns.Obstacle = new List<GameObject> ();

		// The boss is a scene object, not a prefab, and starts at (-12, 8), away from the player.
		GameObject bossObject = Box (Make ("Boss", null, -12, 8), 3, 6, true);
		bossObject.AddComponent<Animator> ();
		GameObject group = Make ("Group", bossObject);
		for (int i = 0; i < 2; i++) {
			// Two parts at local x = -0.5 and 0.5, each tagged Part and carrying a kinematic body.
			GameObject part = Make ("Part" + i, group, i - 0.5f, 0);
			part.tag = "Part";
			Body (part, true);
		}
		Boss boss = bossObject.AddComponent<Boss> ();
		boss.HPBossDisplay = Make ("BossHPDisplay", null, 0, 4.5f);
		boss.HPObject = Make ("Bar", boss.HPBossDisplay);
		boss.BossMoveEffect = Prefab ("BossMoveEffect");
		boss.BossSkill = Box (Prefab ("BossSkill", "BossSkill"), 1, 1, true);
		boss.BossSkill.AddComponent<ModSkill> ();
		boss.BoomEffect = mod.BoomEffect;
		boss.HurtEffect = Prefab ("HurtEffect");
		boss.HPHeartBig = mod.HPHeartBig;
		// BossManager's list holds this scene object itself.
		Make ("BossManager").AddComponent<BossManager> ().BossList = new[] { bossObject };

		// Buttons parented to a panel appear and hide along with it.
		Tap<PlayButtonBehaviour> ("Play", game.MAINMENU, 0, -1);
		Tap<RateButtonBehaviour> ("Rate", game.MAINMENU, -4, -3);
		Tap<Button> ("Link", game.MAINMENU, 4, -3);
		Tap<CallMethod> ("Shop", game.MAINMENU, -7, -1).methodNameFromConsole = "LoadLevelNow";
		CallMethod pet = Tap<CallMethod> ("Pet", game.MAINMENU, 7, -1);
		pet.methodNameFromConsole = "LoadLevelNow";
		// Matches the name registered for the Pet builder.
		pet.levelName = "pet";
		Pause pause = Tap<Pause> ("Pause", game.INGAME, 0, 0);
		pause.defaultPauseImage = new Sprite ("pause");
		pause.touchDownPauseImage = new Sprite ("pause pressed");
		pause.defaultResumeImage = new Sprite ("resume");
		pause.touchDownResumeImage = new Sprite ("resume pressed");
		Tap<SounBtn> ("SounBtn", game.INGAME, 5, 4).gameObject.AddComponent<AudioSource> ().clip = new AudioClip ("music");
		// With no parent, this button stays visible whichever panel is active.
		SoundOnOff soundOnOff = Tap<SoundOnOff> ("SoundOnOff", null, -7.5f, 4);
		soundOnOff.defaultImage1 = new Sprite ("sound on");
		soundOnOff.touchDownImage1 = new Sprite ("sound on pressed");
		soundOnOff.defaultImage2 = new Sprite ("sound off");
		soundOnOff.touchDownImage2 = new Sprite ("sound off pressed");
		string[] gameOverButtons = { "Retry", "Share", "ShowLeaderBoardNow", "Link", "GoToFaceBook", "Button", "LoadLevelNow" };
		for (int i = 0; i < gameOverButtons.Length; i++) {
			// Five buttons per row, 3 apart from x = -6, with the first five at y = -1 and the
			// rest at y = -3; for example i = 6 gives x = -3 and y = -3.
			CallMethod button = Tap<CallMethod> (gameOverButtons [i], game.GAMEOVER, -6 + 3 * (i % 5), i < 5 ? -1 : -3);
			// Each button's method name is the same as its object name.
			button.methodNameFromConsole = gameOverButtons [i];
			button.touchDownImage = new Sprite (gameOverButtons [i] + " pressed");
			button.methodLink = "market://details?id=com.dorvevio.na";
			button.methodShareText = "https://play.google.com/store/apps/details?id=com.dorvevio.na";
		}

		GameObject hud = Make ("HUD");
		// Program's show command prints this anchored position.
		hud.AddComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 300);
		hud.AddComponent<AutoHide> ();
		GameObject obItem = Box (Make ("ObItem", null, -8, 2), 1, 1, false);
		obItem.AddComponent<Animator> ();
		obItem.AddComponent<Ob> ();
		GameObject point = Box (Make ("Point", null, 8, 2), 1, 1, false);
		point.AddComponent<Animator> ();
		point.AddComponent<PointBehaviour> ();
	}

	/// <summary>A shot prefab: small ones are destroyed on a hit, big ones fly on.</summary>
	static GameObject Shot (string name, bool small) {
		// Small shots are 0.5 square and big ones 1; both are tagged Kame and use kinematic
		// bodies.
		GameObject shot = Box (Prefab (name, "Kame"), small ? 0.5f : 1, small ? 0.5f : 1, true);
		Body (shot, true);
		Kame kame = shot.AddComponent<Kame> ();
		kame.Speed = 12;
		kame.DestroyIfTrigger = small;
		return shot;
	}

	/// <summary>A heart prefab that scrolls with the world; its child takes the touch.</summary>
	static GameObject Heart (string name, float amount) {
		GameObject heart = Prefab (name);
		heart.AddComponent<HPHeart> ().HPPlus = amount;
		heart.AddComponent<ObstacleBehaviour> ().canAddScoreIfPassThis = false;
		// The pickup trigger is a child of the heart, while HPHeart stays on the heart itself.
		Box (Make ("Pickup", heart), 0.8f, 0.8f, true).AddComponent<CheckGetHP> ();
		return heart;
	}

	static void Shop () {
		MainCamera ();
		GameObject defaultItem = null;
		for (int i = 0; i < heroes.Length; i++) {
			// Items are placed 3 apart from x = -6, so the five heroes sit at -6, -3, 0, 3 and 6.
			GameObject entry = Make ("Item" + i, null, -6 + 3 * i, 0);
			entry.AddComponent<UnityEngine.UI.Button> ();
			// Each entry holds BuyBtn/Text and a Selected child, found by name under the entry.
			GameObject buy = Make ("BuyBtn", entry);
			buy.AddComponent<UnityEngine.UI.Button> ();
			Make ("Text", buy).AddComponent<Text> ();
			Make ("Selected", entry);
			ItemInShop item = entry.AddComponent<ItemInShop> ();
			item.IDNumber = heroes [i];
			item.Price = prices [i];
			// If several heroes cost 0, the last one becomes the default; if none does, the
			// default stays null.
			if (prices [i] == 0)
				defaultItem = entry;
		}
		GameObject popUp = Make ("PopUp");
		// Makes the path PopUp/MessageBox/Box/TextMess.
		Make ("TextMess", Make ("Box", Make ("MessageBox", popUp))).AddComponent<Text> ();
		foreach (string box in new[] { "ExitGameBox", "BuyBox", "LikeBox", "DownloadAppBox" })
			Make (box, popUp);
		StoreController store = Make ("StoreController").AddComponent<StoreController> ();
		store.GoldNumber = Make ("GoldNumber", null, 6, 4).AddComponent<Text> ();
		// The shadow text is placed at the same point as the gold number.
		store.GoldNumberShadow = Make ("GoldNumberShadow", null, 6, 4).AddComponent<Text> ();
		store.BigGoldPackPriceText = Make ("BigGoldPackPrice", null, 6, -4).AddComponent<Text> ();
		store.GiftCodeText = Make ("GiftCode", null, -6, -4).AddComponent<InputField> ();
		store.DefaultSelectedChar = defaultItem;
	}

	static void Pet () {
		// The pet scene's camera also gets CameraSingle.
		MainCamera ().AddComponent<CameraSingle> ();
		GameObject pet = Make ("Pet", null, 0, 1);
		pet.AddComponent<Animator> ();
		pet.AddComponent<global::Pet> ();
		GameObject trex = Make ("StupidTrex", null, 4, -2);
		trex.AddComponent<Animator> ();
		trex.AddComponent<StupidTrex> ().FoodObject = Prefab ("Food");
		Make ("PetGameController").AddComponent<PetGameController> ();
		Make ("SplashAds").AddComponent<SplashAds> ();
	}
}
