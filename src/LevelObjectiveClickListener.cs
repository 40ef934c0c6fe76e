/*
 * Handles the objective dialog's OK button. It sets time scale back to 1, asks GameController for
 * a 7-second timer, points the camera at the current target, hides this dialog and brings the
 * selected car's steering back.
 */
using UnityEngine;

public class LevelObjectiveClickListener : MonoBehaviour {
		
	public GameObject Ok;
	public GameObject loading;
	private GameController gameController;
	private GamePlayScript gameplayScript;
	// Use this for initialization
	void Start () {
		Ok.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(OkBtnClickListener);		
		gameController = GameObject.Find("GamePlay").GetComponent<GameController>();
		gameplayScript = GameObject.Find("GamePlay").GetComponent<GamePlayScript>();
	}
	
	void OkBtnClickListener(GameObject sender)
	{
		print("OkClickListener executed");
		Time.timeScale =1;
		gameController.Try_InstantiateTimer(7f);
		gameplayScript.AssignTargetToCamera(gameController.CurrentTarget);		
		gameObject.SetActive(false);
		// The car is found by the name stored under selected_car in PlayerPrefs.
		Rotation rotate =GameObject.Find ( PlayerPrefs.GetString ( "selected_car" ) ).GetComponent <Rotation> () ; 
		rotate.ReAppearSteering ( 6f ) ;
	}
	
}
