using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour
{
	
	private RateUsDialog rateusDialog;
	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;
	public GUISkin skin_mainmenu_music;
	public GUISkin skin_mainmenu_sound;
	public GUISkin skin_mainmenu_play;
	public GUISkin skin_mainmenu_coinshop;
	public GUISkin skin_mainmenu_help;
	public GUISkin skin_mainmenu_more;
	public GUISkin skin_mainmenu_topapps;
	private bool trig = false;
	private float time = 0f;
	public AudioClip sound_touch;
	public static bool disableButtons = false;
	public AudioSource mainmenuSource;
	
	public Texture2D light1;
	public AudioClip Menubackground;
	public AudioClip soundvocal;
	private GameObject PlayButton;
	public GameObject rateusBtn;
	public GameObject MoreButton;
	private GameObject TopappsButton;
	private GameObject leaderboard;
	
	public GameObject drivingstyle;
	public GameObject tilt;
	public GameObject steering;
	public GameObject settings;
	public GameObject MusicButton;
	
	public Sprite OffImage;
	public Sprite OnImage;
	
	bool SoundPlay;
	
	
	
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	public Transform Car;
	bool start_carAnimation;
	float speed;
	float Rotated;
	Transform carChild;
	
	float TimeGone;
	bool toldToRun;
	public GameObject[] people;
    void Awake()
	{
		carChild = Car.GetChild(0);
	}
	void OnApplicationQuit()
    {
	}
	void UnlockAll()
	{
		PlayerPrefs.SetInt("levels",20);
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt("car"+i,1);
		}	
		PlayerPrefs.SetInt("unlock_all",1);
		PlayerPrefs.Save();
	}
	
	// Use this for initialization
	void Start ()
	{
		
		DontDestroyOnLoad(GameObject.Find("Chartboost"));
		
		if(Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		
		if(PlayerPrefs.GetInt("steering")==0)
		{
			PlayerPrefs.SetInt("steering",0);
		}
		
		if(PlayerPrefs.GetInt("steering")==1)
		{
			PlayerPrefs.SetInt("steering",1);
		}
		
		UnlockAll();
		
		
		mainmenuSource = gameObject.AddComponent<AudioSource>();
		mainmenuSource.clip = Menubackground;
		mainmenuSource.loop = true;
		mainmenuSource.playOnAwake = true;
		mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
		audio.Play();
		
		AdNetworkID_Android.LoadAdNetworks ();
		AdMob.showInterstitial();
		
		disableButtons = false;
		
		Screen.orientation = ScreenOrientation.Landscape;
		
		rateusDialog = null;
		rateusDialog = new RateUsDialog ();
		rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
		rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;
		if(PlayerPrefs.GetInt("rateus") > 0)
		{
			rateusDialog.Show();
			disableButtons = true;
		}
		
		PlayerPrefs.SetInt("Ads", 1);
		PlayerPrefs.Save();	
		PlayButton = GameObject.Find("PlayButton");
		
		PlayButton.GetComponent<DialogButton>().TouchDown_Click_Event += Play_ButtonClick;

		rateusBtn= GameObject.Find("RateUsBtn");

		rateusBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RateUs_BtnClickListener;

		MoreButton.GetComponent<DialogButton>().TouchDown_Click_Event += More_ButtonClick;
		
		TopappsButton = GameObject.Find("TopappsButton");
		
		leaderboard = GameObject.Find("LeaderBoard");
		
		
		
	}
	
	public void f1()
	{
				
	}
	private void Play_ButtonClick(GameObject sender)
	{
		
		audio.PlayOneShot(sound_touch);
		Application.LoadLevel("ModeSelection_crazyDriver");
		
	}
	private void Feedback_ButtonClick()
	{
		audio.PlayOneShot(sound_touch);
		Play_ButtonClickSound(); 
#if UNITY_ANDROID
		// Get the object of primary class.
		AndroidJavaObject feedbackActivity ;
		AndroidJavaClass feedbackClass;
		feedbackClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		
		// Get the singleton instance.
		feedbackActivity = feedbackClass.CallStatic<AndroidJavaObject>("instance");
#endif
	}
	void button_Leaderboard()
	{
		Play_ButtonClickSound(); 
#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android && Application.isEditor == false)
		{
		}
#endif
	}

	private void RateUs_BtnClickListener(GameObject sender)
	{
		
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
		private void More_ButtonClick(GameObject sender)
	{
		print("more apps btn clicked");
		Play_ButtonClickSound();
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	
	private void Store_ButtonClick()
	{
		Play_ButtonClickSound();
		Application.LoadLevel(3);
	}
	
	private void Topapps_ButtonClick()
	{
		Play_ButtonClickSound(); 
#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			LeadBoltWrapper.LoadOfferWall();
		}
		
#endif
	}
	
	RaycastHit hit;
	void Update()
	{
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			if(hit.collider.gameObject == settings)
			{
				drivingstyle.SetActive(true);
				disableButtons = true;
			}
			if(hit.collider.gameObject == steering)
			{
				PlayerPrefs.SetInt("steering",0);
				disableButtons = false;
				drivingstyle.SetActive(false);
			}
			if(hit.collider.gameObject == tilt)
			{
				PlayerPrefs.SetInt("steering",1);
				disableButtons = false;
				drivingstyle.SetActive(false);
			}
			if(hit.collider.gameObject == MusicButton)
			{
				if(SoundPlay == false)
				{
					MusicButton.GetComponent<SpriteRenderer>().sprite = OnImage;
					transform.GetComponent<AudioSource>().volume = 0;
					SoundPlay = true;
				}
				else
				{
					MusicButton.GetComponent<SpriteRenderer>().sprite = OffImage;
					transform.GetComponent<AudioSource>().volume = 1;
					SoundPlay = false;
				}
			}
		}
		

#if UNITY_ANDROID
		// The "Escape" button is the "back" button on Android.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			AdMob.showInterstitial();
			exitClassObject.Call("ShowExitDialog");
		}
#endif
		
		TimeGone += Time.deltaTime;
		
		if (speed<40 && TimeGone>1)
		{
			speed+=Time.deltaTime*20;
		}
		
		if(Rotated <40 && TimeGone>2.2f){
			carChild.Rotate(Vector3.up,-(Time.deltaTime*100));
			Rotated += Time.deltaTime*100;
			Car.Rotate(Vector3.up,Time.deltaTime*-30);
			if(!toldToRun)
			{
				foreach(GameObject person in people)
				{
					person.GetComponent<Animator>().SetBool("Run",true);
					person.GetComponent<Animator>().SetBool("Relax",false);
				}	
				toldToRun = true;	
			}
		}
		
		Car.Translate(Vector3.forward*Time.deltaTime*speed);
	}
	

	void OnGUI ()
	{
		if ( rateusDialog!=null && rateusDialog.isShown) {
			GUI.enabled = false;
		}
		
		if (rateusDialog!=null && rateusDialog.isShown) {
			GUI.enabled = true;
			rateusDialog.OnGUI();
		}
	}
	
	void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
	
	private void RateUs_Button_Sure_OnClick()
	{
		PlayerPrefs.SetInt ("rateus", -1);
		PlayerPrefs.Save ();
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		disableButtons = false;
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
	private void RateUs_Button_Later_OnClick()
	{
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		disableButtons = false;
	}
}
