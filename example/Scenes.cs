/*
 * Builds each scene in code, as its scene file would: scene 0 is the menu and scenes 1 to 3 are
 * the same map. Register gives Engine one builder per build index. Each builder makes its objects
 * with Obj and Box and wires the components' fields to one another. It then calls Placeholders.
 * Placeholders has to run last because it fills only the public fields still null after the
 * builder. Each texture, clip, style, skin, or one-element array of these gets a blank named after
 * its field.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes as their scene files would: the menu (build index 0) and the three maps (1-3).
/// Art is not here: every texture, style, skin and clip a scene leaves empty gets a blank one named
/// after its field.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Indices 1, 2 and 3 share one builder, so nothing built here tells the three maps apart.
		Engine.AddScene(0, () => { Menu(); Placeholders(); });
		for (int i = 1; i <= 3; i++)
			Engine.AddScene(i, () => { Map(); Placeholders(); });
	}

	/// <summary>
	/// The parent is set before localPosition, so the position given is relative to the parent, or
	/// a world position when there is none. The MainCamera tag is what lets Camera.main find the
	/// cameras made below.
	/// </summary>
	static GameObject Obj(string name, Vector3 localPosition, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// Center and size are in the object's local space. Soldier uses the center to lift the legs
	/// box off the root's origin.
	/// </summary>
	static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
	}

	/// <summary>
	/// Textures("loading", 4) gives four 64 by 64 textures named loading1 to loading4.
	/// </summary>
	static Texture2D[] Textures(string name, int count) =>
		Enumerable.Range(1, count).Select(i => new Texture2D(64, 64) { name = name + i }).ToArray();

	static void Menu()
	{
		Obj("Main Camera", new Vector3(0, 1, -10), null, "MainCamera").AddComponent<Camera>();
		GameObject adsObject = Obj("Ads", Vector3.zero);
		adsObject.AddComponent<GoogleMobileAdsDemoScript>();
		GameObject menu = Obj("Menu", Vector3.zero);
		MainMenu1 main = menu.AddComponent<MainMenu1>();
		menu.AddComponent<AudioSource>();
		menu.AddComponent<soundCont>();
		menu.AddComponent<ads>();
		main.bg = Obj("Background", new Vector3(0, 0, 10));
		// M24 comes before M24 Semi, the same order as GunHanddle.Guns in Map, whose Start picks a
		// model by the 1-based CurrentWeapon pref.
		main.GunsArray = new[] { Obj("M24", new Vector3(-2, 1, 0)), Obj("M24 Semi", new Vector3(2, 1, 0)) };
		main.adsCall = adsObject;
		main.labelGunNames = Textures("labelGunName", 2);
		main.labelGunSpecs = Textures("labelGunSpecs", 2);

		CrossMarket cross = Obj("CrossMarket", Vector3.zero).AddComponent<CrossMarket>();
		cross.tex = Textures("promotedGame", 3);
		cross.links = new[] { "https://games.example/1", "https://games.example/2", "https://games.example/3" };

		CrossMarketAdManager ad = Obj("AdManager", Vector3.zero).AddComponent<CrossMarketAdManager>();
		ad.loading = Textures("loading", 4);
		// When ADS_URL is set it replaces the ad service address. Otherwise the address points at
		// AdService.DefaultPort on this machine.
		ad.URL = Environment.GetEnvironmentVariable("ADS_URL") ?? "http://127.0.0.1:" + AdService.DefaultPort + "/ads/ads.php";
		ad.bundleID = "com.example.sniper";
	}

	static void Map()
	{
		// The 1-unit-thick ground centred at y = -0.5 has its top at y = 0. The player's 2-unit
		// box centred at y = 1 stands on it, and the camera child at local 0.5 sits at y = 1.5.
		GameObject ground = Obj("Ground", new Vector3(0, -0.5f, 0));
		Box(ground, Vector3.zero, new Vector3(1000, 1, 1000));
		ground.AddComponent<Hit_Normal>();

		GameObject player = Obj("Player", new Vector3(0, 1, 0));
		Box(player, Vector3.zero, new Vector3(1, 2, 1));
		GameGUI gui = player.AddComponent<GameGUI>();
		GunHanddle gun = player.AddComponent<GunHanddle>();
		GameObject cam = Obj("Main Camera", new Vector3(0, 0.5f, 0), player, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<MouseLook>();
		cam.AddComponent<Crosshair>();
		// Both models hang on the camera at the same spot. GunHanddle.Start leaves only the one
		// chosen by CurrentWeapon active.
		gun.Guns = new[] { Obj("M24", new Vector3(0.3f, -0.2f, 0.6f), cam), Obj("M24 Semi", new Vector3(0.3f, -0.2f, 0.6f), cam) };
		foreach (GameObject model in gun.Guns)
			model.AddComponent<moveCont>();
		gui.ActionCam = Obj("ActionCam", new Vector3(0, 3, -3));
		gui.zIN = Obj("zIN", Vector3.zero);
		gui.zOUT = Obj("zOUT", Vector3.zero);
		gui.zOUT.SetActive(false);
		Obj("Spotlight", new Vector3(0, 10, 0)).AddComponent<GoogleMobileAdsDemoScript>();

		// Three waves of 2, 3 and 4 soldiers; the first of each stands straight ahead of the camera.
		GameObject flame = Engine.AsPrefab(new GameObject("flame"));
		// The tags must match the ones Hit_Body looks up: Enemy21 and Enemy22 in the second wave,
		// Enemy31 and Enemy32 in the third.
		string[][] tags = { new[] { "Enemy", "Enemy" }, new[] { "Enemy21", "Enemy22", "Enemy" }, new[] { "Enemy31", "Enemy32", "Enemy", "Enemy" } };
		GameObject[] points = new GameObject[3];
		GameObject[][] waves = new GameObject[3][];
		for (int w = 0; w < 3; w++)
		{
			points[w] = Obj("wavePoint" + (w + 1), Vector3.zero);
			// Traced positions: i = 0 gives (0, 0, 20), i = 1 gives (4, 0, 24), i = 2 gives (-4,
			// 0, 24), i = 3 gives (8, 0, 28). Odd indices go right and even ones left, and each
			// further pair stands 4 wider and 4 further back.
			waves[w] = tags[w].Select((tag, i) => Soldier(points[w], tag, new Vector3((i % 2 == 1 ? 4 : -4) * ((i + 1) / 2), 0, 20 + (i + 1) / 2 * 4), player, flame)).ToArray();
			// Soldiers are made before their wave point is switched off, so they start inactive
			// with it. Only wavePoint1 begins active.
			points[w].SetActive(w == 0);
		}
		gui.wavePoint1 = points[0];
		gui.wavePoint2 = points[1];
		gui.wavePoint3 = points[2];
		// The later waves reuse the first three waves' soldiers: wave 4 is waves 1 and 2 (5
		// soldiers), wave 5 is waves 1 and 3 (6), and wave 6 is all 9.
		gui.enemyArrayWave4 = waves[0].Concat(waves[1]).ToArray();
		gui.enemyArrayWave5 = waves[0].Concat(waves[2]).ToArray();
		gui.enemyArrayWave6 = waves.SelectMany(w => w).ToArray();

		GameObject civilian = Obj("Civilian", new Vector3(-15, 0, 40));
		Enemy walker = civilian.AddComponent<Enemy>();
		walker.Myself = civilian.transform;
		walker.Speed = 1;
		civilian.AddComponent<Status>();
		GameObject civilianHead = Obj("Civilian_head", new Vector3(0, 1.7f, 0), civilian);
		Box(civilianHead, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f));
		// The civilian's head handler points its RootObject at the civilian.
		civilianHead.AddComponent<Hit_Head>().RootObject = civilian;

		GameObject shell = Obj("Shell", new Vector3(0.4f, 1.2f, 0.5f));
		shell.AddComponent<AudioSource>();
		ShellDrop drop = shell.AddComponent<ShellDrop>();
		drop.Sounds = new[] { new AudioClip { name = "shell1" }, new AudioClip { name = "shell2" } };
		drop.ParticleHit = Engine.AsPrefab(new GameObject("ParticleHit"));

		wings rotor = Obj("Rotor", new Vector3(30, 20, 80)).AddComponent<wings>();
		rotor.y = true;
		rotor.speed = 360;

		GameObject music = Obj("Music", Vector3.zero);
		music.AddComponent<AudioSource>();
		music.AddComponent<soundCont>();
	}

	/// <summary>A soldier: legs box on the root, then body and head boxes above, each with the hit handler.</summary>
	static GameObject Soldier(GameObject wavePoint, string tag, Vector3 position, GameObject player, GameObject flame)
	{
		// Hit_Body tells the three colliders apart by these names, and only the root carries the
		// wave tag. The 180-degree turn faces the soldier down -z, toward the player near the
		// origin.
		GameObject root = Obj("Marine_Troop_rifle", position, wavePoint, tag);
		root.transform.rotation = Quaternion.Euler(0, 180, 0);
		// The boxes stack without overlapping: legs from y 0 to 1, body from 1 to 1.6, head from
		// 1.6 to 2.
		Box(root, new Vector3(0, 0.5f, 0), new Vector3(0.8f, 1, 0.8f));
		root.AddComponent<Animation>();
		root.AddComponent<iMove>().Speed = 0.3f;
		root.AddComponent<Status>();
		GameObject body = Obj("Marine_Troop_rifle_body", new Vector3(0, 1.3f, 0), root);
		Box(body, Vector3.zero, new Vector3(0.8f, 0.6f, 0.8f));
		GameObject head = Obj("Marine_Troop_rifle_head", new Vector3(0, 1.8f, 0), root);
		Box(head, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f));
		GameObject flamePos = Obj("flamePos", new Vector3(0, 1.3f, 0.5f), root);
		// All three parts get a handler with the same root, so Hit_Body's shared count lives on
		// the root's handler. iMove and Animation sit only on the root, which is the parent the
		// body and head handlers reach through transform.parent.
		foreach (GameObject part in new[] { root, body, head })
		{
			Hit_Body hit = part.AddComponent<Hit_Body>();
			hit.RootObject = root;
			hit.player = player;
			hit.model = root.transform;
			hit.flamePos = flamePos.transform;
			hit.flame = flame;
		}
		return root;
	}

	/// <summary>
	/// Value-type fields never read as null, and Blank returns null for strings, so only the art
	/// types Blank knows are filled. For example, Hit_Body's texGameOver, which Soldier leaves
	/// null, becomes a blank texture named texGameOver.
	/// </summary>
	static void Placeholders()
	{
		foreach (Component c in Engine.Objects.SelectMany(g => g.GetComponents<Component>()))
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!f.IsInitOnly && f.GetValue(c) == null && Blank(f.FieldType, f.Name) is object blank)
					f.SetValue(c, blank);
	}

	/// <summary>
	/// Arrays recurse on their element type, so a null Texture2D[] named loading would get one
	/// texture named loading. A GUISkin gets three custom styles named after the field with 0 to 2
	/// appended. Any other type yields null, which Placeholders skips.
	/// </summary>
	static object Blank(Type type, string name)
	{
		if (type == typeof(Texture) || type == typeof(Texture2D))
			return new Texture2D(64, 64) { name = name };
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(GUIStyle))
			return new GUIStyle { name = name };
		if (type == typeof(GUISkin))
			return new GUISkin { name = name, customStyles = Enumerable.Range(0, 3).Select(i => new GUIStyle { name = name + i }).ToArray() };
		if (!type.IsArray || !(Blank(type.GetElementType(), name) is object one))
			return null;
		Array array = Array.CreateInstance(type.GetElementType(), 1);
		array.SetValue(one, 0);
		return array;
	}
}
