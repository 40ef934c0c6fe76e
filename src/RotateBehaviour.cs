using UnityEngine;

public class RotateBehaviour : MonoBehaviour {
	// The object is running at SpeedX steps/s rotating on X axis
	// SpeedY on Y axis
	// SpeedZ on Z axis
	public Vector3 Speed;
	
	void Start()
	{
		
	}
	
	void Update () 
	{
		// Speed is degrees per second on each axis, scaled by frame time.
		transform.Rotate(Time.deltaTime*Speed);
	}
}
