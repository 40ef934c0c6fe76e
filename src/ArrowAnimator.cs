/*
 * Spins the object about its own up axis every physics step, while a coroutine runs whenever it is
 * enabled and jumps it every half second between heights deltaY below and above its starting local
 * y.
 */
using UnityEngine;
using System.Collections;

public class ArrowAnimator : MonoBehaviour {

	public float deltaY = 0.3f;
	private Vector3 OriginalPosition;
	public float PositioningTime = 23f;
	public float RotationalFactor = 4f;
	private float  LowerPositionY;
	private float  UpperPositionY;
	private bool moveDown = true;

	//Use this for initialization
	void Start () {
		OriginalPosition = transform.localPosition;
		// With deltaY 0.3 and a starting y of 1, the arrow alternates between 0.7 and 1.3 and
		// never rests at 1 again.
		LowerPositionY = OriginalPosition.y - deltaY;
		UpperPositionY = OriginalPosition.y + deltaY;
		}

	
	void OnEnable(){
		StartCoroutine (MoveArrow ());
	}
	void OnDisable(){
		// Stopping here keeps each re-enable from stacking a second bounce loop.
		StopAllCoroutines ();
	}



	void FixedUpdate () {
		// RotationalFactor is degrees per fixed step, so spin speed follows the physics rate.
		transform.Rotate(Vector3.up, RotationalFactor);
	}

	IEnumerator MoveArrow(){

		while (true) {
			// OnEnable runs before Start, and waiting first lets Start set both heights before
			// they are used.
			yield return new WaitForSeconds(0.5f);
			if(moveDown){
				transform.localPosition = new Vector3(transform.localPosition.x, LowerPositionY, transform.localPosition.z);

				moveDown= false;
			}
			else if(!moveDown){

				transform.localPosition = new Vector3(transform.localPosition.x, UpperPositionY, transform.localPosition.z);
				moveDown= true;
			}
				}
	}

	
}
