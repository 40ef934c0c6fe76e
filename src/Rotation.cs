using System.Collections;
using UnityEngine;

/// <summary>
/// The on-screen steering wheel of a car. A finger held on the wheel turns it to the finger's
/// angle around the wheel's screen centre, and the car steers by that share of its maxSteer.
/// </summary>
public class Rotation : MonoBehaviour {

	public static bool stopsteer;
	public GameObject steeringWheel;
	public float maxAngle = 90f;
	private CarController carController;
	private Camera hcamera;
	private bool isPaused;
	private int fingerId = -1;
	RaycastHit hit;

	void Start () {
		carController = GetComponent<CarController>();
		hcamera = GameObject.Find("hcamera").GetComponent<Camera>();
		steeringWheel.SetActive(false);
	}

	public void ReAppearSteering(float delay)
	{
		StartCoroutine(Appear(delay));
	}

	IEnumerator Appear(float delay)
	{
		yield return new WaitForSeconds(delay);
		steeringWheel.SetActive(true);
	}

	public void DisappearSteering()
	{
		steeringWheel.SetActive(false);
	}

	void Pause(bool val)
	{
		isPaused = val;
	}

	void Update () {
		if(!stopsteer || isPaused || !steeringWheel.activeInHierarchy)
			return;
		float angle = 0;
		bool held = false;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch th = Input.GetTouch(i);
			if(th.phase == TouchPhase.Began && Physics.Raycast(hcamera.ScreenPointToRay(th.position), out hit) && hit.collider.gameObject == steeringWheel)
				fingerId = th.fingerId;
			if(th.fingerId == fingerId && th.phase != TouchPhase.Ended)
			{
				held = true;
				// Clockwise from the top of the wheel.
				Vector3 centre = hcamera.WorldToScreenPoint(steeringWheel.transform.position);
				angle = Mathf.Clamp(Mathf.Atan2(th.position.x - centre.x, th.position.y - centre.y) * Mathf.Rad2Deg, -maxAngle, maxAngle);
			}
		}
		if(!held)
			fingerId = -1;
		steeringWheel.transform.localRotation = Quaternion.Euler(0, 0, -angle);
		carController.steer = angle / maxAngle * carController.maxSteer;
	}
}
