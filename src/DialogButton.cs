/*
 * Acts as a press-and-release sprite button: a press inside its screen rectangle shows texture2,
 * and a release restores texture1 and raises TouchDown_Click_Event with its own GameObject only if
 * both the press and the release were inside. All input is ignored while
 * MainMenuSceneScript.disableButtons is set.
 */
using System;
using UnityEngine;

public class DialogButton : MonoBehaviour {

	public Sprite texture1;

	public Sprite texture2;

	private SpriteRenderer render;

	private iTween.EaseType easeType;

	public event Action<GameObject> TouchDown_Click_Event;

	public int Tagging;

	private bool pressed;


	void Start(){


		Screen.orientation = ScreenOrientation.LandscapeLeft;

		render = gameObject.GetComponent<SpriteRenderer> ();


	}


	void Update(){

		if (!MainMenuSceneScript.disableButtons) {

			// Y is flipped so the pointer uses the same top-left origin as createRect.
			Vector2 mousePos = new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		
			if( Input.GetMouseButtonDown( 0 ) ){

				pressed = createRect().Contains( mousePos );
				if( pressed ){
					
					render.sprite = texture2;
					
				}
		

		
			}
			else if(Input.GetMouseButtonUp( 0 )){
				
				// Resets on any release, even off the button, while buttons are enabled; fires only
				// when the press was on the button too.
				render.sprite = texture1;
				
				if( pressed && createRect().Contains( mousePos ) ){
					
					if( TouchDown_Click_Event != null )
						
						TouchDown_Click_Event(gameObject);

				}
				// Cleared on each release so a later release can't fire from an old press.
				pressed = false;
			}
		}

	}



	private Rect createRect(){
		
		// Centres the box on the object's screen point; if Utils.getX gives 100 and the point has
		// x 400, the box spans x 350 to 450.
		return new Rect( Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2f, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2f, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height ));

	}




}
