using UnityEngine;

public class Lightcontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The light starts dark and brightens by 0.001 per frame until it reaches 0.9, so fade
		// time depends on frame rate.
		transform.light.intensity=0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(transform.light.intensity <0.9f)
		transform.light.intensity += 0.001f;
		
	}
}
