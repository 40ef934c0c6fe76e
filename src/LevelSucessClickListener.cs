/*
 * Handles the level-complete dialog. Every button first calls GameController.UnlockNextLevel,
 * passing true only for Next. The buttons then load the main menu, Level1, or the current scene
 * again. OnEnable refreshes the level label each time the dialog appears.
 */
using UnityEngine;

public class LevelSucessClickListener : MonoBehaviour {

	public GameObject Mainmenu;
	public GameObject restartBtn;
	public GameObject NextBtn;
	public TextMesh LevelNo_text;

	private GameController gameController;
	// Use this for initialization
	void Start () {
		Mainmenu.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(MainMenuBtnClickListener);
		NextBtn.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(NextBtnUpClickListener);
		restartBtn.GetComponent<DialogButton>().TouchDown_Click_Event +=new System.Action<GameObject>(restartUpClickListener);
	}
	
	void OnEnable()
	{
		FillText();
	}
	
	void MainMenuBtnClickListener(GameObject sender)
	{
		GameController.UnlockNextLevel(false);
		Application.LoadLevel("MainMenuScene");
	}
	
	void NextBtnUpClickListener(GameObject sender)
	{
		GameController.UnlockNextLevel(true);
		Application.LoadLevel("Level1");
		
	}
	
	void restartUpClickListener(GameObject sender)
	{
		GameController.UnlockNextLevel(false);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
	void FillText()
	{
		// One is added for display, so CurrentLevel 0 shows as Level 1.
		LevelNo_text.text = "Level "+(GameController.CurrentLevel+1);
	}
}
