/*
 * Runs a level grid by raycasting on each left mouse press. Hitting a level picture checks whether
 * its index is unlocked. Hitting the locked dialog's first child hides that dialog and shows the
 * back button again, and hitting the back button loads scene 0. The unlocked count comes from the
 * levels preference.
 */
using UnityEngine;
using P31.RestKit;

public class LevelSelectionSceneScript : MonoBehaviour {
	
	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	private int unlockedLevels;
	private int selectedLevel;
	private int totalLevels = 20;
	
	
	// Use this for initialization
	void Start () {
		// A stored 0, or no value, becomes 1, so the first level is open on the first run.
		if(PlayerPrefs.GetInt("levels",0) == 0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
		
	}
	
	// Update is called once per frame
	void Update () {
		Ray  ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0)) {
			if(Physics.Raycast(ray,out hit)){
				for (int i = 0;i<LevelPictures.Length;i++){
					if(hit.collider.gameObject == LevelPictures[i].gameObject)
					{
						
						
						CheckLevelLocked(i);
					}
				}
			}
			// Each check raycasts again and overwrites hit, so the three tests are independent.
			if(Physics.Raycast(ray, out hit) && hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
			{
				Debug.Log("dissappear");
				this.audio.PlayOneShot(sound_touch);
				levelLockedDialogue.SetActive(false);
				
				Backbutton.SetActive(true);
			}
			
			if(Physics.Raycast(ray,out hit) && hit.collider.gameObject == Backbutton)
			{
				this.audio.PlayOneShot(sound_touch);
				Application.LoadLevel(0);
			}
		}
	}
	
	public void sound_click()
	{
		this.audio.PlayOneShot(sound_touch);
	}
	
	
	public void CheckLevelLocked(int index){
		this.audio.PlayOneShot(sound_touch);
		// index is zero-based while unlockedLevels is a count: with 3 unlocked, indices 0 to
		// 2 are playable.
		if (index < unlockedLevels)
		{
			
			if(Application.platform == RuntimePlatform.Android 
			&& !Application.isEditor)
			{
				FlurryAgent.Instance.logEvent("selectedLevel"+index);		
			}
			
			
			// Saves index+4 under level before loading scene 2, so picture 0 stores 4.
			PlayerPrefs.SetInt("level", index+4);
			PlayerPrefs.Save();
			
			loading.SetActive(true);
			Application.LoadLevel(2);	
			
			
			
		}
		else
		{
			
			// The back button is hidden while the locked dialog is up, and shown again when the
			// dialog is dismissed.
			Backbutton.SetActive(false);
			levelLockedDialogue.SetActive(true);
		}     
	}
	
	public void LevelLockDisplay(int unlocked)
	{
		// Every lock from the unlocked count upward is shown. With 3 unlocked and 20 locks, locks
		// 3 to 19 appear.
		for (int i= unlocked;i<Locks.Length;i++){
			Locks[i].SetActive(true);
		}
	}
}
