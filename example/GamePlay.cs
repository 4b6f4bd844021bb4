/*
 * Builds the gameplay scene in code. GamePlay sets gravity, starts a new scene and camera, then
 * calls Lucy, Backgrounds, Pool, Prefabs and Gui in an order where each step's objects already
 * exist for the next one. Game objects, colliders and prefabs are made through Kit and wired
 * together by assigning fields on the components they get. Pool fills GameControlSingle's platform
 * and gem fields and the ObjectPool list, and Prefabs then reads the jellyfish back from that
 * list, so Pool must run first. Effect, GoldDiamonds and Tutorial build prefab shapes that repeat.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Gravity and Lucy's mass are chosen so that a platform's bounce (2100) lifts her about 9.5,
	/// clearing one row (6.5) but not two.</summary>
	public const float Gravity = -40f, LucyMass = 1.55f;

	/// <summary>The run: Lucy, the camera with its colliders, the managers, the pool and its prefabs, the
	/// HUD, the GUI with its popups, the game-over content, the mini games and the in-run store.</summary>
	static void GamePlay()
	{
		// Set before anything is built, so every Rigidbody made below, Lucy's included, falls at
		// this rate; the default Unity gravity would change how high a bounce carries her.
		Physics.gravity = new Vector3(0, Gravity, 0);
		// The camera's transform is the parent of everything that must travel with the view: the
		// smoke trail, the transparent backdrop, the edge colliders and the GUI.
		Camera camera = Kit.NewScene();
		Transform cam = camera.transform;
		// The same two managers are also made by Services for the main menu, so both scenes have
		// them.
		Kit.Obj("InAppControl").Add<InAppControl>();
		Kit.Obj("UnityADManager").Add<UnityADManager>();
		Kit.Obj("smokeTrail", cam, 0, -5, 10);
		Kit.Obj("BGMusic").Add<AudioSource>().gameObject.Add<musicControl>();

		// Lucy is built before the distance marker, the camera control and the GUI, because all
		// three take her object or her position.
		GameObject lucy = Lucy();
		// The marker's y is read from Lucy's position, which Lucy sets to 1, so moving her start
		// moves the marker with her.
		Kit.Obj("DistanceStart", null, 0, lucy.transform.position.y).Add<DistanceManager>();
		GameManager gm = Kit.Obj("GameManager").Add<GameManager>();
		// The backdrop is a camera child at z 15 and starts disabled; this one renderer goes to
		// CameraControl here and to BGBottomColControl in Backgrounds, so both work on the same
		// object.
		SpriteRenderer transBG = Kit.Obj("TransBG", cam, 0, 0, 15).Image("transBG", 10, 18);
		transBG.enabled = false;
		cam.gameObject.Add<CameraControl>(c => { c.playerTrans = lucy.transform; c.transBG = transBG; });

		// Colliders that travel with the camera: rows are spawned at the top, passed objects go back
		// to the pool at the bottom, the run ends below it, and passed background tiles move up.
		GameControlSingle gcs = Kit.Obj("GameControlSingle").Add<GameControlSingle>();
		// TopCol sits 19.5 above the camera centre and BottomCol 9.5 below it, both 20 wide;
		// GameOverCol is lower still at -14, so an object passes the bottom collider before it
		// reaches the game-over one.
		GameObject topCol = Kit.Obj("TopCol", cam, 0, 19.5f, 10);
		// The kinematic Rigidbody lets this collider move with the camera and still report
		// contacts, without physics pushing it; GameOverCol gets none.
		topCol.Box(20, 1); topCol.Add<Rigidbody>(r => r.isKinematic = true);
		// The goldfish collider is made inactive at the origin with no parent, and TopColControl
		// gets it. Nothing here enables it.
		GameObject goldFishCol = Kit.Obj("goldFishCol", null, 0, 0, 0, false);
		goldFishCol.Box(10, 0.5f);
		topCol.Add<TopColControl>(t => t.goldFishCol = goldFishCol);
		Kit.Obj("GoldFishGeneration").Add<GoldFishGeneration>();
		GameObject bottomCol = Kit.Obj("BottomCol", cam, 0, -9.5f, 10);
		bottomCol.Box(20, 1); bottomCol.Add<Rigidbody>(r => r.isKinematic = true); bottomCol.Add<BottomColControl>();
		GameObject gameOverCol = Kit.Obj("GameOverCol", cam, 0, -14, 10);
		gameOverCol.Box(20, 1);
		// Backgrounds needs the camera for its own bottom collider, and it needs the same backdrop
		// renderer that CameraControl got.
		Backgrounds(cam, transBG);

		// Pool must run before Prefabs, because Prefabs looks the jellyfish up in the pool's
		// prefab list.
		ObjectPool pool = Pool(gcs);
		Prefabs(gm, gcs, pool);
		Kit.Obj("TapToPlay").Add<mainTutTap>();
		// The built AlertDialog prefab is registered under this path, so a lookup of
		// Prefabs/AlertDialog by path gets it.
		Resources.Register("Prefabs/AlertDialog", Kit.Prefab("AlertDialog", g => g.Add<AlertDialog>()));
		// The GUI comes last: it needs the GameManager, the camera, the bottom collider and Lucy,
		// and it finds Lucy's LucyPlayer child by name.
		Gui(gm, cam, bottomCol, lucy);
	}

	/// <summary>
	/// Builds Lucy's body and her alternative looks, hands them all to LucyControl, and returns the
	/// root that GamePlay passes to the camera, the distance marker and the GUI.
	/// </summary>
	static GameObject Lucy()
	{
		// Lucy starts at y 1 and is tagged Player. Her Rigidbody is kinematic, so gravity does not
		// act on her until that flag is cleared.
		GameObject lucy = Kit.Obj("Lucy", null, 0, 1, 0, true, "Player");
		lucy.Add<Rigidbody>(r => { r.mass = LucyMass; r.isKinematic = true; });
		// The 0.8 by 1 collider is on the root, so every look shares one hit area.
		lucy.Box(0.8f, 1);
		// LucyPlayer is an extra level between the root and the normal look. Gui finds it by this
		// exact name, so renaming it breaks Gui.
		GameObject player = Kit.Obj("LucyPlayer", lucy.transform);
		GameObject normal = Kit.Obj("NormalLucy", player.transform);
		normal.Image("lucy");
		// The going-down, shock and flying looks start inactive and sit directly on the root, not
		// under LucyPlayer.
		GameObject down = Kit.Obj("GoingDownLucy", lucy.transform, 0, 0, 0, false);
		down.Image("lucyDown");
		GameObject shock = Kit.Obj("ShockLucy", lucy.transform, 0, 0, 0, false);
		shock.Image("lucyShock"); shock.Add<AudioSource>();
		GameObject redbullFly = Kit.Obj("LucyRedBullFly", lucy.transform, 0, 0, 0, false);
		lucy.Add<LucyControl>(l =>
		{
			l.normalLucy = normal; l.lucyPlayer = player; l.goingDownLucy = down; l.shockLucy = shock; l.lucyRedBullFly = redbullFly;
			// The three effect prefabs are made once here and kept on LucyControl.
			l.superLucyPref = Kit.Prefab("SuperLucyEffect", g => g.Image("superLucyEffect"));
			l.redbullFlyPref = Kit.Prefab("RedBullFly", g => g.Image("redBullFly"));
			l.shieldPref = Kit.Prefab("ShieldEffect", g => { g.Image("shield"); g.Add<Animator>(); });
		});
		return lucy;
	}

	static void Backgrounds(Transform cam, SpriteRenderer transBG)
	{
		// Three tiles stacked one BG_HEIGHT apart, at y 0, BG_HEIGHT and 2 × BG_HEIGHT, on z 20
		// behind the play area. Each gets an empty SpriteRenderer, with no sprite set here.
		GameObject[] tiles = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			tiles[i] = Kit.Obj("BG0" + (i + 1), null, 0, i * StaticValue.BG_HEIGHT, 20);
			tiles[i].Add<SpriteRenderer>();
			tiles[i].Box(10, 1);
		}
		// The game-over backdrop sits one tile below the first, at -BG_HEIGHT.
		GameObject gameOverBg = Kit.Obj("BGGameOver", null, 0, -StaticValue.BG_HEIGHT, 20);
		Kit.Obj("BGManager").Add<BGManager>(b =>
		{
			b.BG01 = tiles[0]; b.BG02 = tiles[1]; b.BG03 = tiles[2]; b.BGGameOver = gameOverBg;
			// BGManager gets fifteen forest sprites and ten sprites each of sky and space, as
			// lists.
			b.bg1SpriteList = Kit.Sprites("forest", 15).ToList(); b.bg2SpriteList = Kit.Sprites("sky", 10).ToList(); b.bg3SpriteList = Kit.Sprites("space", 10).ToList();
		});
		// This collider rides with the camera, one tile height below it at z 30, and its kinematic
		// Rigidbody lets it report contacts while it moves.
		GameObject bgCol = Kit.Obj("BGBottomCol", cam, 0, -StaticValue.BG_HEIGHT, 30);
		bgCol.Box(20, 1); bgCol.Add<Rigidbody>(r => r.isKinematic = true);
		bgCol.Add<BGBottomColControl>(b => b.transBG = transBG);
	}

	/// <summary>The pooled prefabs: three platforms, thirteen gem groups, the jellyfish and the goldfish.</summary>
	static ObjectPool Pool(GameControlSingle gcs)
	{
		// One animation prefab is shared by all three platform kinds. It sets DestroyObject's
		// waitTime to 0.5, while Effect keeps the default.
		GameObject anim = Kit.Prefab("PlatformAnim", g => { g.Image("platformAnim", 2.5f, 0.4f); g.Add<DestroyObject>(d => d.waitTime = 0.5f); });
		// Each platform is a 2.5 by 0.4 collider with an AudioSource and a child called Static
		// whose image is named after the kind; the kind is also passed as the prefab's third
		// argument.
		GameObject Platform(string kind) => Kit.Prefab(kind, g =>
		{
			g.Box(2.5f, 0.4f);
			g.Add<AudioSource>();
			GameObject still = Kit.Obj("Static", g.transform);
			still.Image(kind, 2.5f, 0.4f);
			g.Add<platformControl>(p => { p.normalPlatform = still; p.normalPlatformAnim = anim; });
		}, kind);
		gcs.normalPlatform = Platform("NormalPlatform");
		gcs.bouncePlatform = Platform("BouncePlatform");
		gcs.crystalPlatform = Platform("CrystalPlatform");
		// Group i gets i % 4 + 1 diamonds, 0.8 apart from x -1.2. For group 6, 6 % 4 = 2, so d
		// runs 0..2 and gives three diamonds at -1.2, -0.4 and 0.4. The thirteen groups cycle
		// through one to four diamonds and end with group 12 at one. All groups get gemsGrp as
		// their third argument.
		gcs.GemsList = Enumerable.Range(0, 13).Select(i => Kit.Prefab("Gems" + i, g =>
		{
			g.Add<GemsGroup>();
			for (int d = 0; d <= i % 4; d++)
			{
				GameObject diamond = Kit.Obj("Diamond", g.transform, d * 0.8f - 1.2f, 0);
				diamond.Image("diamond", 0.5f, 0.5f);
				diamond.Box(0.5f, 0.5f);
				diamond.Add<DestroyDiamonds>();
			}
		}, "gemsGrp")).ToList();
		GameObject jelly = Kit.Prefab("JellyEnemy", g => { g.Image("jelly"); g.Box(0.8f, 0.8f); g.Add<JellyFishControl>(); }, "JellyFish");
		GameObject goldFish = Kit.Prefab("GoldFish", g => { g.Image("goldFish", 1.5f, 0.5f); g.Box(1.5f, 0.5f); g.Add<GoldFishControl>(); });
		// The pool list holds the platforms at indices 0 to 2, then the jellyfish and the
		// goldfish, then the gem groups from index 5 in GemsList order.
		return Kit.Obj("ObjectPool").Add<ObjectPool>(o =>
		{
			o.prefabs = new List<GameObject> { gcs.normalPlatform, gcs.bouncePlatform, gcs.crystalPlatform, jelly, goldFish };
			o.prefabs.AddRange(gcs.GemsList);
		});
	}

	/// <summary>The prefabs GameManager, GameControlSingle and LucyControl make: hazards, collectables,
	/// effects, tutorials and the count-down.</summary>
	static void Prefabs(GameManager gm, GameControlSingle gcs, ObjectPool pool)
	{
		// The three particle effects share Effect's shape: an image of the same name plus
		// DestroyObject.
		gm.diamondParEff = Effect("DiamondParEff");
		gm.goldfishParEff = Effect("GoldFishParEff");
		gm.boulderBlashEffect = Effect("BoulderBlastEffect");
		// The count-down gets three count sprites.
		gm.countDownObj = Kit.Prefab("CountDown", g => { g.Add<SpriteRenderer>(); g.Add<CountDownControl>(c => c.numbers = Kit.Sprites("count", 3)); });

		GameObject boulder = Kit.Prefab("BoulderA", g => { g.Image("boulder"); g.Box(1, 1); g.Add<BoulderControl>(); }, "Boulder");
		GameObject line = Kit.Prefab("BoulderLine", g => g.Image("boulderLine", 0.2f, 10));
		// The manager's list holds one boulder kind, and the line prefab is 0.2 wide and 10 tall.
		gm.boulderManager = Kit.Prefab("BoulderManager", g => g.Add<BoulderManager>(b => { b.boulderLine = line; b.boulderList = new List<GameObject> { boulder }; }));
		// This depends on Pool having run. First throws if no prefab is named JellyEnemy, so the
		// name here and the name in Pool must stay the same.
		gm.jellyEnemy = pool.prefabs.First(p => p.name == "JellyEnemy");

		gm.frogEnemy = Kit.Prefab("FrogGrp", g =>
		{
			// The tongue collider is 0.5 wide and 9 tall, centred 5.5 above the frog, so it spans
			// from 1 to 10 above it; it is tagged FrogTongue.
			GameObject tongue = Kit.Obj("FrogTongue", g.transform, 0, 5.5f, 0, true, "FrogTongue");
			tongue.Box(0.5f, 9); tongue.Add<Animator>();
			Kit.Obj("FrogTongueGuid", g.transform, 0, 5.5f).Add<Animator>();
			Kit.Obj("Frog", g.transform).Add<Animator>();
			g.Add<FrogControl>();
		});
		gm.catEnemy = Kit.Prefab("LaserCatGrp", g =>
		{
			GameObject cat = Kit.Obj("LaserCat", g.transform);
			cat.Add<Animator>();
			Kit.Obj("Laser_Cat_02", cat.transform).Add<Animator>();
			foreach (string side in new[] { "LeftLaser", "RightLaser" })
			{
				// The left laser sits at x -2 and the right at +2, both 5 below the cat. Each has
				// a child collider 0.5 wide and 10 tall.
				GameObject laser = Kit.Obj(side, cat.transform, side == "LeftLaser" ? -2 : 2, -5);
				laser.Add<Animator>();
				Kit.Obj("laser", laser.transform).Box(0.5f, 10);
			}
			GameObject left = Kit.Obj("LeftGuid", g.transform, -2, -5), right = Kit.Obj("RightGuid", g.transform, 2, -5);
			// The guides share the lasers' positions but start with zero y scale, so they have no
			// height until that scale changes.
			left.transform.localScale = right.transform.localScale = new Vector3(1, 0, 1);
			g.Add<LaserCatControl>(l => { l.leftGuid = left; l.rightGuid = right; });
		});
		gm.sharkObject = Kit.Prefab("SharkObjects", g =>
		{
			Animator shark = g.Add<Animator>();
			shark.Follow("Default", "SharkEnd", 8);
			Kit.Obj("WaterBubble", g.transform);
			// A 10-wide collider 8 below the shark group.
			Kit.Obj("SharkCol", g.transform, 0, -8).Box(10, 1);
			g.Add<SharkControl>(s => s.sharkAnimator = shark);
		});
		// GoldDiamonds builds this prefab and also the first group inside the bonus level, so the
		// two are the same shape.
		gm.goldDiamondGrp = Kit.Prefab("GoldDiamondGrp", GoldDiamonds, "goldDiamondGrp");
		gm.bonusLevel = Kit.Prefab("BonusLevel", g =>
		{
			// The bonus level's first group is a child 11.5 above its origin, with the same third
			// argument as the standalone prefab.
			GameObject first = Kit.Obj("GoldDiamondGrp", g.transform, 0, 11.5f, 0, true, "goldDiamondGrp");
			GoldDiamonds(first);
			g.Add<BonusLevelControl>(b => b.duration = 10);
		});
		gm.fireFliesPref = Kit.Prefab("FireFlies", g =>
		{
			GameObject lead = Kit.Obj("LeadFireFly", g.transform, 0, 1.2f);
			lead.Image("leadFireFly", 0.3f, 0.3f);
			// Five fireflies at x -0.8, -0.4, 0, 0.4 and 0.8, 0.5 up, under a lead firefly 1.2 up.
			for (int i = 0; i < 5; i++) Kit.Obj("FireFly", g.transform, i * 0.4f - 0.8f, 0.5f).Image("fireFly", 0.2f, 0.2f).gameObject.Add<FireFlyBehaviour>();
			g.Add<FireflyControl>(f => f.leadFireFly = lead);
		});

		// The name is both the prefab's name and its image, and the tag is passed separately; each
		// gets a 0.8 square collider.
		GameObject Collectable(string name, string tag) => Kit.Prefab(name, g => { g.Image(name); g.Box(0.8f, 0.8f); }, tag);
		// The apple entry is not built by Collectable. It has no image or collider here, only an
		// animator and a three-sprite count-down.
		GameObject apple = Kit.Prefab("GreenAppleEffect", g =>
		{
			g.Add<SpriteRenderer>(); g.Add<Animator>();
			g.Add<GreenAppleCountdown>(c => c.numbers = Kit.Sprites("appleCount", 3));
		});
		// GameControlSingle gets the entries in this order, and the fourth is the apple count-down
		// rather than a collider prefab.
		gcs.CollectableItemList = new List<GameObject>
		{
			Collectable("SuperLucy", "SuperLucy"), Collectable("RedBull", "RedBull"), Collectable("Shield", "Shield"), apple, Collectable("TreasureBox", "TreasureBox")
		};

		// Only these two tutorials set a flag on their button's buttonClick; the rest pass no
		// action.
		gm.heartFliesTut = Tutorial("HeartFliesTut", b => b.heartFliesTutBool = true);
		gm.superlucyRedbullTut = Tutorial("SuperlucyRedbullTut", b => b.superlucyRedbullTutBool = true);
		gm.treasureBoxTut = Tutorial("TreasureBoxTut");
		gm.jellyTut = Tutorial("JellyTut");
		gm.catTut = Tutorial("CatTut");
		gm.frogTut = Tutorial("FrogTut");
		gm.boulderTut = Tutorial("BoulderTut");
		gm.sharkTut = Tutorial("SharkTut");
	}

	/// <summary>
	/// Unlike PlatformAnim, these effects keep DestroyObject's default waitTime.
	/// </summary>
	static GameObject Effect(string name) { return Kit.Prefab(name, g => { g.Image(name); g.Add<DestroyObject>(); }); }

	/// <summary>
	/// Gives the group a 4 by 0.5 collider and a PooledObject, then three gold diamonds at x -1, 0
	/// and 1, from d - 1.
	/// </summary>
	static void GoldDiamonds(GameObject group)
	{
		group.Box(4, 0.5f);
		group.Add<PooledObject>();
		for (int d = 0; d < 3; d++)
		{
			GameObject diamond = Kit.Obj("Diamond", group.transform, d - 1, 0);
			diamond.Image("goldDiamond", 0.5f, 0.5f);
			diamond.Box(0.5f, 0.5f);
			diamond.Add<DestroyDiamonds>();
		}
	}

	/// <summary>A tutorial: a picture and its button (buttonClick), which removes the whole tutorial.</summary>
	static GameObject Tutorial(string name, System.Action<buttonClick> set = null)
	{
		return Kit.Prefab(name, g =>
		{
			// The tutorial picture is 8 by 8. The button's current sprite from Kit.Tappable
			// becomes its normal state, and name + "Pressed" becomes its pressed state.
			g.Image(name, 8, 8);
			GameObject button = Kit.Tappable(name + "Button", g.transform);
			// set runs last, after both sprites are in place; a null set is skipped by ?.Invoke.
			button.Add<buttonClick>(b => { b.normalButton = button.GetComponent<SpriteRenderer>().sprite; b.pressButton = Kit.Sprite(name + "Pressed"); set?.Invoke(b); });
		});
	}
}
