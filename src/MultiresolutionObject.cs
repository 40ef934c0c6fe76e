/*
 * Forces landscape orientation, then multiplies the local x scale and x position by 480/800 times
 * width over height, which is 1 on an 800 by 480 screen. MultiScaleX applies only the position
 * part to another object.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour 
{
	public float x;
	public float y;
	private SpriteRenderer render;
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Landscape;
		render = gameObject.GetComponent<SpriteRenderer>();
		float sw=Screen.width;
		float sh=Screen.height;
		
		float objScaleX=transform.localScale.x;
		float scaleX=objScaleX*480f/800f*sw/sh;
		
		transform.localScale=new Vector3(scaleX,transform.localScale.y,transform.localScale.z);
		float posX=transform.localPosition.x*480f/800f*sw/sh;
		transform.localPosition=new Vector3(posX,transform.localPosition.y,transform.localPosition.z);

	}
	/// <summary>
	/// Scale is left alone, and using this on an object whose own Start already adjusted it would
	/// apply the factor twice.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
		float posX=obj.transform.localPosition.x*480f/800f*Screen.width/Screen.height;
		obj.transform.localPosition=new Vector3(posX,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}
