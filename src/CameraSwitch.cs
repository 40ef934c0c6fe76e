/*
 * Swaps between the inside and outside cameras on a left click whose ray from hcamera hits
 * camSwitch.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {


	public GameObject camSwitch;
	public Camera outsidecamera;
	public Camera insidecamera;
	public Camera hcamera;
	RaycastHit hit;

	/// <summary>
	/// Starts false, so the first click shows the outside camera; true means the outside camera was
	/// switched on last.
	/// </summary>
	bool cameraflag;

	// Use this for initialization
	void Start () {

	
	}


	// Update is called once per frame
	void Update () {
	
	
		Ray r = hcamera.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast(r, out hit))
		{
			// Only the nearest collider counts, so anything in front of camSwitch blocks the
			// click.
			if (hit.collider.gameObject == camSwitch)
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (cameraflag)
					{
						insidecamera.gameObject.SetActive(true);
						outsidecamera.gameObject.SetActive(false);
						cameraflag = false;
					}
					else
					{
						insidecamera.gameObject.SetActive(false);
						outsidecamera.gameObject.SetActive(true);

						cameraflag = true;
				
					}
		



				}


			}
	

		}


	}
}
