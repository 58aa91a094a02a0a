/*
 * Drives the game that Host.Build makes, frame by frame, and checks it through the engine's scene,
 * GUI, input and console. The constructor sends console output to a log and resets the time
 * statics. Dispose fails any test whose log holds an exception, because the engine logs exceptions
 * thrown inside behaviours instead of letting them through. Each test loads its level first, and
 * the helpers hold keys or fingers for a number of frames and then release them. At timeScale 1
 * each frame is a sixtieth of a second, so 60 frames make one second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests : IDisposable {
	readonly StringWriter log = new StringWriter();

	public JobTests() {
		Console.SetOut(log);
		Application.builder = Host.Build;
		// Time is static and outlives a test, and a death test leaves timeScale at 0.1, which
		// would slow every later test.
		Time.time = 0;
		Time.timeScale = 1;
	}

	public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());

	/// <summary>
	/// LoadLevel only marks the level and this frame builds it at its end, so no Start of the new
	/// level has run yet.
	/// </summary>
	static void Load(int level) {
		Application.LoadLevel(level);
		Engine.Frame();
	}

	static void Run(int frames, params KeyCode[] keys) {
		// Input compares held keys with the previous frame, so GetKeyDown is true only on the
		// first of these frames.
		Input.held = new HashSet<KeyCode>(keys);
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		Input.held.Clear();
	}

	static void Touch(int frames, params Vector2[] fingers) {
		Input.touches = fingers.Select(f => new Touch { position = f }).ToArray();
		Run(frames);
		Input.touches = new Touch[0];
	}

	string Click(int x, int y) {
		// The log is emptied so the result holds only this frame's output, and the engine drops
		// GUI.click at the end of the frame.
		log.GetStringBuilder().Clear();
		GUI.click = new Vector2(x, y);
		Engine.Frame();
		return log.ToString().Trim();
	}

	static T Find<T>(string tag) where T : Component => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	/// <summary>
	/// Prefabs are outside the scene, so only live objects count, and copies carry the "(Clone)"
	/// suffix.
	/// </summary>
	static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	static string Text(string name) => GameObject.Find("GuiObjects/" + name).GetComponent<GUIText>().text;
	static playerPlaneControl Plane => Find<playerPlaneControl>("Player");
	static GameObject Enemy => GameObject.Find("Enemy generator").GetComponent<enemyGenerator>().enemyprefab;
	static GameObject Spawn(GameObject prefab, float x, float y, float z) => (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);

	[Fact]
	public void StartGameShowsLoadingThenLoadsTheGame() {
		Load(0);
		Click(300, 200);
		Engine.Frame();
		Assert.Equal(new[] { "Loading Game..." }, GUI.buttons);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void MenuLinksOpenTheirOwnAddresses() {
		Load(0);
		Engine.Frame();
		Assert.Equal("open http://ad.leadboltads.net/show_app_wall?section_id=YOUR_SECTION_ID", Click(300, 300));
		Assert.Equal("open http://highscores.example/YOUR_BOARD_ID", Click(300, 400));
		Assert.Equal("open http://www.facebook.com/ExampleGamesStudio", Click(50, 200));
		Assert.Equal("open https://plus.google.com/YOUR_PAGE_ID", Click(50, 280));
		Assert.Equal("open http://www.twitter.com/ExampleGames", Click(50, 370));
	}

	[Fact]
	public void MenuAsksForAnAdBanner() {
		Load(0);
		Engine.Frame();
		Assert.Contains("ad banner requested: publisher YOUR_PUBLISHER_ID, test device test_device_code_here, refresh every 60 s", log.ToString());
	}

	[Fact]
	public void ArrowsSteerTheBankingPlaneAndRollTheCamera() {
		Load(1);
		Run(60, KeyCode.RightArrow, KeyCode.UpArrow);
		var plane = Plane.transform;
		Assert.Equal(0.4f, plane.position.x, 4);
		Assert.Equal(1.61f, plane.position.y, 4);
		Assert.InRange(plane.rotation.eulerAngles.z, 0.01f, 1);
		Assert.True(Camera.main.transform.rotation.z < 0);
		Assert.Same(plane, playerPlaneControl.playerTransform);
	}

	[Fact]
	public void SteeringIsClampedAndTheMouseLeadsWhenIsMouse() {
		Load(1);
		Run(60, KeyCode.A, KeyCode.DownArrow);
		// Vector3 == allows only a squared difference under 1e-10, so this checks the clamped x of
		// -0.4 almost exactly.
		Assert.Equal(new Vector3(-0.4f, 1.462245f, -11), Plane.transform.position);
		Plane.isMouse = true;
		Input.mousePosition = new Vector3(600, 0, 0);
		Run(1, KeyCode.D);
		Assert.Equal(0.25f, Plane.transform.position.x, 4);
	}

	[Fact]
	public void TouchStickGivesTheFingersOffsetAndSteers() {
		Load(1);
		// The stick centre is (100, 100) with radius 80, so (140 - 100) / 80 = 0.5 and (60 - 100)
		// / 80 = -0.5, while (400, 400) lies outside the circle and reads zero.
		Touch(1, new Vector2(140, 60));
		Assert.Equal(new Vector2(0.5f, -0.5f), Joystick.position);
		Touch(1, new Vector2(400, 400));
		Assert.Equal(new Vector2(0, 0), Joystick.position);
		Touch(30, new Vector2(180, 100));
		Assert.Equal(0.31f, Plane.transform.position.x, 3);
	}

	[Fact]
	public void MachineGunFiresAPairEveryElevenFramesWithSound() {
		Load(1);
		Run(130);
		var sound = Find<AudioSource>("Player");
		Run(10, KeyCode.Space);
		Assert.Equal(0, Count("player bullet(Clone)"));
		Run(1, KeyCode.Space);
		Assert.Equal(2, Count("player bullet(Clone)"));
		Assert.True(sound.isPlaying);
		// The machine gun icon's 80 by 80 box is centred at (0.9 x 800, 0.4 x 480) = (720, 192),
		// and the 130 frames before let the HUD, its parent, settle at zero.
		Touch(11, new Vector2(720, 192));
		Assert.Equal(4, Count("player bullet(Clone)"));
		Run(1);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void AFingerElsewhereKeepsTheFireOfAnotherOnTheIcon() {
		Load(1);
		Run(130);
		// The second finger rests on the stick centre and does not stop the first from firing.
		Touch(11, new Vector2(720, 192), new Vector2(100, 100));
		Assert.Equal(2, Count("player bullet(Clone)"));
	}

	[Fact]
	public void MissileLaunchesThenCoolsDownWithItsIconAway() {
		Load(1);
		Run(310);
		var icon = GameObject.Find("GuiObjects/missileGUi").transform;
		Assert.Equal(0.9f, icon.position.x, 3);
		Run(1, KeyCode.W);
		Run(49);
		Assert.Equal(22.05f, icon.position.x, 3);
		Run(1, KeyCode.W);
		Assert.Equal(1, Count("seeker(Clone)"));
		Run(1);
		Run(1, KeyCode.W);
		Assert.Equal(2, Count("seeker(Clone)"));
	}

	[Fact]
	public void PlayerBulletsFlyAheadUntilTheirLifetimeEnds() {
		Load(1);
		Run(11, KeyCode.Space);
		var bullet = GameObject.FindGameObjectWithTag("PlayerBullet").transform;
		Run(60);
		Assert.Equal(-7.9f, bullet.position.z, 2);
		Run(62);
		Assert.True(bullet == null);
	}

	[Fact]
	public void PlayerBulletsPassThePlayerButSmokeOnAnythingElseAndGoPastMinusFour() {
		Load(1);
		Run(1);
		// The three bullets sit on the player, on a wall made below, and just past z -4.
		var onPlayer = Spawn(Plane.bullet, 0, 1.462245f, -11);
		var onWall = Spawn(Plane.bullet, 3, 3, 0);
		// The default collider radius of 0.5 overlaps the bullet at (3, 3, 0) in the next frame.
		new GameObject("wall").AddComponent<SphereCollider>().transform.position = new Vector3(3, 3, 0);
		var ahead = Spawn(Plane.bullet, -3, 3, -4.02f);
		Run(1);
		Assert.True(onPlayer != null);
		Assert.True(onWall == null);
		Assert.True(ahead == null);
		Assert.Equal(1, Count("smoke(Clone)"));
	}

	[Fact]
	public void SeekerHomesOnTheClosestEnemyAheadAndKillsIt() {
		Load(1);
		Run(1);
		var near = Spawn(Enemy, 0.3f, 1.5f, -8);
		var far = Spawn(Enemy, 0, 1.5f, 3);
		// Both face -z, toward the player, and the nearer one at z -8 is the one the seeker must
		// pick.
		near.transform.rotation = far.transform.rotation = Quaternion.Euler(0, 180, 0);
		Run(1, KeyCode.W);
		Run(1);
		var seeker = Find<seeker>("seeker");
		Assert.Same(near, seeker.targetPlane);
		Run(60);
		Assert.True(near == null);
		Assert.True(seeker == null);
		Assert.True(far != null);
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.InRange(Count("smoke(Clone)"), 1, 9);
	}

	[Fact]
	public void GeneratorHidesAndSendsAnEnemyEveryThreeToFourSecondsAfterSeven() {
		Load(1);
		// 415 frames are about 6.92 s, just before the seven seconds after which enemies start to
		// come.
		Run(415);
		var generator = GameObject.Find("Enemy generator");
		Assert.False(generator.GetComponent<Renderer>().enabled);
		Assert.Equal(0, Count("enemy(Clone)"));
		Run(10);
		Assert.InRange(GameObject.FindGameObjectWithTag("enemy").transform.position.x, -0.1f, 0.1f);
		Run(240);
		// 240 more frames are four seconds, room for one more enemy at three to four seconds
		// apart.
		Assert.Equal(2, Count("enemy(Clone)"));
	}

	[Fact]
	public void EnemiesFlyAheadToThePlayersHeightBankingWithIt() {
		Load(1);
		Run(60, KeyCode.RightArrow);
		var enemy = GameObject.Find("Enemy generator").GetComponent<enemyGenerator>();
		enemy.generateNewEnemy();
		var plane = GameObject.FindGameObjectWithTag("enemy").transform;
		Run(60, KeyCode.RightArrow);
		Assert.Equal(5.5f, plane.position.z, 1);
		Assert.InRange(plane.position.y, 1.4623f, 1.49f);
		Assert.Equal(8, plane.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void EnemiesGoAfterEightSecondsOrPastMinusThirteen() {
		Load(1);
		Run(1);
		var lasting = Spawn(Enemy, 5, 1.5f, 30);
		lasting.transform.rotation = Quaternion.Euler(0, 180, 0);
		var behind = Spawn(Enemy, -5, 1.5f, -12.95f);
		behind.transform.rotation = lasting.transform.rotation;
		Run(2);
		Assert.True(behind == null);
		// Counted from the spawn, 472 frames are 7.87 s and 482 are 8.03 s, either side of eight
		// seconds.
		Run(470);
		Assert.True(lasting != null);
		Run(10);
		Assert.True(lasting == null);
	}

	[Fact]
	public void EnemiesFireOnePairAVolleyAtThePlayer() {
		Load(1);
		Run(1);
		var enemy = Spawn(Enemy, 3, 1.5f, 0);
		Run(1);
		var bullets = GameObject.FindGameObjectsWithTag("EnemyBullet").Select(b => b.transform).ToArray();
		Assert.Equal(2, bullets.Length);
		var aim = bullets[0].rotation * Vector3.forward;
		var toPlayer = (Plane.transform.position - bullets[0].position).normalized;
		Assert.Equal(1, aim.x * toPlayer.x + aim.y * toPlayer.y + aim.z * toPlayer.z, 3);
		var start = bullets[0].position;
		Run(30);
		// Thirty frames are half a second, so 2.5 units along the aim means 5 units a second.
		Assert.Equal(0, (start + aim * 2.5f - bullets[0].position).sqrMagnitude, 5);
		Run(12);
		Assert.Equal(4, Count("enemy bullet(Clone)"));
		Run(30);
		Assert.True(bullets[0] == null);
		var last = Spawn(enemy.GetComponent<EnemyPlaneAI>().bullet, -3, 3, -12.95f);
		last.transform.rotation = Quaternion.Euler(0, 180, 0);
		Run(1);
		Assert.True(last == null);
	}

	[Fact]
	public void HitsHurtAndADeadEnemyExplodesShakesAndScores() {
		Load(1);
		Run(1);
		var player = Find<healthScript>("Player");
		var enemy = Spawn(Enemy, 3, 1.5f, 0);
		Spawn(Plane.bullet, 3, 1.5f, 0);
		Spawn(enemy.GetComponent<EnemyPlaneAI>().bullet, 0, 1.462245f, -11);
		Run(1);
		// Both bullets overlap their targets as they spawn, so one frame brings each target to 90.
		Assert.Equal(90, enemy.GetComponent<healthScript>().health);
		Assert.Equal(90, player.health);
		Assert.Equal(3, Count("smoke(Clone)"));
		Spawn(Plane.seeker, enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z);
		Run(1);
		Assert.True(enemy == null);
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.Equal(1, Count("shockwave(Clone)"));
		Assert.Equal(20, cameraScript.shakeAmount);
		Assert.Equal(50, score.points);
	}

	[Fact]
	public void TagsHurtOnlyTheirTargets() {
		Load(1);
		Run(1);
		var enemy = Spawn(Enemy, 3, 1.5f, 0);
		Spawn(enemy.GetComponent<EnemyPlaneAI>().bullet, 3, 1.5f, 0);
		Spawn(Plane.seeker, 0, 1.462245f, -11);
		Run(1);
		Assert.Equal(100, enemy.GetComponent<healthScript>().health);
		Assert.Equal(100, Find<healthScript>("Player").health);
		Assert.Equal(1, Count("seeker(Clone)"));
	}

	[Fact]
	public void RammingKillsThePlayerAndFreezesTheGame() {
		Load(1);
		Run(70);
		var tile = GameObject.Find("Terrain").transform;
		// Spawned on the player, well inside their 0.06 + 0.2 reach, so the two collide in the
		// next frame.
		var enemy = Spawn(Enemy, 0, 1.462245f, -11);
		Run(1);
		Assert.True(enemy == null);
		Assert.True(GameObject.FindGameObjectWithTag("Player") == null);
		Assert.Equal(1, Count("explosion(Clone)"));
		Run(10);
		string score = Text("Score"), distance = Text("Distance");
		float z = tile.position.z;
		// Ten more seconds change neither the texts nor the terrain once the player is gone.
		Run(600);
		Assert.Equal("  |Score| :: 2", score);
		Assert.Equal(score, Text("Score"));
		Assert.Equal(distance, Text("Distance"));
		Assert.Equal(z, tile.position.z);
	}

	[Fact]
	public void ScoreCountsAPointEachHalfSecond() {
		Load(1);
		Run(70);
		// 70 frames are about 1.17 s, which holds two whole half-seconds.
		Assert.Equal("  |Score| :: 2", Text("Score"));
	}

	[Fact]
	public void HealthShowsAndDeathSlowsTimeAndShowsTheHighScoresOnce() {
		Load(1);
		Run(10);
		Assert.Equal("   |Health| :: 100", Text("Health"));
		Spawn(Enemy, 0, 1.462245f, -11);
		Run(10);
		Assert.Equal("  |Health| :: 0 ", Text("Health"));
		// With timeScale 0.1 each frame advances time by 1/600 s.
		Assert.Equal(0.1f, Time.timeScale);
		Run(600);
		Assert.Equal(1, Count("Hscores(Clone)"));
	}

	[Fact]
	public void DistanceShowsSecondsSinceTheLevelLoaded() {
		Load(1);
		Run(100);
		// 100 frames are about 1.67 s, shown as 2.
		Assert.Equal("  |DISTANCE| :: 2", Text("Distance"));
	}

	[Fact]
	public void CameraGlidesInShakesWithTheHudAndEscapeGoesToTheMenu() {
		Load(1);
		Run(130);
		var camera = Camera.main.transform;
		var rest = new Vector3(0, 1.668984f, -12.3f);
		var hud = GameObject.FindGameObjectWithTag("GUI").transform;
		Assert.Equal(rest, camera.position);
		Run(1, KeyCode.S);
		Run(5);
		Assert.NotEqual(rest, camera.position);
		Assert.NotEqual(Vector3.zero, hud.position);
		Run(60);
		Assert.Equal(rest, camera.position);
		Assert.Equal(Vector3.zero, hud.position);
		// timeScale is set low first, so the test can see Escape put it back to 1 on the way to
		// level 0.
		Time.timeScale = 0.1f;
		Run(1, KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TerrainScrollsBackAndWrapsWithATurn() {
		Load(1);
		Run(1);
		var tile = GameObject.Find("Terrain").transform;
		float z = tile.position.z;
		Run(10);
		// Ten frames, a sixth of a second, move the tile 1 unit back, so it scrolls 6 units a
		// second.
		Assert.Equal(z - 1, tile.position.z, 3);
		tile.position = new Vector3(0, 0, -44.95f);
		Run(1);
		// Just past z -45 the tile is sent to 35, 80 further on, twice the 40 between the two
		// tiles, and it is turned about y.
		Assert.Equal(35, tile.position.z);
		Assert.InRange(tile.rotation.eulerAngles.y, 180, 200);
	}

	[Fact]
	public void HudSlidesInFromARandomOffsetThenStops() {
		Load(1);
		Run(1);
		var hud = GameObject.FindGameObjectWithTag("GUI");
		Assert.InRange(hud.transform.position.y, 0.9f, 2);
		Run(130);
		Assert.Equal(Vector3.zero, hud.transform.position);
		Assert.False(hud.GetComponent<scrollGuiContainer>().enabled);
	}

	[Fact]
	public void EffectsJitterFromThreeSecondsAndGoAtSix() {
		Load(1);
		Run(1);
		var effect = Spawn(Find<healthScript>("Player").explosionPrefab, 5, 5, 5);
		// 175 frames are 2.92 s, before the jitter at three seconds, 185 are 3.08 s, after it, and
		// 365 pass six seconds.
		Run(175);
		Assert.Equal(new Vector3(5, 5, 5), effect.transform.position);
		Run(10);
		Assert.NotEqual(new Vector3(5, 5, 5), effect.transform.position);
		Run(180);
		Assert.True(effect == null);
	}

	[Fact]
	public void KillZoneRemovesWhatTouchesIt() {
		Load(1);
		Run(1);
		// z -12.6 lies 0.9 from the kill zone centre, inside its radius of 1 plus the enemy's 0.2.
		var enemy = Spawn(Enemy, 0, 1.5f, -12.6f);
		Run(1);
		Assert.True(enemy == null);
	}
}
