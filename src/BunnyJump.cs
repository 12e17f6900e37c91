/*
 * Controls the jumping character and its run statistics. Each frame it raycasts down to decide
 * between grounded and falling. Holding the mouse button aims in slow motion and shows a strength
 * indicator, and releasing launches the character. It then updates distance, flight, zombie and
 * combo figures and ends the run once the jumps are spent and the character has stopped on the
 * ground. Hitting a zombie through ZombieHit refills the jumps. Records come from SaverLoader's
 * current save data in Start and are written back at run end or exit. Reset returns everything to
 * the spawn point for a new run.
 */
using UnityEngine;
using UnityEngine.UI;

public class BunnyJump : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; if several instances exist, the last one to wake is the one reached through
	/// this field.
	/// </summary>
	public static BunnyJump Instance;

	/// <summary>
	/// hit holds the aim point from the last frame the button was held. The release block reads it,
	/// because on the release frame the held-button branch does not run.
	/// </summary>
	RaycastHit2D hit, hitGround;
	public GameObject ForceDisplay;
	public Sprite Sila0_sprite, Sila1_sprite, Sila2_sprite, Sila3_sprite, Sila4_sprite, Sila5_sprite, Sila6_sprite, Sila7_sprite, Sila8_sprite, Sila9_sprite, Sila10_sprite, Sila11_sprite;

	/// <summary>
	/// Jumps left. It starts at 2, drops by one per launch and is restored to 2 by ZombieHit and
	/// Reset; at 0 on the ground the run can end.
	/// </summary>
	int DoubleJumpCount = 2;
	bool Grounded;
	/// <summary>
	/// Stays true until a press is seen after Start or Reset, so a release cannot launch before hit
	/// has been filled by aiming.
	/// </summary>
	bool FirstClick = true;
	public ParticleSystem BunnyParticle;
	public Transform BunnySpawnPoint;
	public GameObject MainCamera;
	GameObject[] AllZombies;
	GameObject[] AllTerrains;
	GameObject[] AllSkies;
	Animator BunnyAnimator;
	/// <summary>
	/// X position from the last grounded frame; flight distance is measured from it.
	/// </summary>
	float GroundedXValue;
	/// <summary>
	/// Makes the end-of-run block (applause, run count, save) run only once until Reset clears it.
	/// </summary>
	bool EndRun = false;
	
	float DistanceBJ;
	int ZombieBJ;
	int ComboBJ;
	float FlyBJ;
	public float MAXdistanceBJ;
	public int MAXzombieBJ;
	public int MAXcomboBJ;
	public float MAXflyBJ;
    public int MAXZOMBIEAllTimeBJ;
    public int GamesPlayedBJ;
	bool MusicEnabledBJ;
	bool SoundEnabledBJ;
	
	bool CheckFlyDistance = false;
	public Text MAXdistance_text;
	public Text Distance_text;
	public Text MAXfly_text;
	public Text Fly_text;
	public Text MAXzombie_text;
	public Text Zombie_text;
	public Text MAXcombo_text;
	public Text Combo_text;
	public Text GamesPlayed_text;
	
	public Image JumpArrows;
	public Sprite JumpArrow0, JumpArrow1, JumpArrow2;

	public GameObject PopupESC;
	bool PopupActive = false;
	
	public AudioClip JumpSound;
	public AudioClip Applause;
	public Toggle GuzikMuzyki;
	public Toggle GuzikDzwieku;
    
    void Awake() 
    {
		Instance = this;
    }

    void Start() 
    {
		LoadData();
		CheckFlyDistance = false;
		MAXdistance_text.text = MAXdistanceBJ.ToString("f1");
		MAXfly_text.text = MAXflyBJ.ToString("f1");
		// Integer records are also formatted with "f1", so 3 is shown as 3.0.
		MAXzombie_text.text = MAXzombieBJ.ToString("f1");
		MAXcombo_text.text = MAXcomboBJ.ToString("f1");
		// Here the bare count is shown; later updates add the "Runs: " prefix.
		GamesPlayed_text.text = GamesPlayedBJ.ToString();
		
		BunnyAnimator = GetComponent<Animator>();
		ForceDisplay.SetActive(false);
		BunnyParticle = BunnyParticle.GetComponent<ParticleSystem>();
		BunnyParticle.enableEmission = false;
		PopupActive = false;
		FirstClick = true;
    }

    void Update() 
    {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PopupESConoff();
		}
		
		///////// RAY TO CHECK GROUND DISTANCE
		int layerMask = 1 << 8;
		// The mask 1 << 8 limits the ray to layer 8, so only objects on that layer count as
		// ground.
		hitGround = Physics2D.Raycast(transform.position, -Vector3.up, Mathf.Infinity, layerMask);
		Debug.DrawLine (transform.position, hitGround.point, Color.red);
		
		float groundDistance = Vector2.Distance(transform.position, hitGround.point);
		// Anything more than 0.42 units above the hit point counts as airborne: at 0.5 the
		// character is falling, at 0.4 it is grounded.
		if(groundDistance > 0.42f) // FALLING
		{
			Grounded = false;
			BunnyParticle.enableEmission = false; // wylacza trail particle z buforow
			BunnyAnimator.SetBool("Grounded_Anim", Grounded); // bunny SKoczny animator
		}
		else // GROUNDED
		{
			Grounded = true;
			// Rewritten on every grounded frame, so after takeoff it holds the last x on the
			// ground.
			GroundedXValue = transform.position.x;
			BunnyAnimator.SetBool("Grounded_Anim", Grounded); // bunny SKoczny animator
			// The trail shows only while the character moves along the ground with a horizontal
			// speed of at least 0.02.
			if(Mathf.Abs(rigidbody2D.velocity.x) >= 0.02f) // WYKRYWANIE PADANIA NA ZIEMI
			{
				BunnyParticle.enableEmission = true;  // wlacza trail particle z buforow
			}
			else
			{
				BunnyParticle.enableEmission = false;
			}
		}
		
		
		// Aiming is ignored while the popup is open.
		if(Input.GetMouseButton(0) && !PopupESC.activeSelf)
		{
			
			FirstClick = false;
			// A zero-length ray at the cursor's world point finds the collider under the cursor;
			// its point is used as the aim target.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);	
		
			if(DoubleJumpCount > 0)
			{
				// Slow motion at 20% speed while aiming; every path through the release block
				// below, and the popup, set it back to 1.
				Time.timeScale = 0.2f;
				// The indicator shows only for aim points to the right of the character. Aiming
				// behind hides it, and a release then spends no jump.
				if(hit.point.x - transform.position.x > 0)
				{
					ForceDisplay.SetActive(true);
					// The pull distance picks one of twelve sprites in 1-unit steps: 0.7 gives
					// Sila0_sprite and 4.3 gives Sila4_sprite. Beyond 12 no branch matches and the
					// previous sprite stays.
					float SilaPociagnieca = Vector2.Distance(transform.position, hit.point);
					Vector3 targetDir = new Vector3(hit.point.x, hit.point.y, 0.0f) - transform.position;
					// Atan2 gives the angle of the aim vector, converted to degrees, so the
					// indicator points at the target.
					float Angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;
					ForceDisplay.transform.rotation = Quaternion.AngleAxis(Angle, Vector3.forward);
					if(SilaPociagnieca <= 1)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila0_sprite;
					}
					else if(SilaPociagnieca <= 2)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila1_sprite;
					}
					else if(SilaPociagnieca <= 3)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila2_sprite;
					}
					else if(SilaPociagnieca <= 4)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila3_sprite;
					}
					else if(SilaPociagnieca <= 5)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila4_sprite;
					}
					else if(SilaPociagnieca <= 6)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila5_sprite;
					}
					else if(SilaPociagnieca <= 7)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila6_sprite;
					}
					else if(SilaPociagnieca <= 8)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila7_sprite;
					}
					else if(SilaPociagnieca <= 9)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila8_sprite;
					}
					else if(SilaPociagnieca <= 10)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila9_sprite;
					}
					else if(SilaPociagnieca <= 11)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila10_sprite;
					}
					else if(SilaPociagnieca <= 12)
					{
						ForceDisplay.GetComponent<SpriteRenderer>().sprite = Sila11_sprite;
					}
				}
				else
				{
					ForceDisplay.SetActive(false);
				}
			}
		}
		
		// A launch needs all of these: a jump left, a press seen since Start or Reset, and the
		// popup closed.
		if(Input.GetMouseButtonUp(0) && DoubleJumpCount > 0 && !FirstClick && !PopupESC.activeSelf)
		{
			// Set on every qualifying release, even one aimed behind, so flight distance starts
			// being measured from here on.
			CheckFlyDistance = true;
			if(hit.point.x - transform.position.x > 0)
			{
				ForceDisplay.SetActive(false);
				Time.timeScale = 1f;
				// The velocity is cleared so the impulse replaces the current motion instead of
				// adding to it.
				rigidbody2D.velocity = Vector2.zero;
				
				// The horizontal pull is halved and the vertical pull kept. Aiming 6 to the right
				// and 2 up gives an impulse of (3, 2).
				var cel = new Vector2(((hit.point.x - transform.position.x)/2), ((hit.point.y - transform.position.y)*1)); // DZIEL PRZEZ X Zeby nie było za daleko
				if(hit.point.x - transform.position.x < 0) // jesli kliknal z tylu x zero
				{
					cel.x = 0.0f;
				}
				rigidbody2D.AddForce(cel, ForceMode2D.Impulse);
				DoubleJumpCount--;
				PlayAudioClip(JumpSound);
			}
			else
			{
				// Aiming behind only leaves slow motion; no jump is spent.
				Time.timeScale = 1f;
			}
		}
		
		//jump sprite
		switch (DoubleJumpCount)
		{
			case 0: {
				JumpArrows.sprite = JumpArrow0;
				break;}
			case 1: {
				JumpArrows.sprite = JumpArrow1;
				break;}
			case 2: {
				JumpArrows.sprite = JumpArrow2;
				break;}
			
		}
		
		//////distances//////////
		ObliczajOdleglosci();
		
		////// END RUN ? /////
		if(DoubleJumpCount <= 0 && Grounded)
		{
			// The run ends once no jumps remain, the character is grounded and its horizontal
			// speed is under 0.1. A zombie hit before that refills the jumps and the run
			// continues.
			if( (Mathf.Abs(rigidbody2D.velocity.x) < 0.1f) && !EndRun)
			{
				print("EndRun = true");
				PlayAudioClip(Applause);
				PopupActive = true;
				PopupESC.SetActive(PopupActive);
				// Counted once per run because of EndRun; SaveData then stores the records
				// straight away.
				GamesPlayedBJ++;
				GamesPlayed_text.text = "Runs: " + GamesPlayedBJ.ToString();
				EndRun = true;
				SaveData();
			}
		}
    }
	
	/// <summary>
	/// Recomputes the current statistics every frame and raises a record whenever it is beaten. Any
	/// frame that is grounded, or comes before the first launch, sets flight and combo to zero. As
	/// a result, combo counts zombie hits within one airborne stretch.
	/// </summary>
	void ObliczajOdleglosci()
	{
		// calculating distance from starting position
		DistanceBJ = Mathf.Abs(BunnySpawnPoint.position.x - transform.position.x); // Distance calc
		if(!Grounded && CheckFlyDistance) // IF FLYING CALC
		{
			FlyBJ = Mathf.Abs(GroundedXValue - transform.position.x); // Distance calc
		}
		else // IF GROUNDED
		{
			FlyBJ = 0.0f;
			ComboBJ = 0;
		}
		
		//MAX TEXTS
		if(DistanceBJ > MAXdistanceBJ)
		{
			MAXdistanceBJ = DistanceBJ;
			MAXdistance_text.text = MAXdistanceBJ.ToString("f1");
		}
		if(FlyBJ > MAXflyBJ)
		{
			MAXflyBJ = FlyBJ;
			MAXfly_text.text = MAXflyBJ.ToString("f1");
		}
		if(ZombieBJ > MAXzombieBJ)
		{
			MAXzombieBJ = ZombieBJ;
			MAXzombie_text.text = MAXzombieBJ.ToString("f1");
		}
		if(ComboBJ > MAXcomboBJ)
		{
			MAXcomboBJ = ComboBJ;
			MAXcombo_text.text = MAXcomboBJ.ToString("f1");
		}
		
		//////text//////
		Distance_text.text = DistanceBJ.ToString("f1");
		// The flight text changes only in the air, so after landing it keeps the last flight value
		// even though FlyBJ is 0.
		if(!Grounded)
		{
			Fly_text.text = FlyBJ.ToString("f1");
		}
		Zombie_text.text = ZombieBJ.ToString("f1");
		Combo_text.text = ComboBJ.ToString("f1");
	}
	
	/// <summary>
	/// Uses the single AudioSource on this object, so a new clip replaces one that is still
	/// playing.
	/// </summary>
	void PlayAudioClip(AudioClip dzwiek)
	{
		audio.clip = dzwiek;
		audio.Play();
	}
	
	public void ExitGame()
	{
		SaveData();
		Application.Quit();
	}
	
	public void PopupESConoff()
	{
		GamesPlayed_text.text = "Runs: " + GamesPlayedBJ.ToString();
		PopupActive = !PopupActive;
		PopupESC.SetActive(PopupActive);
		// Opening or closing the popup always restores normal speed.
		Time.timeScale = 1f; // a release while the popup is open skips the release block
	}
	
	/// <summary>
	/// Refills both jumps and counts the hit in the run total, the combo and the all-time total.
	/// The all-time total is persisted only through SaveData.
	/// </summary>
	public void ZombieHit()
	{
		DoubleJumpCount = 2;
		ZombieBJ++;
		ComboBJ++;
        MAXZOMBIEAllTimeBJ++;
	}
	
	public void Reset()
	{
		///text///
		CheckFlyDistance = false;
		DistanceBJ = 0f;
		FlyBJ = 0f;
		ZombieBJ = 0;
		ComboBJ = 0;
		Distance_text.text = DistanceBJ.ToString("f1");
		Fly_text.text = FlyBJ.ToString("f1");
		Zombie_text.text = ZombieBJ.ToString("f1");
		Combo_text.text = ComboBJ.ToString("f1");
		FirstClick = true;
		
		///popup ESC///
		PopupActive = false;
		PopupESC.SetActive(PopupActive);
		
		EndRun = false; // RESET POPUPA end run
		DoubleJumpCount = 2;
		transform.position = BunnySpawnPoint.position;
		MainCamera.transform.position = BunnySpawnPoint.position;
		rigidbody2D.velocity = Vector2.zero;
		// FindGameObjectsWithTag returns only active objects, so this hides the zombies, terrain
		// and sky pieces currently in play.
		AllZombies = GameObject.FindGameObjectsWithTag("Zombie");
		foreach(GameObject zombie in AllZombies)
		{
			zombie.SetActive(false);
		}
		
		AllTerrains = GameObject.FindGameObjectsWithTag("Terrain");
		foreach(GameObject terrain in AllTerrains)
		{
			terrain.SetActive(false);
		}
		
		AllSkies = GameObject.FindGameObjectsWithTag("Sky");
		foreach(GameObject sky in AllSkies)
		{
			sky.SetActive(false);
		}
		
		// NieboStartowe.Reset clears its flag, so it places a first sky piece again on its next
		// Update.
		NieboStartowe.Instance.Reset();
		TerenStartowy.Instance.Reset();
	}
	
	/// <summary>
	/// Reads only the records. The music and sound toggles are restored by MusicPlayer.
	/// </summary>
	void LoadData()
    {
        MAXdistanceBJ = SaverLoader.Instance.CurrentSaveData.MAXdistance;
		MAXflyBJ = SaverLoader.Instance.CurrentSaveData.MAXfly;
		MAXzombieBJ = SaverLoader.Instance.CurrentSaveData.MAXzombie;
		MAXcomboBJ = SaverLoader.Instance.CurrentSaveData.MAXcombo;
		MAXZOMBIEAllTimeBJ = SaverLoader.Instance.CurrentSaveData.MAXZOMBIEAllTime;
		GamesPlayedBJ = SaverLoader.Instance.CurrentSaveData.GamesPlayed;
    }
	
	/// <summary>
	/// Copies the records and both toggle states into the shared save data, then calls Save. The
	/// current run's figures are not stored.
	/// </summary>
	void SaveData()
    {
		  SaverLoader.Instance.CurrentSaveData.MAXdistance = MAXdistanceBJ;
		  SaverLoader.Instance.CurrentSaveData.MAXfly = MAXflyBJ;
		  SaverLoader.Instance.CurrentSaveData.MAXzombie = MAXzombieBJ;
          SaverLoader.Instance.CurrentSaveData.MAXZOMBIEAllTime = MAXZOMBIEAllTimeBJ;
		  SaverLoader.Instance.CurrentSaveData.MAXcombo = MAXcomboBJ;
          SaverLoader.Instance.CurrentSaveData.GamesPlayed = GamesPlayedBJ;
		  SaverLoader.Instance.CurrentSaveData.MusicEnabled = GuzikMuzyki.isOn;
		  SaverLoader.Instance.CurrentSaveData.SoundEnabled = GuzikDzwieku.isOn;
          SaverLoader.Instance.Save();
    }
}
