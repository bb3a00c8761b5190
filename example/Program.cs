// The start: does the engine's part on its stand-in (stubs/UnityEngine). It builds each scene from
// the real scripts, with blank textures for art, runs frames at 30 a second and prints what happened.
using System.Linq;
using UnityEngine;

// A fixed seed makes every start of the program print the same run.
Random.InitState(7);

// Menu
Application.loadedLevelName = "Menu";
// The menu script gets this object's Camera as cam. The Camera's ray starts at the clicked pixel,
// so a screen pixel is one world unit.
var camera = new GameObject("Main Camera");
var menu = camera.AddComponent<mainMenuScript>();
menu.cam = camera.AddComponent<Camera>();
menu.helpTexture = new Texture2D();
// Each button is a 100-unit collider box. playGame spans x 590–690 and y 350–450; Exit has the
// same x range and y 200–300.
Body(new GameObject("playGame"), 640, 400, 100, false);
Body(new GameObject("Exit"), 640, 250, 100, false);
// This frame runs the scripts' Start before any click is made.
Engine.Frame();
// (100, 650) lies outside both boxes, so the raycast hits nothing and the level should stay Menu.
Engine.Click(100, 650);
Engine.Frame();
System.Console.WriteLine("Menu: a click on empty screen; level: " + Application.loadedLevelName);
Engine.Click(640, 400);
Engine.Frame();
System.Console.WriteLine("Menu: a click on playGame; level: " + Application.loadedLevelName);

// GamePlay
Engine.Clear();
// The first frame's Start sets score.points to 0. From then on Update copies the points into
// PlayerPrefs every frame, and the score screen reads them from there.
new GameObject("score").AddComponent<score>();
// The explosion, bee, dragon, fireball and boss objects are prefabs kept out of the scene. Only
// their copies from Instantiate run scripts.
var explosion = Engine.Prefab("explosion");
var ground = new GameObject("ground").AddComponent<groundTileGenerator>();
ground.transform.position = new Vector3(8, -1, 0);
ground.startDelay = 0;
ground.tile1 = Scrolling("tile1", 2);
ground.tile2 = Scrolling("tile2", 2);
ground.tile3 = Scrolling("tile3", 2);
ground.tile4 = Scrolling("tile4", 2);
ground.tile5 = Scrolling("tile5", 2);
var clouds = new GameObject("clouds").AddComponent<CloudGenerator>();
clouds.transform.position = new Vector3(8, 2.7f, 0);
clouds.prefab1 = Scrolling("cloud", 2);

// Bees get trigger colliders and the dragon does not. Since the shots are non-trigger too, a shot
// meeting a bee arrives as OnTriggerEnter and one meeting the dragon as OnCollisionEnter.
var bee = Body(Engine.Prefab("bee"), 0, 0, 0.5f, true);
bee.AddComponent<Renderer>();
var beeScript = bee.AddComponent<beeEnemy>();
beeScript.flyingSpeed = -1;
beeScript.varies = 1;
beeScript.explosion = explosion;
beeScript.beeTexturesPack = Art(3);
var bees = new GameObject("bees").AddComponent<enemyGenerator>();
bees.transform.position = new Vector3(8, 2, 0);
bees.prefab1 = bee;
bees.instantiateSpeed = 3;

var dragon = Body(Engine.Prefab("dragon"), 0, 0, 0.8f, false);
dragon.AddComponent<Renderer>();
var dragonScript = dragon.AddComponent<dragonEnemy>();
dragonScript.enemyTex = Art(4);
dragonScript.runSize = 3;
dragonScript.animationSpeed = 8;
dragonScript.runSpeed = -1.5f;
dragonScript.explosion = explosion;
var dragons = new GameObject("dragons").AddComponent<PrefabGenerator>();
dragons.transform.position = new Vector3(8, 0.5f, 0);
dragons.prefab1 = dragon;
dragons.instantiateSpeed = 4;

var bar = new GameObject("healthbar").AddComponent<GUITexture>();
var healthFrame = new GameObject("bossHealth");
healthFrame.AddComponent<GUITexture>();
// The display is handed the bar as a separate object and sizes it from the static bossBee.health.
healthFrame.AddComponent<bossBeehealthDisplay>().healthbar = bar;
var background = new GameObject("background");
background.AddComponent<GUITexture>();
background.AddComponent<strechGuiTextureTofullScreen>();

