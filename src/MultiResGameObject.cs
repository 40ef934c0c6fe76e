/*
 * Stretches the local x scale and x position by the screen aspect relative to 800 by 480. For
 * example, at 1920 by 1080 the factor is 0.6 × 1.778 ≈ 1.07.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour
{	
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	
	void Start ()
	{
		float sw=Screen.width;
		float sh=Screen.height;

		float objScaleX=transform.localScale.x;
		float scaleX=objScaleX*480f/800f*sw/sh;
		if(MultiresScale)
		{
			transform.localScale=new Vector3(scaleX,transform.localScale.y,transform.localScale.z);
		}
		if(MultiresPosition)
		{
			float posX=transform.localPosition.x*480f/800f*sw/sh;
			transform.localPosition=new Vector3(posX,transform.localPosition.y,transform.localPosition.z);
		}
	}
}
