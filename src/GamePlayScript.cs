/*
 * Runs a single race scene. It picks and shows the boat named in PlayerPrefs, runs the intro label
 * slide, and handles pause, restart, exit and next-level buttons. When the race ends it scores the
 * run, hands out cash, stars and coin boxes, and saves the results to PlayerPrefs. Setup runs in
 * order: Awake hooks up the game-over dialog, then Start builds audio and runs PauseCheck, which
 * goes as far as its first yield before Start continues. From there, iTween completion callbacks
 * chain into f1 and then f2, which marks the race as started. Results are all written by
 * SetGameOverWithCrash, keyed by the scene index minus four.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using Prime31;

public class GamePlayScript : MonoBehaviour {    
	public GameObject selectedCar{get; private set;}
	private GameTimer gameTimer { get { return GetComponent<GameTimer>(); } }
	private GameObject prefab_timer;

	private GameObject prefab_game_timer;
	private GUISkin skin_font;

	/// <summary>
	/// These flags are static so other scripts can read them without a reference, and they survive
	/// scene loads, which is why ResetGame clears them on every level start.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;

	public Camera MainCamera;
	private SmoothFollowPlayer smoothFollowScript;
	private CarController boat;
	private ArrayList cars_array;
	private int totalcash;
	private int totalcoins;
	private int highscore;
	private int level;
	private bool isGameStarted;
	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	private SpritesheetAnimation lifebar;
	private Texture2D bg_transparent;

	
	public GameObject loading;
	public GameObject GameOverDialogue;
	public Sprite timeup;
	public Sprite crashed;
	public Sprite Completed; 
	public GameObject Cashshow;
	public GameObject Timeshow;
	public GameObject Mainmenu;
	public GameObject Restart;
	public GameObject Next;
	public Camera hcamera;
	public GameObject deductionMoney;
	RaycastHit hit;
	[HideInInspector]
	public static bool StopSteer;
	public GameObject leaderBoard;
	public GameObject submitScore;
	public Camera Maincam;
	//////////////////////////////////////////////////Quest Mode
	public float GameplayTimer;
	public GameObject pauseBtn;
	
	public GameObject FM_pauseScreen;
	public GameObject CM_pauseScreen;
	public GameObject LvlFailed1_Screen;
	public GameObject LvlFailed2_Screen;
	public GameObject LevelSucceed_Screen;
	
	public GameObject LvlObj1_Screen;
	public GameObject LvlObj2_Screen;
	public GameObject LvlObj3_Screen;
	
	public TextMesh Kills_text;
	public TextMesh Timer_text;
	public TextMesh Cash_text;
	
	public GameObject Car1_body;
	public GameObject Car2_body;
	public GameObject Car3_body;		
		
	AudioClip sound_ignition;
	AudioClip sound_ring;
	AudioClip gp_ring;
	AudioClip sound_win;
	AudioClip sound_fail;
	AudioClip sound_star;
	AudioClip sound_touch;	
	AudioClip sound_crash;
	AudioClip sound_coinMixer;
		

	AudioSource soundRing;
	AudioSource gamePlay;
	
	/// <summary>
	/// Static, so the count carries over a scene reload unless PauseCheck resets it; that reset
	/// only happens for scenes 9 to 23.
	/// </summary>
	public static int life=5;
	int score;
	
	/// <summary>
	/// Each array has twenty entries indexed by scene index minus four, so scenes 4 to 23 map to
	/// slots 0 to 19, and any other scene would fall outside the arrays.
	/// </summary>
	int[] Level_BestTime;
	int[] Level_WorstTime;
	int[] CoinDelay_Array;
	
	GameObject label;
	
	/// <summary>
	/// Selects what GUI_CarUnlock draws: 1 is the unlock offer, 2 is the use-it prompt after
	/// buying, and any other value draws only the dimmed background.
	/// </summary>
	int showUnlockDialog = 0;
	bool showHintDialog = false;
	Texture2D texture_dialog_carUnlock ;
	Texture2D texture_dialog_carHint;
	Texture2D texture_Bike;
	
	Texture2D texture_dialog_sureUnlock;
	
	Texture2D texture_dialog_useit;
	
	GUISkin button_Ok;
	GUISkin button_Dismiss;
	GUISkin button_UnlockIt;
	GUISkin button_GetIt;
	GUISkin button_UseIt;
	GUISkin button_Later;
	GUISkin skin_font_hint;
	
	int unlockedCash;
	int unlockedCoins;
	string unlockedName;
	UnlockCarDialog unlockCarDialog;
	int totalCars = 5;
	
	/// <summary>
	/// Hooks the game-over dialog's button and star events to this object's handlers before any
	/// Start runs, and caches the menu skin whose label size PauseCheck later scales.
	/// </summary>
	public void Awake ()
	{
		lifebar = (SpritesheetAnimation)transform.gameObject.GetComponent("SpritesheetAnimation");

		gameOverDialog = new GameOverDialog();
		gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		gameOverDialog.Button_Next_OnClick += Button_Next_OnClick;
		gameOverDialog.Audio_Star += Audio_Star;

		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
	}
	
	/// <summary>
	/// Clears the static end-of-race flags and reloads banked cash. It runs after PauseCheck has
	/// already set totalcash from the "score" key, so the "cash" value is the one that stays.
	/// </summary>
	void ResetGame ()
	{
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		totalcash = PlayerPrefs.GetInt("cash", 0);
		totalcoins = 0;
		
		isGameStarted = false;
	}
	
	/// <summary>
	/// Each call attaches a new AudioSource to this object, so two calls give two independent
	/// sources. The two clips are loaded here as a side effect, after the clip argument has already
	/// been read by the caller.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource source = (AudioSource)gameObject.AddComponent("AudioSource");
		
		sound_ring = (AudioClip)Resources.Load("Sounds/ring", typeof(AudioClip));
		gp_ring = (AudioClip)Resources.Load("Sounds/GP", typeof(AudioClip));
		
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume = vol;
		return source;
	}
	
	/// <summary>
	/// Only acts in quest mode. It points the follow camera at t for five seconds, then
	/// AssignCarToCamera moves it back to the object named by "selected_car".
	/// </summary>
	public void AssignTargetToCamera(Transform t)
	{
		if(GameController.QuestMode)
		{	
			print("gps executed");
			GameObject.Find("MainCamera").GetComponent<SmoothFollowPlayer>().target = t;
			Invoke("AssignCarToCamera",5);
		}
	}
	public void AssignCarToCamera()
	{
		print("assigning car to camera");
			GameObject.Find("MainCamera").GetComponent<SmoothFollowPlayer>().target = GameObject.Find(PlayerPrefs.GetString("selected_car")).transform;
	}
	/// <summary>
	/// Applies the texture path chosen on the selection screen to the second material slot of
	/// whichever of the three body objects matches "selected_car". Any other name changes nothing.
	/// </summary>
	void LoadTextures()
	{
		if(PlayerPrefs.GetString("selected_car")=="boat1")
		{
			print("en 1");
			Car1_body.renderer.materials[1].mainTexture = (Texture)Resources.Load(CarSelection_crazyDriver.CurrentCar_texture);
		}
		else if(PlayerPrefs.GetString("selected_car")=="boat2")
		{
			print("en 2");
			Car2_body.renderer.materials[1].mainTexture =(Texture)Resources.Load(CarSelection_crazyDriver.CurrentCar_texture);
		}
		else if(PlayerPrefs.GetString("selected_car")=="boat3")
		{
			print("en 3");
			Car3_body.renderer.materials[1].mainTexture =(Texture)Resources.Load(CarSelection_crazyDriver.CurrentCar_texture);
		}
		
		print("ct get " + CarSelection_crazyDriver.CurrentCar_texture);
		
	}
		
	/// <summary>
	/// Despite the name, this is the per-level setup. Everything before the final yield runs inside
	/// the StartCoroutine call in Start, so selectedCar, the sounds and the label exist before
	/// LoadTextures and the rest of Start run.
	/// </summary>
	IEnumerator PauseCheck()
	{
		luggageColl.rotateCam = false;
		level = Application.loadedLevel;
		
		label = GameObject.Find("Label");
		GUITexture texture = (GUITexture)label.GetComponent(typeof(GUITexture));
		// Scene index minus three picks the title texture, so scene 4 loads "Names/l1".
		texture.texture = (Texture2D)Resources.Load("Names/l" + (level-3), typeof(Texture2D));
	
		// Times are in seconds per level slot. SetGameOverWithCrash multiplies the best and worst
		// values by four to get the star thresholds, and uses the raw worst value for the time
		// bonus.
		Level_BestTime = new int[] {15,18,20,23,18,18,25,20,26,19,34,42,30,42,42,32,23,28,44,34};
		Level_WorstTime = new int[] {30,30,30,120,60,30,50,50,55,35,50,50,60,120,120,120,60,60,120,120};
		CoinDelay_Array = new int[] {10,10,10,10,10,17,20,17,18,15,23,21,20,21,30,35,18,20,27,27};
	
		string carName = PlayerPrefs.GetString("selected_car");
		
		Screen.orientation = ScreenOrientation.LandscapeLeft; 
			
		PlayerPrefs.SetFloat("gametime", 2000); 
		
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));

		// The boat is matched by object name against the "selected_car" key. The matching boat is
		// fetched again by name because GameObject.Find only returns active objects.
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Boats");
		
		// All boats except the selected one are disabled
		foreach(GameObject car in cars)
		{
			if(car.name == carName)
			{
				selectedCar = GameObject.Find(carName);
			}else{
				car.SetActive(false);
			}
		}
		
		// "selected_car" must name one of the tagged boats; otherwise selectedCar stays null and
		// this line throws. Parenting this object to the boat makes the sounds it plays follow the
		// boat.
		selectedCar.SetActive(true);
		this.gameObject.transform.position = selectedCar.transform.position;
		this.gameObject.transform.parent = selectedCar.transform;
		transform.gameObject.AddComponent(typeof(AudioSource));
		transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
		
		// Initializing
		cars_array = new ArrayList();
		totalcash = PlayerPrefs.GetInt("score", 0);
		totalcoins = 0;
		PlayerPrefs.SetInt("car1", 1);		
		
		transform.gameObject.AddComponent("SpritesheetAnimation");
		
		if((lifebar)){
			lifebar.SetActive(false);
		}
		// Scenes 9 to 13 start with five lives and scenes 14 to 23 with three. DecreaseLife uses
		// the same 9 to 23 range, so lives are only counted there.
		if(level>8&&level<=23){
		life=5;
		  	if(level>13){
				life=3;
			}
		}
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		
		ResetGame();
		transform.tag = "GamePlay";
					
		// Slides the title label in. When it arrives, iTween calls f1 on this object, which starts
		// the countdown to race start.
		iTween.MoveTo(label,iTween.Hash("x",Utils.getX(0.2f),"easetype","easeInOutBack","loopType","none","oncomplete","f1","oncompletetarget",transform.gameObject ));
		skin_font.label.fontSize = (int)Utils.getY(20f);	

		yield return null;
	}
	
	
	void Start ()
	{
		// timeScale persists across scene loads, and pause and level-end screens set it to zero,
		// so it is reset here before anything depends on scaled time.
		Time.timeScale = 1;
		soundRing = getAudioSource(sound_ring, false, true, 1f);
		gamePlay = getAudioSource(gp_ring, true, true, 1f);
		gamePlay.loop = true;
		// The ring clip is loaded only inside the first getAudioSource call, after it was handed on.
		soundRing.clip = sound_ring;

		soundRing.Play();

		// The coroutine's setup finishes synchronously up to its yield, so the lines after this
		// can rely on selectedCar and the loaded clips.
		StartCoroutine(PauseCheck());
		pauseBtn.GetComponent<DialogButton>().TouchDown_Click_Event+=PauseBtnClickListener;
		
		LoadTextures();
		print("loading set to true");
		loading.SetActive(true);
		// Hides the loading overlay after two seconds of scaled time. If timeScale is zero the
		// wait does not advance.
		StartCoroutine(Deactivate_Loading(2));
		if(GameController.QuestMode==false)
		{
			Rotation rotate=GameObject.Find(PlayerPrefs.GetString("selected_car")).GetComponent<Rotation>();
			rotate.ReAppearSteering(3);
			GetComponent<GameController>().Try_InstantiateTimer(3);
		}
		if(Application.platform == RuntimePlatform.Android)
		{
			// Shows an interstitial only when the stored "Ads" counter is odd, then makes it even.
			// A counter of 3 shows an ad and becomes 4, so later starts show none until something
			// else makes it odd again.
			int ad= PlayerPrefs.GetInt("Ads");
			if((ad%2) == 1)
			{
			print("Chartboost - Gameplay"); 
			CBExternal.showInterstitial( CBLocation.Default);
			ad=ad+1;
			PlayerPrefs.SetInt("Ads",ad);
			}
		}
	}
	/// <summary>
	/// Opens the quest-mode or free-mode pause panel, then freezes scaled time and hides the
	/// steering control. Whatever closes the panel has to restore timeScale.
	/// </summary>
	void PauseBtnClickListener(GameObject sender)
	{
		if(GameController.QuestMode)
		{
			print("en 1");
			CM_pauseScreen.SetActive(true);
		}
		else
		{
			print("en 2");
			FM_pauseScreen.SetActive(true);
		}
		Time.timeScale=0;
		DisappearSteering();
	}

	IEnumerator Deactivate_Loading(float delay)
	{
		yield return new WaitForSeconds(delay);
		print ("print delay");
		loading.SetActive(false);
	}

	void DisappearSteering()
	{
		Rotation rotate=GameObject.Find(PlayerPrefs.GetString("selected_car")).GetComponent<Rotation>();
		rotate.DisappearSteering();
	}
	/// <summary>
	/// Types 1 and 2 show the two failure screens and 3 the success screen. Every type, including
	/// unknown ones, still hides steering and freezes time.
	/// </summary>
	public void TerminateLevel(int type)
	{
		switch(type)
		{
			case 1:
				LvlFailed1_Screen.SetActive(true);
				break;
			case 2:
				LvlFailed2_Screen.SetActive(true);
				break;
			case 3:
				LevelSucceed_Screen.SetActive(true);
				break;
			default:
				break;
		}
		DisappearSteering();
		Time.timeScale = 0;
	}
	public	void ShowObjectiveScreen(int type)
	{
		switch(type)
		{
			case 1:
				LvlObj1_Screen.SetActive(true);
				break;
			case 2:
				LvlObj2_Screen.SetActive(true);
				break;
			case 3:
				LvlObj3_Screen.SetActive(true);
				break;
			default:
				print("-- INVALID CASE NUMBER FOR OBJECTIVE SCREEN -- ");
				break;
		}
	}
	/// <summary>
	/// Called by iTween when the intro slide finishes. It queues the slide-out with a two-second
	/// delay that ends in f2, plays ignition, and keeps the car held by sending isGameStarted
	/// false.
	/// </summary>
	public void f1()
	{
		iTween.MoveTo(label,iTween.Hash("x",Utils.getX(2),"easetype","easeInOutBack","delay",2f,"oncomplete","f2","oncompletetarget",transform.gameObject ));
		
		audio.PlayOneShot(sound_ignition);
		
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted", false);
		
		ResumeGame();
	
	}
	
	/// <summary>
	/// Runs once the label has left the screen. Only now does the car receive isGameStarted true
	/// and steering get enabled, so input is ignored during the whole intro.
	/// </summary>
	void f2()
	{
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted", true);
		Rotation.stopsteer = true;
		isGameStarted = true;
	}
	
	void Coin_Tick (int coins)
	{
		totalcoins = coins;
	}
	void Audio_Star()
	{
		audio.PlayOneShot(sound_star);
	}
	/// <summary>
	/// Only scenes 9 to 23 count lives. It returns true once lives reach zero, and keeps returning
	/// true on later calls because life is not decremented below zero. Other scenes always return
	/// false.
	/// </summary>
	bool DecreaseLife()
	{
		if(level > 8 && level<=23)
		{
			if(life>0)
			{
				life--;
				lifebar.Animate(4,prefab_timer);
				
			}
			if(life <= 0)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Loads the next build index, so the scene order in the build settings defines level order.
	/// </summary>
	void Button_Next_OnClick ()
	{
		Play_ButtonClickSound();
	
		gameOverDialog.Hide();

		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	/// <summary>
	/// After the race ends this reloads the current scene, unfreezing the car first. Mid-race it
	/// swaps the pause dialog for the restart confirmation instead.
	/// </summary>
	void Button_Restart_OnClick ()
	{
		Play_ButtonClickSound();
		if(isGameOver == true)
		{
			gameOverDialog.Hide();
			gameTimer.Pause();
			StopGameObjects(false);
			
			Application.LoadLevel(Application.loadedLevel);
			
			
		}
		else
		{
			restartDialog.Show();
			pauseDialog.Hide();
		}
	
	}
	
	void Restart_Button_Yes_OnClick()
	{
		AudioListener.volume=100;
		Rotation.stopsteer = true;
		
		Play_ButtonClickSound();

		Application.LoadLevel(Application.loadedLevel);


		
	}
	
	void Restart_Button_No_OnClick()
	{
		Play_ButtonClickSound();
		
		restartDialog.Hide();
		pauseDialog.Show();
	}
	
	/// <summary>
	/// After the race it leaves straight for scene 0. During play it asks for confirmation through
	/// the exit dialog.
	/// </summary>
	void Button_MainMenu_OnClick ()
	{
		Play_ButtonClickSound();

		if(isGameOver == true)
		{
			// A stored "rateus" of -1 is left untouched. Any other value is counted up by one on
			// each exit to the menu.
			if(PlayerPrefs.GetInt("rateus") != -1)
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
			
			PlayerPrefs.SetInt("ad_flag", 2);
			PlayerPrefs.Save();
			
			Application.LoadLevel(0);
		}
		else
		{
			exitDialog.Show();
			
			pauseDialog.Hide();
		}
	}
	/// <summary>
	/// Unfreezes the car, restores listener volume, and clears the paused flag, in that order,
	/// before the empty ResumeGame hook runs.
	/// </summary>
	void Button_Resume_OnClick ()
	{
		Play_ButtonClickSound();
		
		Rotation.stopsteer = true;
		
		StopGameObjects(false);
		
		AudioListener.volume=100;
		pauseDialog.Hide();
		
		isGamePaused = false;
		ResumeGame();
	}
	
	void Exit_Button_Yes_OnClick()
	{
		Play_ButtonClickSound();

		if(PlayerPrefs.GetInt("rateus") != -1)
		PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
		PlayerPrefs.SetInt("ad_flag", 2);
		PlayerPrefs.Save();

	
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick()
	{
		Play_ButtonClickSound();
		
		exitDialog.Hide();
		pauseDialog.Show();
	}
	
	void PauseGame ()
	{
		gameTimer.Pause();
		
		StopGameObjects(true);
	}
	
	void ResumeGame ()
	{
	}
	
	/// <summary>
	/// Forwards the pause state by SendMessage to the boat's Rotation and CarController components.
	/// Passing true freezes them and false releases them.
	/// </summary>
	void StopGameObjects(bool stop)
	{
		selectedCar.GetComponent("Rotation").SendMessage("Pause", stop);
		
		selectedCar.GetComponent("CarController").SendMessage("Pause", stop);
	}
	void RateUs_Button_Sure_OnClick()
	{
		Play_ButtonClickSound();
	}
	void Button_Continue_OnClick()
	{
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// Started only on a crash. After three seconds of scaled time it turns the game-over sprite
	/// into the crash panel and shows the level cash, which the crash branch has already set to 0,
	/// plus the time string.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3);
		Cashshow.SetActive(true);
		audio.PlayOneShot(sound_ignition);
		
		GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
		GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
		GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f,-0.9703928f,-0.01385f);
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite = crashed;
		Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString();
		Timeshow.SetActive(true);
		Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");
	}
	 /// <summary>
	 /// Outcome 0 is a crash, 1 a completed level and 2 time up. Every outcome records the elapsed
	 /// time first, and only outcome 1 writes cash, stars, best time or unlocks.
	 /// </summary>
	 public void SetGameOverWithCrash(int outcome)
	{
		Rotation.stopsteer = false;
		GameOverDialogue.SetActive(true);
		
		int time = gameTimer.GetElapsedTime();
		
		// Time is stored both as text and split into minutes and seconds; 75 seconds gives "75
		// sec", mm 1 and ss 15.
		PlayerPrefs.SetString("time", time + " sec");
		PlayerPrefs.SetInt("mm", time/60);
		PlayerPrefs.SetInt("ss", time%60);
		
		
		Handheld.Vibrate();

			int baseScore = (Application.loadedLevel-3)*100;
			// The subtraction is done in integers and then divided as a float. In scene 10 (slot
			// 6, worst 50), a 38-second run gives 12 / 60f * 100 = 20, while a run slower than 50
			// seconds gives a negative bonus.
			float timeBonus = (Level_WorstTime[(Application.loadedLevel-4)] - time) / 60f * 100;
			
			int carVal = PlayerPrefs.GetInt("carscore");
			// Continuing the scene 10 example with three lives: 700 base + 20 time + lifeBonus[2]
			// = 100 makes 820 before the car value is added.
			int[] lifeBonus = new int[] {25,50,100,100,100,100};

			// The first five levels (scenes 4 to 8) add no life bonus. Later levels add an amount
			// from lifeBonus picked by the lives left.
			if(Application.loadedLevel-4<5)
			{
			score=(baseScore + (int)timeBonus)+carVal;
			}
			else
			{
			// life must be 1..6 to index lifeBonus. When it is zero, the smallest bonus is used so
			// the index never goes to -1.
			if(life>0)
				score = (baseScore + (int)timeBonus)+lifeBonus[life-1]+carVal;
			else
				
				score=(baseScore + (int)timeBonus)+lifeBonus[0]+carVal;
			}
			
			bool showInter = false;
		
			// The crash path tears down the follow camera and shakes the view. It then zeroes this
			// level's cash record, so wait() later displays 0.
			if(outcome == 0) // Crashed
			{
				audio.PlayOneShot(sound_crash);
				
				
				iTween.ShakeRotation(gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f));
			iTween.ShakePosition(gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.5f));
			selectedCar.GetComponent("CarController").SendMessage("isGameStarted", false);
			iTween.PunchPosition(Maincam.gameObject, iTween.Hash("amount", new Vector3(0,0,10), "time", 3f));
			Destroy(Maincam.gameObject.GetComponent<SmoothFollowPlayer>());
			StartCoroutine("wait");
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
				
			StopGameObjects(true);
			isCrashed = true;
			
			isGameOver = true;
			audio.PlayOneShot(sound_fail);
			
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4), 0);
			
			PlayerPrefs.Save();
			
			showInter = true;
		
		
			}else if(outcome == 1) // Completed
			{
				StopGameObjects(true);
				selectedCar.GetComponent("CarController").SendMessage("isGameStarted", false);
				
				GameOverDialogue.GetComponent<SpriteRenderer>().sprite = Completed;
				GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
		
				GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
				// Child 1 of the dialog is only turned on before scene 23. On the last scene child
				// 2 is moved to the same position the fail panels use instead.
				if(Application.loadedLevel<23)
				{
				GameOverDialogue.transform.GetChild(1).gameObject.SetActive(true);
				}
				else
				{
			GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f,-0.9703928f,-0.01385f);
				}	
							
			// Banked cash grows by ten times the score, so the 820 example adds 8200.
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash")+(score*10));

			// Unlocks the next level only when the stored progress is not already past it.
			// Finishing scene 10 (level 7) raises "levels" to 8 only if it was 7 or less.
			if(PlayerPrefs.GetInt("levels", 1) <= Application.loadedLevel-3)
					PlayerPrefs.SetInt("levels", Application.loadedLevel-3+1);
		
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4), (score*10));

			PlayerPrefs.Save();
			isGameOver = true;
			isCrashed = false;

		    // Continuing scene 10: best 25 and worst 50 give limits of 100 and 200 seconds. That
		    // means three stars up to 100, two up to 150, and the last branch beyond 150.
		    int bestTimeLimit = 4 * Level_BestTime[level-4];
		    int worstTimeLimit = 4 * Level_WorstTime[level-4];
			
			// -1 means no time was ever saved for this slot, so the first completion is stored as
			// is. After that, only a faster time replaces it.
			if(PlayerPrefs.GetInt("time_level"+(Application.loadedLevel-4),-1) == -1)
			{
				PlayerPrefs.SetInt("time_level"+(Application.loadedLevel-4), time);
				PlayerPrefs.Save();
			}
			
			if(time < PlayerPrefs.GetInt("time_level"+(Application.loadedLevel-4),0))
			{
				PlayerPrefs.SetInt("time_level"+(Application.loadedLevel-4), time);
				PlayerPrefs.Save();
			}
			
			if(time <= bestTimeLimit)
			{
			
				Cashshow.SetActive(true);
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString();
				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");
				// The bonus coins need slot 5 or above, at least one coin reported through
				// Coin_Tick, and a stored box tier below this one. Because the tier is saved,
				// repeating the same result never pays out twice.
				if(((level-4) >= 5)&& PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4), 0) < 3 && totalcoins >= 1)
						{
							PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4), 3);
							PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4), 300);
							PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+300);
						}
				
				if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4), 0) < 3)
					PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4), 3);
				
			}
			else if(time <= bestTimeLimit + ((worstTimeLimit-bestTimeLimit)/2))
			{
				Cashshow.SetActive(true);
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString();
				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");
				if(((level-4) >= 5)&& PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4), 0) < 2 && totalcoins >= 1)
						 {
							PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4), 2);
							PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4), 200);
							PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+200);
						}
					
						 
				if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4), 0) < 2)
					PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4), 2);
			}
			else if(time > bestTimeLimit + ((worstTimeLimit-bestTimeLimit)/2))
			{
				Cashshow.SetActive(true);
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString();
				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");
				if(((level-4) >= 5)&& PlayerPrefs.GetInt("box_level"+(Application.loadedLevel-4), 0) < 1 && totalcoins >= 1)
						{
							PlayerPrefs.SetInt("box_level"+(Application.loadedLevel-4), 1);
							PlayerPrefs.SetInt("coins_level"+(Application.loadedLevel-4), 100);
							PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+100);
						}
					
				
				if(PlayerPrefs.GetInt("level_star"+(Application.loadedLevel-4), 0) < 2)
					PlayerPrefs.SetInt("level_star"+(Application.loadedLevel-4), 1);
			}
			
			PlayerPrefs.Save();
			
			showInter = true;
			audio.PlayOneShot(sound_win);
				}
		else if(outcome == 2) // Time up
		{
			
			selectedCar.GetComponent("CarController").SendMessage("isGameStarted", false);
			
			GameOverDialogue.GetComponent<SpriteRenderer>().sprite = timeup;
			GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
		
			GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f,-0.9703928f,-0.01385f);
			StopGameObjects(true);
			
			PlayerPrefs.SetInt("cash_level"+(Application.loadedLevel-4), 0);
			
			
			PlayerPrefs.Save();
			
			audio.PlayOneShot(sound_fail);
			Cashshow.SetActive(true);
			Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString();
			
			Timeshow.SetActive(true);
			Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");
			
			
			showInter = true;
		}
		// On Android this only writes a log line; no ad call is made here.
		if(showInter)
		{
			if(Application.platform == RuntimePlatform.Android){
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		}
		
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Menu objects are hit-tested every frame by casting a ray from hcamera through the pointer. A
	/// click runs the handler whose object the collider belongs to, and the checks are independent
	/// ifs.
	/// </summary>
	void Update()
	{
		Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if(Input.GetMouseButtonDown (0))
			{
				if(hit.collider.gameObject == Restart)
				{
					Button_Restart_OnClick();
				}
				if(hit.collider.gameObject == Mainmenu)
				{
					Button_MainMenu_OnClick();
				}
				if(hit.collider.gameObject == Next)
				{
					Button_Next_OnClick();
				}
				if(hit.collider.gameObject == leaderBoard)
				{
				Play_ButtonClickSound();
					
					button_Leaderboard();
				}
			}
		}
	}
	void button_Leaderboard() 
	{
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
		}
		
	}
	
	/// <summary>
	/// Instantiates the timer prefab at the origin and sets its duration before returning it.
	/// prefab_timer has to be assigned before this is called.
	/// </summary>
	GameTimer CreateTimer (int duration)
	{
		
		GameObject g = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		
		GameTimer t = (GameTimer)g.GetComponent("GameTimer");
		
		t.SetTimeDuration(duration);
		
		return t;
	}
	/// <summary>
	/// The penalty applies only when banked cash is above 500. The running total and the stored
	/// value both drop by 500, and the badge animation plays.
	/// </summary>
	public void CalculateMoney()
	{
		if(PlayerPrefs.GetInt("cash") > 500)
		{
			audio.PlayOneShot(sound_crash);
			deductionMoney.SetActive(true);
		
		// This is the first step of a three-step chain: scale to 0.4, then Disappear scales to
		// 0.6, then resetScale hides the badge. Each step is started by the previous step's iTween
		// oncomplete.
		iTween.ScaleTo(deductionMoney.gameObject, iTween.Hash("scale",new Vector3(0.4f,0.4f,0.4f),"time", 0.5f, "oncomplete", "Disappear","oncompletetarget",gameObject));
		
		totalcash = totalcash - 500;
		
		PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 500);
		}
	}
	
	void resetScale()
	{
		deductionMoney.SetActive(false);
	}
	void Disappear()
	{
	iTween.ScaleTo(deductionMoney.gameObject, iTween.Hash("scale",new Vector3(0.6f,0.6f,0.6f),"time", 0.5f, "oncomplete", "resetScale","oncompletetarget",gameObject));
	}
	/// <summary>
	/// Decides whether to offer a stronger boat for the upcoming levels. Either way the car is
	/// paused. With no hint, the label slide restarts so f1 and f2 run the race start again.
	/// </summary>
	void LoadHintDialog()
	{
		texture_Bike = null;

		skin_font_hint = (GUISkin)Resources.Load("GUISkins/Hint/Skin_Font", typeof(GUISkin));
		skin_font_hint.label.fontSize = (int)Utils.getX(20f);
		
		int levelIndex = Application.loadedLevel-4;
		// The last character of the boat name is parsed as its number, so "boat2" gives 2. A name
		// not ending in a digit makes int.Parse throw.
		int carid = int.Parse(selectedCar.name[selectedCar.name.Length -1] + "");
		
		
		
		// Slots 5 to 9 hint when the car number is below 2, slots 10 to 16 when it is below 3, and
		// slots above 16 when it is below 4. Only the first matching branch runs.
		if(carid < 2 && levelIndex>4 && levelIndex<=9)
		{
		texture_Bike = (Texture2D)Resources.Load("Help/bus2", typeof(Texture2D));
			showHintDialog = true;
			
		}else if(carid < 3 && levelIndex>9 && levelIndex<=16)
		{
		texture_Bike = (Texture2D)Resources.Load("Help/bus3", typeof(Texture2D));
			showHintDialog = true;
		}
		else if(carid < 4 && levelIndex>16)
		{
		texture_Bike = (Texture2D)Resources.Load("Help/bus4", typeof(Texture2D));
			showHintDialog = true;
		}
		
		
		
		// When a hint is shown, the label is not moved; GUI_CarHint's OK button restarts the slide
		// instead.
		if(showHintDialog == true)
		{
			button_Ok = (GUISkin)Resources.Load("GUISkins/Hint/CarHint/Button_Ok", typeof(GUISkin));
			button_GetIt = (GUISkin)Resources.Load("GUISkins/Hint/CarHint/Button_GetIt", typeof(GUISkin));
			
			
			texture_dialog_carHint =(Texture2D)Resources.Load("Help/dialog_can_hint", typeof(Texture2D));

				PauseGame();
			
			PlayerPrefs.SetInt("level_play_count"+this.level,0);
		}
		else
		{
			PauseGame();
			

			// The label is reset to 0.2 before the tween, which then targets the screen position
			// computed from that same 0.2.
			float labelPosX=0.2f;
			label.transform.localPosition = new Vector3(labelPosX, label.transform.localPosition.y, label.transform.localPosition.z); 		
			iTween.MoveTo(label, iTween.Hash("x", Utils.getX(labelPosX), "easetype", "easeInOutBack", "loopType", "none", "oncomplete", "f1", "oncompletetarget", gameObject));
		}
	}
	
	void loadCarUnlockDialog()
	{
	}
	/// <summary>
	/// Spends the stored price of the unlocked car. Both totals are clamped to zero before saving,
	/// and the field is set to zero too, so a shortfall never stores a negative balance.
	/// </summary>
	public void UnlockCar_Yes_OnClick()
	{
		audio.PlayOneShot(sound_coinMixer);
		PlayerPrefs.SetInt(unlockedName, 1);
		totalcash = totalcash - unlockedCash;
		totalcoins = totalcoins - unlockedCoins;
		
		PlayerPrefs.SetInt("cash", (totalcash < 0)? totalcash = 0: totalcash);
		PlayerPrefs.SetInt("coins", (totalcoins < 0)? totalcoins = 0: totalcoins);
		
		PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("checkCarUnlock_car"), 1);
		
		// Switching to state 2 makes the next GUI_CarUnlock pass draw the use-it prompt instead of
		// the offer.
		showUnlockDialog = 2; // Show Use It GUI
		
		PlayerPrefs.Save();
		
		unlockCarDialog.Hide();
	}
	
	public void UnlockCar_No_OnClick()
	{
		unlockCarDialog.Hide();
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// Centres the dialog by halving its scaled size; the background texture's size is used even in
	/// state 2, where a different texture is drawn.
	/// </summary>
	void GUI_CarUnlock()
	{
		float texture_width = (Utils.getX(texture_dialog_carUnlock.width)/2);
		float texture_height = Utils.getY(texture_dialog_carUnlock.height)/2;
		
		float dialog_OffsetX = Screen.width/2-texture_width;
		float dialog_OffsetY = Screen.height/2-texture_height;
		
		GUI.DrawTexture(new Rect(0 ,0 ,Screen.width, Screen.height), bg_transparent);
		
		// Both states offer a Dismiss button that moves on to the next scene without changing the
		// selected boat.
		if(showUnlockDialog == 1)// Unlock Dialog
		{
			GUI.DrawTexture(new Rect(dialog_OffsetX, dialog_OffsetY, Utils.getX(texture_dialog_carUnlock.width), Utils.getY(texture_dialog_carUnlock.height)), texture_dialog_carUnlock);
		
		GUI.DrawTexture(new Rect(dialog_OffsetX + Utils.getX(40f), dialog_OffsetY + Utils.getY(70f), Utils.getX(texture_Bike.width), Utils.getY(texture_Bike.height)), texture_Bike);
			
			// Dismiss Button
			GUI.skin = button_Dismiss;
			if(GUI.Button(new Rect(dialog_OffsetX + Utils.getX(230), dialog_OffsetY + Utils.getY(280), Utils.getX(button_Dismiss.button.active.background.width), Utils.getY(button_Dismiss.button.active.background.height)), string.Empty))
			{
				Play_ButtonClickSound();	
				
				Application.LoadLevel(Application.loadedLevel+1);
			}
			
			// Unlock Button
			GUI.skin = button_UnlockIt;
			if(GUI.Button(new Rect(dialog_OffsetX + Utils.getX(80), dialog_OffsetY + Utils.getY(280), Utils.getX(button_UnlockIt.button.active.background.width), Utils.getY(button_UnlockIt.button.active.background.height)), string.Empty))
			{
				
				Play_ButtonClickSound();
				showHintDialog = false;
				unlockCarDialog.Show();
			}
			
			GUI.skin = skin_font_hint;
			GUI.Label(new Rect(dialog_OffsetX + Utils.getX(280), dialog_OffsetY + Utils.getY(100), 200, 100), unlockedCash + string.Empty);
			GUI.Label(new Rect(dialog_OffsetX + Utils.getX(280), dialog_OffsetY + Utils.getY(145), 200, 100), unlockedCoins + string.Empty);
			
		}else if(showUnlockDialog == 2) // Use It Dialog
		{
			
			GUI.DrawTexture(new Rect(dialog_OffsetX, dialog_OffsetY, Utils.getX(texture_dialog_useit.width), Utils.getY(texture_dialog_useit.height)), texture_dialog_useit);
			
			// Dismiss Button
			GUI.skin = button_Dismiss;
			if(GUI.Button(new Rect(dialog_OffsetX + Utils.getX(240), dialog_OffsetY + Utils.getY(270), Utils.getX(button_Dismiss.button.active.background.width), Utils.getY(button_Dismiss.button.active.background.height)), string.Empty))
			{
				Play_ButtonClickSound();	
				
				Application.LoadLevel(Application.loadedLevel+1);
			}
			
			// Use It Button
			GUI.skin = button_UseIt;
			if(GUI.Button(new Rect(dialog_OffsetX + Utils.getX(70), dialog_OffsetY + Utils.getY(270), Utils.getX(button_UnlockIt.button.active.background.width), Utils.getY(button_UnlockIt.button.active.background.height)), string.Empty))
			{
				
				Play_ButtonClickSound();
				showHintDialog = false;
				
				Debug.Log(PlayerPrefs.GetInt("checkCarUnlock_car"));
				// Copies the pending boat's saved choices into the live keys read by the next
				// level, and saves them before loading that scene.
				PlayerPrefs.SetString("selected_car",PlayerPrefs.GetString("checkCarUnlock_selected_car") );
				
				PlayerPrefs.SetInt("steer",PlayerPrefs.GetInt("checkCarUnlock_steer") );
				PlayerPrefs.SetInt("engine",PlayerPrefs.GetInt("checkCarUnlock_engine") );
				PlayerPrefs.SetInt("carscore",PlayerPrefs.GetInt("checkCarUnlock_carscore") );
				PlayerPrefs.SetInt("fourwheeldrive",PlayerPrefs.GetInt("checkCarUnlock_fourwheeldrive") );
				PlayerPrefs.Save();
				
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}
		
	}
	
	/// <summary>
	/// Draws the hint dialog centred over a dimmed full-screen background, with the suggested boat
	/// image inside it.
	/// </summary>
	void GUI_CarHint()
	{
		float texture_width = (Utils.getX(texture_dialog_carHint.width)/2);
		float texture_height = Utils.getY(texture_dialog_carHint.height)/2;
		
		float dialog_OffsetX = Screen.width/2-texture_width;
		float dialog_OffsetY = Screen.height/2-texture_height;
		
		
		GUI.DrawTexture(new Rect(0 ,0 ,Screen.width, Screen.height), bg_transparent);
		
		GUI.DrawTexture(new Rect(dialog_OffsetX, dialog_OffsetY, Utils.getX(texture_dialog_carHint.width), Utils.getY(texture_dialog_carHint.height)), texture_dialog_carHint);
		
		
		GUI.DrawTexture(new Rect(dialog_OffsetX + Utils.getX(100), dialog_OffsetY + Utils.getY(170), Utils.getX(texture_Bike.width), Utils.getY(texture_Bike.height)), texture_Bike);
		
		GUI.skin = button_Ok;
		// Closing the hint clears both dialog states and slides the label in again, so f1 and then
		// f2 restart the race start sequence.
		if(GUI.Button(new Rect(Screen.width/2-Utils.getX(button_Ok.button.active.background.width)/2, dialog_OffsetY + Utils.getY(240), Utils.getX(button_Ok.button.active.background.width), Utils.getY(button_Ok.button.active.background.height)), string.Empty))
		{
			Play_ButtonClickSound();
			
			showHintDialog = false;
			showUnlockDialog = 0;
			
			iTween.MoveTo(label, iTween.Hash("x", Utils.getX(0.2f), "easetype", "easeInOutBack", "loopType", "none", "oncomplete", "f1", "oncompletetarget", gameObject));
		}
		
	}
	
	/// <summary>
	/// Every menu handler plays its click through this method, using the clip loaded in PauseCheck.
	/// </summary>
	void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
