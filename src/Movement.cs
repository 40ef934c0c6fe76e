/*
 * Moves an object forward 0.1 units each frame unless something lies within 8 units ahead, and
 * tells the Taffic component on the main camera whether the way is clear. Three parallel rays are
 * cast, and a hit tagged "destroy" or any trigger contact removes the object.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
	RaycastHit raycast;
	GameObject mainCamera;
	Taffic taffic;
	bool pathClear;
	void Start ()
	{
		mainCamera=GameObject.Find ("Main Camera");
	}
	void Update ()
	{
		taffic=mainCamera.GetComponent<Taffic> () ;
		Vector3 direction = transform.TransformDirection (Vector3.forward);
		pathClear=true;
		// Ray origins are shifted by +0.4, 0 and -0.4 along world z, and each ray points along the
		// object's local forward.
		if(Physics.Raycast(transform.position + new Vector3(0,0,0.4f),direction,out raycast,(8.0f) ) )
		{
			pathClear=false;
			if(raycast.collider.tag=="Collider")
			{
				Debug.DrawLine (transform.position +new Vector3(0,0,0.4f), raycast.point, Color.red);
				taffic.ReportClear (false);
				
			}
			if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}
		}
		if(Physics.Raycast(transform.position + new Vector3(0,0,0f),direction,out raycast,(8.0f) ) )
		{
			pathClear=false;
			if(raycast.collider.tag=="Collider")
			{
				Debug.DrawLine (transform.position +new Vector3(0,0,0f), raycast.point, Color.red);
				taffic.ReportClear (false);
				
			}
			if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}
		}    
		if(Physics.Raycast(transform.position + new Vector3(0,0,-0.4f),direction,out raycast,(8.0f) ) )
		{
			pathClear=false;
			if(raycast.collider.tag=="Collider")
			{
				Debug.DrawLine (transform.position + new Vector3(0,0,-0.4f), raycast.point, Color.red);
				taffic.ReportClear (false);
				
			}
			if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}
		}
		else
		if(pathClear==true)
		{
			// This is reached only when all three rays miss, because any hit sets pathClear to
			// false.
			taffic.ReportClear (true);
			transform.Translate(0,0,0.1f);
		}
		
	}
	void OnTriggerEnter (Collider c) {
		Debug.Log("Enter" + c.gameObject.name); Destroy (transform.gameObject);
	}

}
