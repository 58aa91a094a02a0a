// Does the host's part on the engine stand-in: builds the two levels and drives frames from typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	public static void Main() {
		// The builder must be set first, because LoadLevel only records the level and the Frame
		// below builds it at its end, so the menu exists once that frame returns.
		Application.builder = Build;
		Application.LoadLevel(0);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Commands are "click X Y" for one frame with a GUI click, "touch X1 Y1 ... N" to hold
			// fingers for N frames, or "N KEY..." to hold keys for N frames, such as "30 Space
			// UpArrow".
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "click") {
				GUI.click = new Vector2(int.Parse(words[1]), int.Parse(words[2]));
				// GUI points count y down from the top and mouse positions count it up from the
				// bottom, so y is flipped: click 300 200 gives mouse (300, 280) on the 480-high
				// screen.
				Input.mousePosition = new Vector3(GUI.click.Value.x, Screen.height - GUI.click.Value.y, 0);
				Engine.Frame();
			} else if (words[0] == "touch") {
				// Every pair after the first word is a finger and the last word is the frame
				// count: "touch 140 60 100 100 5" has six words, so 6 / 2 - 1 = 2 fingers held for
				// 5 frames.
				Input.touches = Enumerable.Range(0, words.Length / 2 - 1).Select(i => new Touch { position = new Vector2(int.Parse(words[1 + 2 * i]), int.Parse(words[2 + 2 * i])) }).ToArray();
				Run(int.Parse(words[^1]));
				Input.touches = new Touch[0];
			} else {
				// Held keys are cleared after the run, so the next command starts with none down
				// and its first frame sees them as newly pressed.
				Input.held = new HashSet<KeyCode>(words.Skip(1).Select(Enum.Parse<KeyCode>));
				Run(int.Parse(words[0]));
				Input.held.Clear();
			}
			Console.WriteLine(Shown());
		}
	}

	static void Run(int frames) {
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	static string Shown() {
		var texts = Object.FindObjectsOfType<GUIText>().Select(t => t.text.Trim());
		var names = Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).GroupBy(t => t.gameObject.name).Select(g => g.Key + " x" + g.Count());
		var player = GameObject.FindGameObjectWithTag("Player");
		// Object's == counts a destroyed object as null, so this prints "gone" once the tagged
		// player has been destroyed.
		return "level " + Application.loadedLevel + " | " + string.Join(" | ", texts) + " | buttons: " + string.Join(", ", GUI.buttons) + " | objects: " + string.Join(", ", names) + " | player " + (player == null ? "gone" : player.transform.position.ToString());
	}

	/// <summary>
	/// Level 0 gets the menu and any other number builds the game. Objects made with the prefab
	/// flag stay out of the scene, so only their Instantiate copies run, and references to other
	/// prefabs such as smoke keep pointing at the prefab.
	/// </summary>
	public static void Build(int level) {
		if (level == 0) {
			var menu = new GameObject("Menu").AddComponent<MainMenu>();
			menu.s1 = new GUISkin();
			menu.logoTex = menu.btnFacebook = menu.btnGoogle = menu.btnTwitter = new Texture();
			new GameObject("AdmobBanner").AddComponent<AdmobBanner>();
			return;
		}
		var smoke = Effect("smoke");
		var playerBullet = Prefab("player bullet", "PlayerBullet", 0.04f);
		playerBullet.AddComponent<bulletScript>().smoke = smoke;
		var enemyBullet = Prefab("enemy bullet", "EnemyBullet", 0.04f);
		enemyBullet.AddComponent<enemyBullet>();
		var seeker = Prefab("seeker", "seeker", 0.04f);
		seeker.AddComponent<seeker>().smoke = smoke.transform;
		var enemy = Prefab("enemy", "enemy", 0.2f);
		var ai = enemy.AddComponent<EnemyPlaneAI>();
		ai.bullet = enemyBullet;
		// The gun markers are prefab parts as well, children of the enemy at the origin, so their
		// offsets are local and every Instantiate copies them.
		ai.leftGunPosition = Make("left gun", -0.05f, 0, 0.1f, enemy.transform, true).transform;
		ai.rightGunPosition = Make("right gun", 0.05f, 0, 0.1f, enemy.transform, true).transform;
		Hurt(enemy.AddComponent<healthScript>(), smoke);
		Resources.assets["Hscores"] = new GameObject("Hscores", true);

		var camera = Make("Main Camera", 0, 1.668984f, -12.6f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraScript>();
		var gui = new GameObject("GuiObjects") { tag = "GUI" };
		gui.AddComponent<scrollGuiContainer>();
		var missile = Make("missileGUi", 0.9f, 0.15f, 0, gui.transform);
		missile.AddComponent<GUITexture>().pixelInset = new Rect(-40, -40, 80, 80);
		missile.AddComponent<hideMIssibleGui>().firstPos = 0.9f;
		// HitTest places the inset around the position scaled to the 800 by 480 screen, so (0.9,
		// 0.4) gives a box from 680 to 760 across and 152 to 232 up.
		Make("MACHINEgUN", 0.9f, 0.4f, 0, gui.transform).AddComponent<GUITexture>().pixelInset = new Rect(-40, -40, 80, 80);
		Text<score>("Score", gui);
		Text<healthDisplay>("Health", gui).s1 = new GUISkin();
		Text<distanceTravelled>("Distance", gui);
		new GameObject("Joystick").AddComponent<Joystick>();

		var player = Make("Player", 0, 1.5f, -11);
		player.tag = "Player";
		player.AddComponent<SphereCollider>().radius = 0.06f;
		Hurt(player.AddComponent<healthScript>(), smoke);
		var control = player.AddComponent<playerPlaneControl>();
		control.shootaudio = player.AddComponent<AudioSource>();
		control.bullet = playerBullet;
		control.seeker = seeker;
		control.leftGunPos = Make("left gun", -0.1f, 1.5f, -10.9f, player.transform).transform;
		control.rightGunPos = Make("right gun", 0.1f, 1.5f, -10.9f, player.transform).transform;

		var generator = Make("Enemy generator", 0, 1.5f, 8);
		generator.transform.rotation = Quaternion.Euler(0, 180, 0);
		generator.AddComponent<Renderer>();
		generator.AddComponent<enemyGenerator>().enemyprefab = enemy;
		Make("Terrain", 0, 0, 0).AddComponent<terrianMovement>();
		Make("Terrain", 0, 0, 40).AddComponent<terrianMovement>();
		var killZone = Make("Kill zone", 0, 1.5f, -13.5f);
		killZone.AddComponent<SphereCollider>().radius = 1;
		killZone.AddComponent<DestroyObjects>();
	}

	/// <summary>
	/// Parent is set before position, so the given coordinates are taken as world ones and stored
	/// as an offset from the parent.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, bool prefab = false) {
		var g = new GameObject(name, prefab);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Prefab(string name, string tag, float radius) {
		var g = new GameObject(name, true) { tag = tag };
		g.AddComponent<SphereCollider>().radius = radius;
		return g;
	}

	static GameObject Effect(string name) {
		var g = new GameObject(name, true);
		g.AddComponent<destroyObjectafterxseconds>();
		return g;
	}

	static void Hurt(healthScript health, GameObject smoke) {
		health.smoke = smoke;
		health.explosionPrefab = Effect("explosion");
		health.shockwave = Effect("shockwave");
	}

	/// <summary>
	/// The GUIText is added before T so that it is already present when T's Awake runs, which
	/// AddComponent does at once on an object in the scene.
	/// </summary>
	static T Text<T>(string name, GameObject gui) where T : Component, new() {
		var g = Make(name, 0, 0, 0, gui.transform);
		g.AddComponent<GUIText>();
		return g.AddComponent<T>();
	}
}
