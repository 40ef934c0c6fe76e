using UnityEngine;
public class PassengerAnimatio : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
        // Alpha swings between its start value and 0.5, each way taking 0.5 s.
        iTween.FadeTo(transform.gameObject, iTween.Hash("alpha",0.5f, "time",0.5f,"looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