var fireball = Body(Engine.Prefab("fireball"), 0, 0, 0.4f, true);
fireball.AddComponent<Renderer>();
var fireballScript = fireball.AddComponent<fireball>();
fireballScript.flyingSpeed = -2;
fireballScript.explosion = explosion;
var boss = Body(Engine.Prefab("bossBee"), 0, 0, 3, true);
boss.AddComponent<Renderer>();
var bossScript = boss.AddComponent<bossBee>();
bossScript.fireball = fireball;
bossScript.explosion = explosion;
bossScript.beeTexturesPack = Art(2);

// The player's shots fly right from the left, a special one every third.
var ball = Scrolling("greenBall", -3);
var special = Scrolling("greenBallSpecial", -3);
// Each shot's tag is its name. In the tests a greenBallSpecial scores 30 and survives the hit,
// while a greenBall scores 10 and is used up.
foreach (var shot in new[] { ball, special }) {
	Body(shot, 0, 0, 0.3f, false);
	shot.tag = shot.name;
}
float[] heights = { 0.5f, 1.5f, 2.2f, 2.9f, 3.4f };
// 600 frames at the default 1/30 s make 20 seconds of play.
for (int frame = 1; frame <= 600; frame++) {
	// Frame 60 is 2 seconds in, so the boss arrives once shots are already flying.
	if (frame == 60) Object.Instantiate(boss, new Vector3(7, 2, 0), Quaternion.identity);
	// A shot comes every 8 frames, and every 24th frame, the third shot, is special. The height
	// index is frame / 8 mod 5, so frame 8 gives 1.5 and frame 40 wraps back to 0.5.
	if (frame % 8 == 0) Object.Instantiate(frame % 24 == 0 ? special : ball, new Vector3(-1, heights[frame / 8 % 5], 0), Quaternion.identity);
	Engine.Frame();
	if (frame % 100 == 0) {
		// Copies are counted under their prefab's name, so each line shows how many of each kind
		// the scene holds.
		var names = Engine.scene.GroupBy(g => g.name.Replace("(Clone)", "")).Select(g => g.Key + " " + g.Count());
		// Engine.Clear reset timeSinceLevelLoad, so the printed seconds count from the start of
		// GamePlay: about 3, 7, 10 and so on.
		System.Console.WriteLine($"{Time.timeSinceLevelLoad:0}s: score {score.points}, boss health {bossBee.health}, bar width {bar.pixelInset.width:0.0}; {string.Join(", ", names)}");
	}
}

// Score screen
Engine.Clear();
Application.loadedLevelName = "Score";
var screen = new GameObject("scoreScreen").AddComponent<displayScore>();
screen.presentScore = new GameObject("presentScore").AddComponent<TextMesh>();
screen.bestScore = new GameObject("bestScore").AddComponent<TextMesh>();
// The score screen's Start fills both texts in this first frame, from the PlayerPrefs that
// Engine.Clear left in place.
Engine.Frame();
System.Console.WriteLine(screen.presentScore.text + ", " + screen.bestScore.text);
// On the default 1280-wide screen this clicks at x 1180, 60 pixels up from the bottom edge.
Engine.Click(Screen.width - 100, 60);
Engine.Frame();
System.Console.WriteLine("Score screen: a click on PlayAgain; level: " + Application.loadedLevelName);

// The scale is also the collider's box, because Engine.Holds takes localScale as the box's width
// and height. Size 100 is therefore a 100 by 100 box.
static GameObject Body(GameObject g, float x, float y, float size, bool trigger) {
	g.transform.position = new Vector3(x, y, 0);
	g.transform.localScale = new Vector3(size, size, 1);
	g.AddComponent<Collider>().isTrigger = trigger;
	return g;
}

// The object is a prefab, so only its copies scroll.
static GameObject Scrolling(string name, float speed) {
	var g = Engine.Prefab(name);
	g.AddComponent<moveObject>().speed = speed;
	return g;
}

// The textures are count distinct objects, so a test of which texture is shown can tell them apart
// by reference.
static Texture[] Art(int count) {
	return Enumerable.Range(0, count).Select(i => (Texture)new Texture2D()).ToArray();
}
