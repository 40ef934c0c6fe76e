/*
 * Drives the level selection screen. Each child of the Levels object is a DialogButton whose
 * Tagging holds its level number. Tapping a button loads car selection if LevelsUnlocked, default
 * 0, allows that level, and shows the locked dialog otherwise. The same preference decides which
 * buttons get the unlocked sprite.
 */
using UnityEngine;
using P31.RestKit;
public class LevelSelctionClickListener : MonoBehaviour {

	public GameObject lockeddialog;
	public GameObject OK;
	public GameObject back;
	private Levels LevelsObj;
	private GameObject[] levelbutton;
	private GameObject mainmenusound;
	private GameObject btnClick;
	
	// Use this for initialization
	void Start () {
		lockeddialog.SetActive(false);
	    int unlockedLevels = PlayerPrefs.GetInt("LevelsUnlocked", 0);
        LevelsObj = this.transform.GetComponent<Levels>();        
		OK.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(okUpClickEvent);
		back.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(backUpClickEvent);
		GameObject levelButtons = GameObject.Find("Levels");
		for(int i=0; i<levelButtons.transform.childCount; i++){
			levelButtons.transform.GetChild(i).GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(levelUpClickEvent);
		}
		// Children 1 to unlockedLevels get the sprite named (lvl+1)+"o". With 2 unlocked, child 1
		// gets 2o and child 2 gets 3o, while child 0 keeps its own sprite.
		for (int lvl = 1; lvl<=unlockedLevels; lvl++){
			string lvlName  = (lvl+1) + "o";
       	 	levelButtons.transform.GetChild(lvl).GetComponent<SpriteRenderer>().sprite = Resources.Load("CrazyDriver-Complete/Level selection/Level Numbers/" + lvlName, typeof(Sprite)) as Sprite ; 
		}
		mainmenusound = GameObject.Find("MainMenuSound");
		btnClick = GameObject.Find("btnClickSound");

	}
	
	void levelClickEvent(GameObject Sender)
  {
       btnClick.audio.Play();
       AdMob.showInterstitial();
  }
	
	void levelUpClickEvent(GameObject Sender)
  {
	  
	 // The preference is read again on every tap, so unlocks made elsewhere during the scene count
	 // here.
	 int unlockedLevels = PlayerPrefs.GetInt("LevelsUnlocked", 0);
	 print("LevelsUnlocked :: lvlSel  " + PlayerPrefs.GetInt("LevelsUnlocked", 0));
     int level = Sender.GetComponent<DialogButton>().Tagging;	
		// Tagging is compared with the count directly, so with LevelsUnlocked 0 only the button
		// tagged 0 opens.
		if(level <= unlockedLevels){
			GameController.SetCurrentLevel(level);
			print("current level :: lvlSelClckLstnr  " + GameController.CurrentLevel);
			AdMob.showInterstitial();
			print("level load called");
			Application.LoadLevel("CarSelection_crazyDriver");
			}
			else{
				lockeddialog.SetActive(true);
			}
  }
	void okClickEvent(GameObject Sender)
  {
       btnClick.audio.Play();
	   
  }
	
	void okUpClickEvent(GameObject Sender)
  {
       btnClick.audio.Play();
	   lockeddialog.SetActive(false);
  }
  
	void backClickEvent(GameObject Sender)
  {
		
		btnClick.audio.Play();
       AdMob.showInterstitial();
  }
	void backUpClickEvent(GameObject Sender)
  { 
		
		Application.LoadLevel("MainMenuScene");
		AdMob.showInterstitial();
  }
}
