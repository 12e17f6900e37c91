/*
 * Builds the game's three scenes in code: Register maps each scene name to a builder, which
 * Host.Load runs after clearing the previous scene's objects, so Register must come before the
 * first load. Every builder makes fresh objects, and each new GameObject joins Host.Objects as it
 * is made. MainScene wires the save holder, a pool of template objects, the starting ground and
 * sky, the bunny with its camera, HUD and ESC popup, the music player and a spawner. Templates are
 * deactivated as they are made, so the host gives them no Awake, OnEnable, Start or Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes as Unity's scene files would hold them, built in code. Art is a named blank
/// Sprite, sounds are named AudioClips.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The keys are what Host.Load and Application.LoadLevel look up; the main scene is
		// registered as "Main", not by its builder's name.
		Host.Scenes["Splash"] = Splash;
		Host.Scenes["FirstScreen"] = FirstScreen;
		Host.Scenes["Main"] = MainScene;
	}

	public static void Splash()
	{
		GameObject logo = Make("Logo", 0f, 0f, null);
		logo.AddComponent<SpriteRenderer>().sprite = Art("Logo");
		logo.AddComponent<FirstScreenIFS>();
	}

	public static void FirstScreen()
	{
		GameObject tap = Make("TapText", 0f, 0f, null);
		// One Text is both the TapText object's component and the reference the tap behaviour
		// gets.
		tap.AddComponent<FirstScreenTap>().TapText = tap.AddComponent<Text>();
	}

	public static void MainScene()
	{
		Make("SaverLoader", 0f, 0f, null).AddComponent<SaverLoader>().CurrentSaveData = new GameData();

		PoolerScript pooler = Make("Pooler", 0f, 0f, null).AddComponent<PoolerScript>();
		pooler.Zombie1Prefab = Zombie("Zombie1");
		pooler.Zombie2Prefab = Zombie("Zombie2");
		pooler.Zombie3Prefab = Zombie("Zombie3");
		pooler.ZombiePart1Prefab = ZombiePart("ZombiePart1");
		pooler.ZombiePart2Prefab = ZombiePart("ZombiePart2");
		pooler.ZombiePart3Prefab = ZombiePart("ZombiePart3");
		pooler.ZombiePart4Prefab = ZombiePart("ZombiePart4");
		pooler.ZombiePart5Prefab = ZombiePart("ZombiePart5");
		pooler.ZombieDeathSpawnerPrefab = ZombieDeathSpawner();
		pooler.Teren1Prefab = Teren("Teren1");
		pooler.Teren2Prefab = Teren("Teren2");
		pooler.Teren3Prefab = Teren("Teren3");
		pooler.Teren4Prefab = Teren("Teren4");
		pooler.Teren5Prefab = Teren("Teren5");
		GameObject niebo = Make("Niebo", 0f, 0f, null);
		niebo.tag = "Sky";
		Box(niebo, 40f, 10f, true);
		niebo.AddComponent<NieboDuplicate>();
		niebo.SetActive(false);
		pooler.NieboPrefab = niebo;

		GameObject terenStartowy = Make("TerenStartowy", 0f, -4f, null);
		terenStartowy.layer = 8;
		// Layer 8, shared with every Teren template, lets raycasts whose mask has bit 8 (256) hit
		// this ground; the 40 x 2 box centred at y -4 tops out at y -3, and the spawn points fall
		// at x 6, 10, 14 and 18.
		Box(terenStartowy, 40f, 2f, false);
		terenStartowy.AddComponent<TerenStartowy>().TablicaSpawnerow = SpawnPoints(terenStartowy.transform, 6f, 4f);
		GameObject nieboStartowe = Make("NieboStartowe", 0f, 0f, null);
		Box(nieboStartowe, 40f, 10f, true);
		nieboStartowe.AddComponent<NieboStartowe>();

		// At y -2.6 the 0.8-high box's bottom sits on the ground's top at -3; the strict overlap
		// test gives 1.4 < 1.4, false, so the bunny falls for one frame, then lands and is set
		// back to -2.6.
		GameObject bunny = Make("Bunny", 0f, -2.6f, null);
		bunny.tag = "Bunny";
		bunny.AddComponent<Rigidbody2D>();
		Box(bunny, 0.5f, 0.8f, false);
		bunny.AddComponent<Animator>();
		bunny.AddComponent<AudioSource>();
		BunnyJump jump = bunny.AddComponent<BunnyJump>();
		// Trail and ForceDisplay are children, so setting the bunny's position moves them by the
		// same amount.
		jump.BunnyParticle = Make("Trail", 0f, -2.6f, bunny.transform).AddComponent<ParticleSystem>();
		jump.ForceDisplay = Make("ForceDisplay", 0f, -2.6f, bunny.transform);
		jump.ForceDisplay.AddComponent<SpriteRenderer>();
		jump.Sila0_sprite = Art("Sila0");
		jump.Sila1_sprite = Art("Sila1");
		jump.Sila2_sprite = Art("Sila2");
		jump.Sila3_sprite = Art("Sila3");
		jump.Sila4_sprite = Art("Sila4");
		jump.Sila5_sprite = Art("Sila5");
		jump.Sila6_sprite = Art("Sila6");
		jump.Sila7_sprite = Art("Sila7");
		jump.Sila8_sprite = Art("Sila8");
		jump.Sila9_sprite = Art("Sila9");
		jump.Sila10_sprite = Art("Sila10");
		jump.Sila11_sprite = Art("Sila11");
		jump.BunnySpawnPoint = Make("BunnySpawnPoint", 0f, -2.6f, null).transform;
		// Placed five units right of x 0, matching Xoffset; the MainCamera tag is what Camera.main
		// searches for, and the camera is not parented to the bunny.
		jump.MainCamera = new GameObject("Main Camera");
		jump.MainCamera.transform.position = new Vector3(5f, 0f, -10f);
		jump.MainCamera.tag = "MainCamera";
		jump.MainCamera.AddComponent<Camera>();
		CameraSmoothFolow folow = jump.MainCamera.AddComponent<CameraSmoothFolow>();
		folow.target = bunny.transform;
		folow.Xoffset = 5f;

		jump.MAXdistance_text = Label("MAXdistance", null);
		jump.Distance_text = Label("Distance", null);
		jump.MAXfly_text = Label("MAXfly", null);
		jump.Fly_text = Label("Fly", null);
		jump.MAXzombie_text = Label("MAXzombie", null);
		jump.Zombie_text = Label("Zombie", null);
		jump.MAXcombo_text = Label("MAXcombo", null);
		jump.Combo_text = Label("Combo", null);
		// The names Menu, Restart, Exit, Music and Sound are the ones Program's click command
		// matches.
		Label("Menu", null).text = "Menu";
		jump.JumpArrows = Make("JumpArrows", 0f, 0f, null).AddComponent<Image>();
		jump.JumpArrow0 = Art("JumpArrow0");
		jump.JumpArrow1 = Art("JumpArrow1");
		jump.JumpArrow2 = Art("JumpArrow2");

		jump.PopupESC = Make("PopupESC", 0f, 0f, null);
		jump.GamesPlayed_text = Label("GamesPlayed", jump.PopupESC.transform);
		Label("Restart", jump.PopupESC.transform).text = "Restart";
		Label("Exit", jump.PopupESC.transform).text = "Exit";
		jump.GuzikMuzyki = Make("Music", 0f, 0f, jump.PopupESC.transform).AddComponent<Toggle>();
		jump.GuzikDzwieku = Make("Sound", 0f, 0f, jump.PopupESC.transform).AddComponent<Toggle>();
		// Deactivated after its children are added, so they are inactive in the hierarchy too, and
		// click finds none of them until the popup is shown.
		jump.PopupESC.SetActive(false);
		jump.JumpSound = Clip("Jump");
		jump.Applause = Clip("Applause");

		GameObject music = Make("MusicPlayer", 0f, 0f, null);
		music.AddComponent<AudioSource>();
		MusicPlayer player = music.AddComponent<MusicPlayer>();
		player.ListaPiosenek = new AudioClip[] { Clip("Song1"), Clip("Song2"), Clip("Song3") };
		player.GuzikMuzyki = jump.GuzikMuzyki;
		player.GuzikDzwieku = jump.GuzikDzwieku;

		Make("Spawner", 24f, -2.2f, null).AddComponent<Spawner>();
	}

	/// <summary>
	/// Position is set before the parent, and Transform stores world positions, so x and y are
	/// world coordinates, not offsets from parent.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0f);
		made.transform.parent = parent;
		return made;
	}

	static void Box(GameObject owner, float width, float height, bool trigger)
	{
		Collider2D box = owner.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, 0f, 0f, parent).AddComponent<Text>();
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Four points where zombies stand on a ground box, step apart from first.
	/// </summary>
	static Transform[] SpawnPoints(Transform ground, float first, float step)
	{
		var points = new Transform[4];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = Make("SpawnPoint" + i, ground.position.x + first + step * i, -2.2f, ground).transform;
		}
		return points;
	}

	static GameObject Zombie(string name)
	{
		GameObject zombie = Make(name, 0f, -2.2f, null);
		zombie.tag = "Zombie";
		Box(zombie, 0.8f, 1.6f, true);
		zombie.AddComponent<ZombieScript>();
		zombie.SetActive(false);
		return zombie;
	}

	static GameObject ZombiePart(string name)
	{
		GameObject part = Make(name, 0f, 0f, null);
		part.AddComponent<Rigidbody2D>();
		Box(part, 0.3f, 0.3f, false);
		part.AddComponent<DisableAfterTime>();
		part.SetActive(false);
		return part;
	}

	static GameObject ZombieDeathSpawner()
	{
		GameObject spawner = Make("ZombieDeathSpawner", 0f, 0f, null);
		BodyPartsEmiter emiter = spawner.AddComponent<BodyPartsEmiter>();
		emiter.SpawnPoint0 = Make("SpawnPoint0", 0f, 0.6f, spawner.transform).transform;
		emiter.SpawnPoint1 = Make("SpawnPoint1", -0.3f, 0.2f, spawner.transform).transform;
		emiter.SpawnPoint2 = Make("SpawnPoint2", 0.3f, 0.2f, spawner.transform).transform;
		emiter.SpawnPoint3 = Make("SpawnPoint3", -0.2f, -0.4f, spawner.transform).transform;
		emiter.SpawnPoint4 = Make("SpawnPoint4", 0.2f, -0.4f, spawner.transform).transform;
		emiter.BloodSplat = Make("BloodSplat", 0f, 0f, spawner.transform).AddComponent<ParticleSystem>();
		// With the host's fixed 1/60 s frame, IsAlive turns false after about 60 frames from the
		// splat's enabling at timeScale 1.
		emiter.BloodSplat.duration = 1f;
		spawner.AddComponent<AudioSource>();
		spawner.AddComponent<PlaySoundOnAwake>().AudioToPlay = Clip("ZombieDeath");
		spawner.SetActive(false);
		return spawner;
	}

	static GameObject Teren(string name)
	{
		GameObject teren = Make(name, 0f, -4f, null);
		teren.tag = "Terrain";
		teren.layer = 8;
		Box(teren, 40f, 2f, false);
		teren.AddComponent<TerrainDuplicate>().TablicaSpawnerow = SpawnPoints(teren.transform, -10f, 8f);
		teren.SetActive(false);
		return teren;
	}
}
