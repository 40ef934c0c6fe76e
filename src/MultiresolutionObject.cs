using UnityEngine;

public class MultiresolutionObject : MonoBehaviour 
{
	public float x;
	public float y;
	private SpriteRenderer render;
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Landscape;
		render = ((SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer);
		Vector3 screenPos = Camera.main.WorldToScreenPoint (render.transform.localScale);
		float sw=Screen.width;
		float sh=Screen.height;
		
		float objScaleX=transform.localScale.x;
		float objScaleY=transform.localScale.y;
		float tmpOScaleX=objScaleX*480f/800f*sh/sw;
		
		float tmpOScaleX1=objScaleX*480f/800f*sw/sh;
		
		float tmpOScaleX2=objScaleX*800f/480f*sw/sh;
		float tmpOScaleY2=objScaleX*800f/480f*sh/sw;
		
		
		float tmpOScaleX3=objScaleY*480f/800f*sh/sw;
		float tmpOScaleY3=objScaleY*480f/800f*sw/sh;
		
		float tmpOScaleX5=objScaleY*800f/480f*sw/sh;
		float tmpOScaleY5=objScaleY*800f/480f*sh/sw;
		
		// Only X scale and X position change, by 0.6*sw/sh: 1 at 800x480, 1.2 at 960x480.
		transform.localScale=new Vector3(tmpOScaleX1,transform.localScale.y,transform.localScale.z);
		float posX=transform.localPosition.x*480f/800f*sw/sh;
		transform.localPosition=new Vector3(posX,transform.localPosition.y,transform.localPosition.z);

	}
	/// <summary>
	/// Static helper for other objects; it shifts only X position, not scale, by the same factor.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
		float posX=obj.transform.localPosition.x*480f/800f*Screen.width/Screen.height;
		obj.transform.localPosition=new Vector3(posX,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}
