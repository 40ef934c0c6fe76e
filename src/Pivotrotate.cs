/*
 * Lets other code snap this object's local rotation to a fixed yaw of 180, 0 or -165 degrees. Each
 * setter replaces the whole rotation, so any x or z tilt is reset.
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {
    bool CameraMove;
    bool CameraMovefront;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (CameraMove)
        {

        }
        if (CameraMovefront)
        {
            CameraMovefront = false;
        }      
	}
    public void SetcameraFlag()
    {
        transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
    }
    public void SetCameraFlagfront()
    {
        transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }

    public void SetCameraSlightRight()
    {
        // -165 degrees sits 15 degrees away from the rear-facing 180.
        transform.localRotation = Quaternion.Euler(0f, -165f, 0f);
    }
}
