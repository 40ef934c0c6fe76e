/*
 * Wires the free and quest mode buttons to handlers that set GameController.QuestMode before
 * loading a scene: free mode shows an interstitial ad and opens car selection, while quest mode
 * goes straight to level selection.
 */
using UnityEngine;

public class ModeClickListener : MonoBehaviour {



	public GameObject FreeMode = null;
	public GameObject QuestMode = null;
	
	private void Start()
	{
		FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeUpClickListener;
		QuestMode.GetComponent<DialogButton>().TouchDown_Click_Event += QuestModeUpClickListener;
		// Starts this object's own AudioSource once both handlers are attached.
		audio.Play();
	}
	private void FreeModeClickListener(GameObject sender)
	{
		
	}
	private void FreeModeUpClickListener(GameObject sender)
	{
		FreeMode.audio.Play();
		GameController.QuestMode = false;
		AdMob.showInterstitial();
		Application.LoadLevel("CarSelection_crazyDriver");
	}
	private void QuestModeUpClickListener(GameObject sender)
	{
		QuestMode.audio.Play();
		GameController.QuestMode = true;
		Application.LoadLevel("LevelSelection_crazyDriver");
	}
}
