using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts as their scenes join them, on the engine stand-in, whose state is static.
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one. Reset also puts the
	/// screen back to 1280 by 720 after the background test changes it.
	/// </summary>
	public GameTests() {
		Engine.Reset();
		score.points = 0;
	}

	/// <summary>
	/// With the default 0.5 s, Frames(6) covers 3 seconds of game time.
	/// </summary>
	static void Frames(int count, float deltaTime = 0.5f) {
		for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
	}

	/// <summary>
	/// Counts only copies, because Instantiate appends "(Clone)". Prefabs, and objects the test
	/// placed itself, are left out.
	/// </summary>
	static int Count(string name) { return Engine.scene.Count(g => g.name == name + "(Clone)"); }

	static Texture[] Art() { return new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() }; }

	// An enemy in the scene going left at 1 a second, as its prefab is set up.
	static GameObject Enemy(string kind, float x, float y) {
		// The enemy goes straight into the scene instead of being a prefab, so its scripts start
		// in the next frame.
		var g = new GameObject(kind);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Renderer>();
		// All kinds but the dragon get trigger colliders. Engine.Meet uses OnTriggerEnter if
		// either collider is a trigger, so with the non-trigger shots from Ball a dragon is hit
		// through OnCollisionEnter.
		g.AddComponent<Collider>().isTrigger = kind != "dragon";
		// Kept out of the scene, so Count("explosion") sees only the copies a script makes.
		var explosion = Engine.Prefab("explosion");
		switch (kind) {
		case "bee":
			var bee = g.AddComponent<beeEnemy>();
			bee.flyingSpeed = -1;
			bee.varies = 1;
			bee.explosion = explosion;
			bee.beeTexturesPack = Art();
			break;
		case "dragon":
			var dragon = g.AddComponent<dragonEnemy>();
			dragon.runSpeed = -1;
			dragon.runSize = 2;
			dragon.enemyTex = Art();
			dragon.explosion = explosion;
			break;
		case "fireball":
			var fire = g.AddComponent<fireball>();
			fire.flyingSpeed = -1;
			fire.explosion = explosion;
			break;
		default:
			var boss = g.AddComponent<bossBee>();
			boss.beeTexturesPack = Art();
			boss.explosion = explosion;
			// Naming it "fire" lets the boss test count "fire(Clone)".
			boss.fireball = Engine.Prefab("fire");
			break;
		}
		return g;
	}

	// A shot of the player's, named and tagged, tall enough to meet a bee at any height.
	static GameObject Ball(string name, float x, float y) {
		var ball = new GameObject(name) { tag = name };
		ball.transform.position = new Vector3(x, y, 0);
		// A box 10 units tall meets any enemy of height 1 whose centre is within 5.5 of the shot's
		// y, as long as their x values are within 1 of each other.
		ball.transform.localScale = new Vector3(1, 10, 1);
		ball.AddComponent<Collider>();
		return ball;
	}

	static displayScore ScoreScreen() {
		// Both TextMesh objects stay empty until the next frame runs the screen's Start.
		var screen = new GameObject("scoreScreen").AddComponent<displayScore>();
		screen.presentScore = new GameObject("presentScore").AddComponent<TextMesh>();
		screen.bestScore = new GameObject("bestScore").AddComponent<TextMesh>();
		return screen;
	}

	/// <summary>
	/// Six 0.5 s frames give 3 s with no cloud; 11 more, 8.5 s in all, give six. Each copy may be
	/// mirrored on either axis, so each scale may come out negative. The generator was made at y 0,
	/// so the last assert checks that the script moves itself to 2.7.
	/// </summary>
	[Fact]
	public void CloudsComeAfterTheDelayAtCloudHeightFlippedOrNot() {
		var cloud = Engine.Prefab("cloud");
		cloud.transform.localScale = new Vector3(2, 3, 1);
		var generator = new GameObject("clouds").AddComponent<CloudGenerator>();
		generator.prefab1 = cloud;
		Frames(6);
		Assert.Equal(0, Count("cloud"));
		Frames(11);
		Assert.Equal(6, Count("cloud"));
		Assert.All(Engine.scene.Where(g => g.name == "cloud(Clone)"), c => {
			Assert.InRange(c.transform.position.y, 2.62f, 4.00f);
			Assert.Contains(c.transform.localScale.x, new[] { -2f, 2f });
			Assert.Contains(c.transform.localScale.y, new[] { -3f, 3f });
		});
		Assert.Equal(2.7f, generator.transform.position.y);
	}

	/// <summary>
	/// Each entry is dragons × 10 + bees, so 11 means one of each. The first copies appear at frame
	/// 7 (3.5 s) and the next at frame 11 (5.5 s), 2 s apart, matching instantiateSpeed.
	/// </summary>
	[Fact]
	public void GeneratorsCopyPrefab1AtTheirPlaceAfterTheDelayThenEveryInstantiateSpeed() {
		var dragons = new GameObject("dragons").AddComponent<PrefabGenerator>();
		dragons.prefab1 = Engine.Prefab("dragon");
		dragons.transform.position = new Vector3(8, 1, 0);
		var bees = new GameObject("bees").AddComponent<enemyGenerator>();
		bees.prefab1 = Engine.Prefab("bee");
		bees.transform.position = new Vector3(8, 2, 0);
		bees.instantiateSpeed = dragons.instantiateSpeed = 2;
		var made = new List<int>();
		for (int i = 0; i < 11; i++) {
			Engine.Frame(0.5f);
			made.Add(Count("dragon") * 10 + Count("bee"));
		}
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 11, 11, 11, 11, 22 }, made);
		Assert.All(Engine.scene.Where(g => g.name.EndsWith("(Clone)")), g =>
			Assert.Equal(g.name == "bee(Clone)" ? bees.transform.position : dragons.transform.position, g.transform.position));
	}

	[Fact]
	public void GroundIsTheFiveTilesMostlyTile1AndEverySecondTile5Tile1() {
		// The 300 picks are drawn first from seed 3 and the seed is then reset. The generator
		// therefore meets the same 0–10 values, provided each tile takes exactly one
		// Random.Range(0, 11).
		Random.InitState(3);
		var picks = Enumerable.Range(0, 300).Select(i => Random.Range(0, 11)).ToList();
		Random.InitState(3);
		var ground = new GameObject("ground").AddComponent<groundTileGenerator>();
		ground.startDelay = 0;
		ground.tile1 = Engine.Prefab("tile1");
		ground.tile2 = Engine.Prefab("tile2");
		ground.tile3 = Engine.Prefab("tile3");
		ground.tile4 = Engine.Prefab("tile4");
		ground.tile5 = Engine.Prefab("tile5");
		// One tile per 1 s frame gives 300 tiles. The scene list only appends, so made[i] lines up
		// with picks[i].
		Frames(300, 1);
		var made = Engine.scene.Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name.Replace("(Clone)", "")).ToList();
		Assert.Equal(picks.Count, made.Count);
		Assert.Equal(new[] { "tile1", "tile2", "tile3", "tile4", "tile5" }, made.Distinct().OrderBy(n => n));
		Assert.Equal("tile1", made.GroupBy(n => n).OrderByDescending(g => g.Count()).First().Key);
		// Only the tiles picked with 10 are kept. They must alternate tile5, tile1, tile5, …
		// starting with tile5.
		var tile5Picks = made.Where((name, i) => picks[i] == 10).ToList();
		Assert.Equal(tile5Picks.Select((name, i) => i % 2 == 0 ? "tile5" : "tile1"), tile5Picks);
	}

	[Fact]
	public void MovedObjectsScrollLeftAndLeavePastMinus7Point3() {
		var tile = new GameObject("tile");
		tile.AddComponent<moveObject>();
		// One 2 s frame leaves the tile at -1, a rate of 0.5 a second. At that rate, 0.5 s frames
		// from -7 give -7.25, which stays, then -7.5, which is past -7.3 and removed at the end of
		// the frame.
		Engine.Frame(2);
		Assert.Equal(-1, tile.transform.position.x);
		tile.transform.position = new Vector3(-7, 0, 0);
		Engine.Frame(0.5f);
		Assert.Contains(tile, Engine.scene);
		Engine.Frame(0.5f);
		Assert.DoesNotContain(tile, Engine.scene);
	}

	[Fact]
	public void EachBeeFromAPrefabTakesATextureOfItsPackAndFliesAtBeeHeight() {
		var prefab = Engine.Prefab("bee");
		prefab.AddComponent<Renderer>();
		var pack = Art();
		var script = prefab.AddComponent<beeEnemy>();
		script.beeTexturesPack = pack;
		script.varies = 0.3f;
		// Instantiate clones array fields, so each bee holds its own array. The textures inside
		// are the same objects, which is why Contains on pack can succeed.
		var bees = new[] { Object.Instantiate(prefab, new Vector3(5, 0, 0), Quaternion.identity), Object.Instantiate(prefab, new Vector3(6, 0, 0), Quaternion.identity) };
		for (int i = 0; i < 40; i++) {
			Engine.Frame(0.1f);
			Assert.All(bees, b => Assert.InRange(((GameObject)b).transform.position.y, 0.5f, 3.5f));
		}
		Assert.All(bees, b => Assert.Contains(((GameObject)b).GetComponent<Renderer>().material.mainTexture, pack));
		// The prefab's own pack must come through with no null written into it.
		Assert.DoesNotContain(null, pack);
	}

	/// <summary>
	/// Setting Time.time and then running a zero-length frame runs Start and Update once at exactly
	/// that time. The offsets fit an index of floor(time × 10) modulo the tile count: 37 mod 24 =
	/// 13 for bee and boss, 25 mod 3 = 1 for the fireball.
	/// </summary>
	[Theory]
	[InlineData("bee", 3.7f, 13f / 24)]
	[InlineData("boss", 3.7f, 13f / 24)]
	[InlineData("fireball", 2.5f, 1f / 3)]
	public void SpritesStepThroughTheirTiles(string kind, float time, float offset) {
		var material = Enemy(kind, 5, 2).GetComponent<Renderer>().material;
		Time.time = time;
		Engine.Frame(0);
		Assert.Equal(offset, material.mainTextureOffset.x, 0.0001f);
		Assert.Equal(kind == "fireball" ? 1f / 3 : 1f / 24, material.mainTextureScale.x, 0.0001f);
	}

	/// <summary>
	/// At speed -1, one 0.5 s frame takes the enemy from -1 to -1.5, and it stays. The next frame
	/// takes it to -2, where it leaves the scene at the end of that frame.
	/// </summary>
	[Theory]
	[InlineData("bee")]
	[InlineData("dragon")]
	[InlineData("fireball")]
	public void EnemiesMoveLeftAndLeaveAtMinus2(string kind) {
		var enemy = Enemy(kind, -1, 2);
		Engine.Frame(0.5f);
		Assert.Equal(-1.5f, enemy.transform.position.x);
		Assert.Contains(enemy, Engine.scene);
		Engine.Frame(0.5f);
		Assert.DoesNotContain(enemy, Engine.scene);
	}

	/// <summary>
	/// animationSpeed 2 × 0.5 s is one step a frame. Indexes 0, 1 and 2 show, then the index passes
	/// runSize 2 and wraps to 0.
	/// </summary>
	[Fact]
	public void DragonStepsThroughItsTexturesAndWrapsPastRunSize() {
		var dragon = Enemy("dragon", 5, 1);
		var script = dragon.GetComponent<dragonEnemy>();
		script.animationSpeed = 2;
		var shown = new List<Texture>();
		for (int i = 0; i < 4; i++) {
			Engine.Frame(0.5f);
			shown.Add(dragon.GetComponent<Renderer>().material.mainTexture);
		}
		Assert.Equal(new[] { script.enemyTex[0], script.enemyTex[1], script.enemyTex[2], script.enemyTex[0] }, shown);
	}

	/// <summary>
	/// Enemy and shot start at the same point, so they overlap in the first frame. A greenBall
	/// scores 10 and is used up; a greenBallSpecial scores 30 and stays. Either way there is one
	/// explosion copy.
	/// </summary>
	[Theory]
	[InlineData("bee", "greenBall", 10, false)]
	[InlineData("bee", "greenBallSpecial", 30, true)]
	[InlineData("dragon", "greenBall", 10, false)]
	[InlineData("dragon", "greenBallSpecial", 30, true)]
	[InlineData("fireball", "greenBall", 10, false)]
	[InlineData("fireball", "greenBallSpecial", 30, true)]
	public void AShotEnemyExplodesAndScores(string kind, string shot, int points, bool shotStays) {
		var enemy = Enemy(kind, 3, 2);
		var ball = Ball(shot, 3, 2);
		Engine.Frame();
		Assert.DoesNotContain(enemy, Engine.scene);
		Assert.Equal(shotStays, Engine.scene.Contains(ball));
		Assert.Equal(points, score.points);
		Assert.Equal(1, Count("explosion"));
	}

	/// <summary>
	/// The first frame's Start sets the static health to 40. The next six frames end at 1.0 to 3.5
	/// s, and fireballs appear at 1.5 and 3.5 s. A greenBall then costs 1 health and gives 10
	/// points; a special costs 2 and gives 30, for 40 points. Two hits and the death at 0 make
	/// three explosion copies.
	/// </summary>
	[Fact]
	public void BossShootsFireballsLosesHealthToShotsAndExplodesAt0() {
		var boss = Enemy("boss", 7, 2);
		Engine.Frame(0.5f);
		Assert.Equal(40, bossBee.health);
		var fired = new List<int>();
		for (int i = 0; i < 6; i++) {
			Engine.Frame(0.5f);
			fired.Add(Count("fire"));
		}
		Assert.Equal(new[] { 0, 1, 1, 1, 1, 2 }, fired);
		Assert.All(Engine.scene.Where(g => g.name == "fire(Clone)"), f => {
			Assert.Equal(7.06f, f.transform.position.x);
			Assert.InRange(f.transform.position.y, 1.18f, 2.28f);
		});
		var ball = Ball("greenBall", 7, 2);
		Engine.Frame();
		Assert.Equal((39, 10, false), (bossBee.health, score.points, Engine.scene.Contains(ball)));
		Ball("greenBallSpecial", 7, 2);
		Engine.Frame();
		Assert.Equal((37, 40), (bossBee.health, score.points));
		bossBee.health = 0;
		Engine.Frame();
		Assert.DoesNotContain(boss, Engine.scene);
		Assert.Equal(3, Count("explosion"));
	}

	/// <summary>
	/// The sizes are for the 1280 by 720 screen set by Reset. After the first frame both textures
	/// are still transparent although health is 40; only the second frame makes them opaque. The
	/// bar's width is then the frame's width times health / 40, so 20 gives half.
	/// </summary>
	[Fact]
	public void BossHealthBarFitsTheScreenHidesAt0AndFollowsHealth() {
		var bar = new GameObject("healthbar").AddComponent<GUITexture>();
		var frame = new GameObject("frame").AddComponent<GUITexture>();
		frame.gameObject.AddComponent<bossBeehealthDisplay>().healthbar = bar;
		bossBee.health = 40;
		Engine.Frame();
		Assert.Equal(280.6f, frame.pixelInset.width, 0.1f);
		Assert.Equal(70.1f, frame.pixelInset.height, 0.1f);
		Assert.Equal(65.3f, bar.pixelInset.height, 0.1f);
		Assert.Equal(48.8f, bar.pixelInset.x, 0.1f);
		Assert.Equal((0f, 0f), (frame.color.a, bar.color.a));
		bossBee.health = 40;
		Engine.Frame();
		Assert.Equal((1f, 1f), (frame.color.a, bar.color.a));
		Assert.Equal(frame.pixelInset.width, bar.pixelInset.width, 0.01f);
		bossBee.health = 20;
		Engine.Frame();
		Assert.Equal(frame.pixelInset.width / 2, bar.pixelInset.width, 0.01f);
	}

	[Fact]
	public void PointsOfANewGameReachTheScoreScreen() {
		// Setting 90 before the first frame checks that score's Start clears it to 0.
		new GameObject("score").AddComponent<score>();
		score.points = 90;
		Enemy("bee", 3, 2);
		Enemy("bee", 5, 2);
		Engine.Frame();
		Ball("greenBall", 3, 2);
		Ball("greenBallSpecial", 5, 2);
		// The bees sit at about 2.97 and 4.97, so each shot meets only the bee nearest to it: 10 +
		// 30 = 40. score's Update runs before collisions in a frame, so only the second frame
		// stores 40 in PlayerPrefs. Engine.Clear keeps that value for the score screen.
		Frames(2);
		Engine.Clear();
		var screen = ScoreScreen();
		Engine.Frame();
		Assert.Equal("Score :40", screen.presentScore.text);
	}

	/// <summary>
	/// The PlayerPrefs values stand for what the last game left. The best score is the larger of
	/// the two. With nothing stored, this stub's GetInt gives 0 for both.
	/// </summary>
	[Theory]
	[InlineData(50, 30, "Score :50", "Best Score :50")]
	[InlineData(20, 30, "Score :20", "Best Score :30")]
	[InlineData(null, null, "Score :0", "Best Score :0")]
	public void TheScoreScreenShowsTheScoreAndKeepsTheBest(int? last, int? best, string shown, string bestShown) {
		if (last != null) {
			PlayerPrefs.SetInt("score", last.Value);
			PlayerPrefs.SetInt("bestScore", best.Value);
		}
		var screen = ScoreScreen();
		Engine.Frame();
		Assert.Equal((shown, bestShown), (screen.presentScore.text, screen.bestScore.text));
	}

	/// <summary>
	/// GUI.Button counts y down from the top, so y 60 is row 660 on the 720-high screen. Reset left
	/// loadedLevelName null, so null means nothing was loaded.
	/// </summary>
	[Theory]
	[InlineData(1200, 60, "GamePlay")]
	[InlineData(1000, 60, null)]
	public void PlayAgainLoadsGamePlay(float x, float y, string level) {
		ScoreScreen();
		Engine.Frame();
		Engine.Click(x, y);
		Engine.Frame();
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>
	/// The target's box spans 75–125 on both axes, so a click at x 100 hits it and one at x 400
	/// hits nothing. The name of the object hit decides what the menu does.
	/// </summary>
	[Theory]
	[InlineData("playGame", 100, "GamePlay", false, false)]
	[InlineData("Exit", 100, null, true, false)]
	[InlineData("moreGames", 100, null, false, true)]
	[InlineData("playGame", 400, null, false, false)]
	public void MenuClicksPlayQuitOrOpenTheStorePage(string button, float x, string level, bool quit, bool store) {
		var camera = new GameObject("camera");
		var menu = camera.AddComponent<mainMenuScript>();
		menu.cam = camera.AddComponent<Camera>();
		var target = new GameObject(button);
		target.transform.position = new Vector3(100, 100, 0);
		target.transform.localScale = new Vector3(50, 50, 1);
		target.AddComponent<Collider>();
		Engine.Frame();
		Engine.Click(x, 100);
		Engine.Frame();
		Assert.Equal((level, quit, store), (Application.loadedLevelName, Application.quitCalled, Application.openedURL != null));
	}

	/// <summary>
	/// After one frame the texture fills the 800 by 600 screen. The script has also destroyed
	/// itself, so it is gone by the end of that frame.
	/// </summary>
	[Fact]
	public void TheBackgroundStretchesToTheScreenOnce() {
		Screen.width = 800;
		Screen.height = 600;
		var background = new GameObject("background");
		var texture = background.AddComponent<GUITexture>();
		background.AddComponent<strechGuiTextureTofullScreen>();
		Engine.Frame();
		Assert.Equal((800f, 600f), (texture.pixelInset.width, texture.pixelInset.height));
		Assert.Null(background.GetComponent<strechGuiTextureTofullScreen>());
	}
}
