/*
 * Wires the failed-level dialog's buttons. Restart reloads the current scene by index, and main
 * menu loads MainMenuScene. Both handlers subscribe in Start.
 */
using UnityEngine;

public class LevelFailedClickListener : MonoBehaviour {

	public GameObject restartBtn;
	public GameObject mainmenuBtn;
	// Use this for initialization
	void Start () {
		restartBtn.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(RestartBtnClickListener);		
		mainmenuBtn.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(mainmenuBtnClickListener);		
	}
	void RestartBtnClickListener(GameObject sender){		
		Application.LoadLevel(Application.loadedLevel);
	}	
	void mainmenuBtnClickListener(GameObject sender){		
		Application.LoadLevel("MainMenuScene");
	}
		
}
