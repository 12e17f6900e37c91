/*
 * Plays the game end to end with xUnit facts: each test loads a scene through Start, feeds typed
 * commands to Program.Run through Run, and then reads the resulting objects, texts, pools, audio
 * and saved prefs. The helpers look objects up by name in Host.Objects or by tag through the
 * engine. Start must come first in every test, because it clears the prefs file and the time scale
 * that an earlier test may have left behind, and only then loads the scene.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does, through the example's scenes, stepped with typed
/// commands as a player types them. The engine's state is static, so the tests share one class and
/// run one after another.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The prefs file takes the calling test's name, for example "bunny-ExitSavesAndQuits.txt" in
	/// the temp folder, and is deleted first so no record carries over from an earlier run. The
	/// time scale is reset because the aiming test leaves it at 0.2.
	/// </summary>
	static void Start(string scene, [CallerMemberName] string test = "")
	{
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "bunny-" + test + ".txt");
		File.Delete(Host.PrefsFile);
		Time.timeScale = 1f;
		Scenes.Register();
		Host.Load(scene);
	}

	/// <summary>
	/// Each line goes to Program.Run in order, as if typed: "wait N", "press x y", "release", "key
	/// Name" or "click Name".
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>
	/// Host.Objects holds inactive objects too, and List.Find returns null when no name matches, so
	/// Shown then throws. The tests read Active's result as only the active objects with that tag.
	/// </summary>
	static GameObject Find(string name) { return Host.Objects.Find(o => o.name == name); }
	static string Shown(string name) { return Find(name).GetComponent<Text>().text; }
	static GameObject[] Active(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	static Transform Bunny { get { return BunnyJump.Instance.transform; } }

	[Fact]
	public void SplashFadesToTitleAndTapLoadsMain()
	{
		Start("Splash");
		SpriteRenderer logo = Find("Logo").GetComponent<SpriteRenderer>();
		// The fade is checked three times: fully opaque after 115 waits, part way at 145, and
		// FirstScreen loaded by 185.
		Run("wait 115");
		Assert.Equal(1f, logo.color.a);
		Run("wait 30");
		Assert.InRange(logo.color.a, 0.01f, 0.99f);
		Assert.Equal("Splash", Host.Scene);
		Run("wait 40");
		Assert.Equal("FirstScreen", Host.Scene);
		Text tap = Find("TapText").GetComponent<Text>();
		Assert.Equal("Tap to proceed", tap.text);
		// A single press both changes the label and switches to Main within the same step.
		Run("press 400 240");
		Assert.Equal("LOADING", tap.text);
		Assert.Equal("Main", Host.Scene);
	}

	[Fact]
	public void AimingAheadShowsPowerInSlowMotion()
	{
		Start("Main");
		GameObject force = BunnyJump.Instance.ForceDisplay;
		// The single wait lets the scene start before the aim at 304 192.
		Run("wait 2", "press 304 192");
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(force.activeSelf);
		Assert.Equal("Sila3", force.GetComponent<SpriteRenderer>().sprite.name);
		// The expected angle is that of the vector (3, 1.6), atan2 giving about 28.07 degrees, so
		// the quaternion has z ≈ sin 14.04° ≈ 0.243 and w ≈ cos 14.04° ≈ 0.970, compared to three
		// places.
		Quaternion towards = Quaternion.AngleAxis(Mathf.Atan2(1.6f, 3f) * Mathf.Rad2Deg, Vector3.forward);
		Assert.Equal(towards.z, force.transform.rotation.z, 3);
		Assert.Equal(towards.w, force.transform.rotation.w, 3);
		// A press at x 100 instead of 304 hides the power display again.
		Run("press 100 192");
		Assert.False(force.activeSelf);
	}

	[Fact]
	public void ReleaseJumpsOnlyAfterAimingInMain()
	{
		Start("FirstScreen");
		// The press on FirstScreen loads Main, so this release arrives with no aim in Main and
		// must leave the rabbit still.
		Run("press 400 240", "release");
		Rigidbody2D body = BunnyJump.Instance.rigidbody2D;
		Image arrows = Find("JumpArrows").GetComponent<Image>();
		Assert.Equal(0f, body.velocity.x);
		Assert.Equal("JumpArrow2", arrows.sprite.name);
		// A real aim and release sets velocity (1.5, 1.6), restores normal time and uses up a
		// jump, which the arrow sprite shows.
		Run("press 304 192", "release");
		Assert.Equal(1.5f, body.velocity.x, 3);
		Assert.Equal(1.6f, body.velocity.y, 3);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("JumpArrow1", arrows.sprite.name);
		Assert.Equal("Jump", BunnyJump.Instance.audio.clip.name);
		Assert.True(BunnyJump.Instance.audio.isPlaying);
	}

	[Fact]
	public void FlightCountsFromTheLastGroundAndRecordsShow()
	{
		Start("Main");
		// After 10 waits the rabbit is still in the air. "f1" rounds to one decimal, so 2.34 shows
		// as "2.3".
		Run("wait 2", "press 304 192", "release", "wait 10");
		Assert.Equal(Bunny.position.x.ToString("f1"), Shown("Fly"));
		// By 60 more waits it has landed, and both the distance and its record equal the landing
		// x.
		Run("wait 60");
		float landed = Bunny.position.x;
		Assert.Equal(landed.ToString("f1"), Shown("Distance"));
		Assert.Equal(landed.ToString("f1"), Shown("MAXdistance"));
		string longest = Shown("MAXfly");
		Assert.NotEqual("0.0", longest);
		// The second flight counts from the landing point, not from zero, and MAXfly keeps the
		// first flight's value.
		Run("press 304 192", "release", "wait 10");
		Assert.Equal((Bunny.position.x - landed).ToString("f1"), Shown("Fly"));
		Assert.Equal(longest, Shown("MAXfly"));
	}

	[Fact]
	public void TwoJumpsAndRestEndTheRun()
	{
		Start("Main");
		// Both jumps are used, yet 10 waits later the run has not ended.
		Run("wait 2", "press 304 192", "release", "wait 70", "press 304 192", "release", "wait 10");
		Assert.False(BunnyJump.Instance.PopupESC.activeSelf);
		// About 80 waits of rest end the run: the popup opens, the run count rises, and the counts
		// and record are saved with one-decimal precision.
		Run("wait 80");
		Assert.True(BunnyJump.Instance.PopupESC.activeSelf);
		Assert.Equal("Runs: 1", Shown("GamesPlayed"));
		Assert.Equal("Applause", BunnyJump.Instance.audio.clip.name);
		Assert.Equal(1, PlayerPrefs.GetInt("GamesPlayed_Save"));
		Assert.Equal(Bunny.position.x, PlayerPrefs.GetFloat("MaxDistance_Save"), 1);
	}

	[Fact]
	public void HittingAZombieRefillsJumpsAndLeavesADeathEffect()
	{
		Start("Main");
		Run("wait 2");
		// The zombie at x 6 is picked before the jump, while it is still active.
		GameObject zombie = Active("Zombie").First(z => z.transform.position.x == 6f);
		Run("press 544 470", "release");
		// At most 200 single waits are spent waiting for the kill, so a miss fails the asserts
		// below instead of hanging.
		for (int i = 0; i < 200 && Shown("Zombie") == "0.0"; i++) Run("wait 1");
		Assert.Equal("1.0", Shown("Zombie"));
		Assert.Equal("1.0", Shown("Combo"));
		// JumpArrow2 again means the hit refilled the jumps.
		Assert.Equal("JumpArrow2", Find("JumpArrows").GetComponent<Image>().sprite.name);
		Assert.False(zombie.activeSelf);
		// Exactly one active death effect appears, at the zombie's x, along with five parts.
		GameObject effect = Host.Objects.Single(o => o.name == "ZombieDeathSpawner(Clone)" && o.activeSelf);
		Assert.Equal(6f, effect.transform.position.x);
		GameObject[] parts = Host.Objects.Where(o => o.name.StartsWith("ZombiePart") && o.activeSelf).ToArray();
		Assert.Equal(5, parts.Length);
		// The effect ends within 70 waits, the parts within 200 more, and the combo falls back to
		// zero.
		Run("wait 70");
		Assert.False(effect.activeSelf);
		Assert.All(parts, p => Assert.True(p.activeSelf));
		Run("wait 200");
		Assert.All(parts, p => Assert.False(p.activeSelf));
		Assert.Equal("0.0", Shown("Combo"));
		// Every death spawner the pool hands out is activated until it returns null, so the next
		// hit finds the pool empty.
		for (GameObject e; (e = PoolerScript.Instance.SpawnujZombieDeathSpawner()) != null; ) e.SetActive(true);
		GameObject next = Active("Zombie").First(z => z.transform.position.x == 10f);
		// Placing the rabbit on the zombie at x 10 triggers the hit within one wait; the count
		// still rises and the zombie still vanishes without a free effect.
		Bunny.position = next.transform.position;
		Run("wait 1");
		Assert.Equal("2.0", Shown("Zombie"));
		Assert.False(next.activeSelf);
	}

	[Fact]
	public void TerrainChunksFollowWithZombiesAndDropBehind()
	{
		Start("Main");
		Run("wait 3");
		// The first chunk sits at x 40, and the start ground carries zombies at 6, 10, 14 and 18.
		GameObject first = Active("Terrain").Single();
		Assert.Equal(40f, first.transform.position.x);
		foreach (float x in new[] { 6f, 10f, 14f, 18f }) Assert.Contains(Active("Zombie"), z => z.transform.position.x == x);
		Transform[] points = first.GetComponent<TerrainDuplicate>().TablicaSpawnerow;
		// The four zombies beyond x 25 each stand on one of the chunk's TablicaSpawnerow points.
		GameObject[] onChunk = Active("Zombie").Where(z => z.transform.position.x > 25f).ToArray();
		Assert.Equal(4, onChunk.Length);
		Assert.All(onChunk, z => Assert.Contains(points, p => p.position.x == z.transform.position.x));
		// At x 36 a chunk appears at 80 with four zombies beyond 65, one chunk width of 40 further
		// on.
		Bunny.position = new Vector3(36f, -2.6f, 0f);
		Run("wait 2");
		Assert.Contains(Active("Terrain"), t => t.transform.position.x == 80f);
		Assert.Equal(4, Active("Zombie").Count(z => z.transform.position.x > 65f));
		// At x 75 the first chunk is dropped, and every terrain, sky and zombie left lies beyond x
		// 45.
		Bunny.position = new Vector3(75f, -2.6f, 0f);
		Run("wait 2");
		Assert.False(first.activeSelf);
		Assert.All(Active("Terrain").Concat(Active("Sky")).Concat(Active("Zombie")), o => Assert.True(o.transform.position.x > 45f));
	}

	[Fact]
	public void SkyTilesFollowTheRabbit()
	{
		Start("Main");
		Run("wait 2");
		Assert.Equal(40f, Active("Sky").Single().transform.position.x);
		// At x 34 no new tile appears, while at 36 one does at 80, so the trigger lies between
		// those two positions.
		Bunny.position = new Vector3(34f, -2.6f, 0f);
		Run("wait 2");
		Assert.Single(Active("Sky"));
		Bunny.position = new Vector3(36f, -2.6f, 0f);
		Run("wait 2");
		Assert.Equal(new[] { 40f, 80f }, Active("Sky").Select(s => s.transform.position.x).OrderBy(x => x));
	}

	[Fact]
	public void PoolHandsOutTheFirstInactiveUntilEmpty()
	{
		Start("Main");
		PoolerScript pool = PoolerScript.Instance;
		// SpawnujNiebo does not activate what it returns, so it keeps returning the same clone
		// until the caller activates it.
		GameObject first = pool.SpawnujNiebo();
		Assert.Same(Find("Niebo(Clone)"), first);
		Assert.Same(first, pool.SpawnujNiebo());
		first.SetActive(true);
		GameObject second = pool.SpawnujNiebo();
		Assert.NotSame(first, second);
		second.SetActive(true);
		// After three activations it returns null, so this pool holds three Niebo clones.
		pool.SpawnujNiebo().SetActive(true);
		Assert.Null(pool.SpawnujNiebo());
	}

	[Fact]
	public void EscapeTogglesThePopupThatBlocksAiming()
	{
		Start("Main");
		Run("wait 2", "key Escape");
		Assert.True(BunnyJump.Instance.PopupESC.activeSelf);
		// While the popup is open, a press neither slows time nor shows power, and a release does
		// not jump.
		Run("press 304 192");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(BunnyJump.Instance.ForceDisplay.activeSelf);
		Run("release");
		Assert.Equal(0f, BunnyJump.Instance.rigidbody2D.velocity.x);
		Run("key Escape");
		Assert.False(BunnyJump.Instance.PopupESC.activeSelf);
		// Opening and closing the popup in the middle of an aim still ends with normal time.
		Run("press 304 192", "key Escape", "release", "key Escape");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartClearsTheRunAndPlacesTheStartAgain()
	{
		Start("Main");
		Run("wait 2");
		Bunny.position = new Vector3(36f, -2.6f, 0f);
		// MAXdistance keeps the 36 reached by moving the rabbit, while the run distance, the
		// rabbit and the camera go back near zero.
		Run("wait 120", "key Escape", "click Restart");
		Assert.Equal("0.0", Shown("Distance"));
		Assert.Equal("36.0", Shown("MAXdistance"));
		Assert.False(BunnyJump.Instance.PopupESC.activeSelf);
		Assert.Equal(0f, Bunny.position.x);
		Assert.InRange(Find("Main Camera").transform.position.x, -0.1f, 0.5f);
		// One wait after the restart, the terrain, sky and start zombies are laid out again as at
		// load.
		Run("wait 1");
		Assert.Equal(40f, Active("Terrain").Single().transform.position.x);
		Assert.Equal(40f, Active("Sky").Single().transform.position.x);
		Assert.DoesNotContain(Active("Zombie"), z => z.transform.position.x > 60f);
		foreach (float x in new[] { 6f, 10f, 14f, 18f }) Assert.Contains(Active("Zombie"), z => z.transform.position.x == x);
	}

	[Fact]
	public void ExitSavesAndQuits()
	{
		Start("Main");
		// Quitting is static and an earlier Exit may have left it true, so it is cleared first.
		Host.Quitting = false;
		Run("wait 2", "press 304 192", "release", "wait 60", "key Escape", "click Exit");
		Assert.True(Host.Quitting);
		Assert.Equal(Bunny.position.x, PlayerPrefs.GetFloat("MaxDistance_Save"), 1);
	}

	[Fact]
	public void SavedRecordsAndTogglesComeBackAtTheNextLoad()
	{
		Start("Main");
		// Clicking Music and then Exit saves the toggles and the record.
		Run("wait 2", "press 304 192", "release", "wait 60", "key Escape", "click Music", "click Exit");
		string record = Shown("MAXdistance");
		// Loading again without Start keeps the prefs file, so the saved values return.
		Host.Load("Main");
		Run("wait 1");
		Assert.Equal(record, Shown("MAXdistance"));
		Assert.True(Find("Music").GetComponent<Toggle>().isOn);
		Assert.False(Find("Sound").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void MusicToggleStopsSongsAndSoundTogglePausesAll()
	{
		Start("Main");
		Run("wait 2");
		GameObject player = Find("MusicPlayer");
		Assert.True(player.GetComponent<AudioSource>().isPlaying);
		Assert.Contains(player.GetComponent<AudioSource>().clip, player.GetComponent<MusicPlayer>().ListaPiosenek);
		// Music stops only the song player, while Sound pauses all audio through
		// AudioListener.pause.
		Run("key Escape", "click Music");
		Assert.False(player.GetComponent<AudioSource>().isPlaying);
		Assert.False(AudioListener.pause);
		Run("click Sound");
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void CameraFollowsTheRabbitAcrossWithItsOffset()
	{
		Start("Main");
		Run("wait 2", "press 304 192", "release", "wait 200");
		Vector3 camera = Find("Main Camera").transform.position;
		// The camera keeps an x offset of 5 from the rabbit to two places, with y fixed at 0 and z
		// at -10.
		Assert.Equal(Bunny.position.x + 5f, camera.x, 2);
		Assert.Equal(0f, camera.y);
		Assert.Equal(-10f, camera.z);
	}

	[Fact]
	public void SpawnerPlacesOneZombieWhenThePoolHasOne()
	{
		Start("Main");
		GameObject spawner = Find("Spawner");
		Run("wait 1");
		// In one wait the spawner places a Zombie1 clone at x 24 and switches itself off.
		Assert.False(spawner.activeSelf);
		Assert.Contains(Active("Zombie"), z => z.name == "Zombie1(Clone)" && z.transform.position.x == 24f);
		// The Zombie1 pool is drained and each clone parked at x 100, so the pool is empty.
		for (GameObject z; (z = PoolerScript.Instance.SpawnujZombie1()) != null; )
		{
			z.transform.position = new Vector3(100f, -2.2f, 0f);
			z.SetActive(true);
		}
		// With nothing free the reactivated spawner stays on; freeing one clone lets it place that
		// clone at 24 and switch off.
		spawner.SetActive(true);
		Run("wait 2");
		Assert.True(spawner.activeSelf);
		GameObject freed = Active("Zombie").First(z => z.transform.position.x == 100f);
		freed.SetActive(false);
		Run("wait 1");
		Assert.False(spawner.activeSelf);
		Assert.True(freed.activeSelf);
		Assert.Equal(24f, freed.transform.position.x);
	}
}
