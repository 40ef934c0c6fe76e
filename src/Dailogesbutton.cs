using UnityEngine;

public class Dailogesbutton : MonoBehaviour {
	public Sprite texture1;
	public Sprite texture2;
	SpriteRenderer render;
	public event System.Action Touch_down_click;
	public bool isShow = true;
	bool pressed;

	void Start () {
		render =	gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Update () {

		// The y value is flipped to match the top-left origin of the rect below.
		Vector2 mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0)) {
			// On press the button shows its pressed sprite only if the press lands on it. On
			// release it always returns to normal but fires only if the press and the release
			// were both on the button.
			pressed = createRect().Contains(mousePosition);
			if(pressed){
				render.sprite = texture2;
				
			}


		} else if (Input.GetMouseButtonUp(0)) {

				render.sprite = texture1;
				if(pressed && createRect().Contains(mousePosition)){
					if(Touch_down_click !=null){
						Touch_down_click();
					}
				}
				pressed = false;
		}

	
	}
	private Rect createRect(){
		// The rect is centred on the button's screen point and sized from the sprite rect scaled
		// by Utils.getX and getY. It uses the current sprite, so the hit area follows whichever
		// sprite is showing.
		return new Rect(Camera.main.WorldToScreenPoint(this.transform.position).x-Utils.getX(render.sprite.rect.width)/2,Screen.height - Camera.main.WorldToScreenPoint(this.transform.position).y-Utils.getY(render.sprite.rect.height)/2, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
	}
}
