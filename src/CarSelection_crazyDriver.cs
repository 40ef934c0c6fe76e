/*
 * Car-selection screen that cycles through Cars with left and right buttons, showing only the
 * active car and its GUI. Unlock state is kept in PlayerPrefs under the car object's name plus
 * "_unlocked" and cash under "cash"; buying subtracts the price and play stores "selected_car" and
 * loads "Level1". CurrentCar_texture holds the resource path of the active car's current texture
 * for use after the scene changes.
 */
using UnityEngine;


[System.Serializable]
public class CarDetails
{
	public GameObject car;  // Directly Pass the CarObject as GameObject
	public GameObject body;
	public  int Material_Index;   // Select the material index as per inspector
	public GameObject GUI_GameObject;
	public GameObject PriceTag;
	public int price;
}
public class CarSelection_crazyDriver : MonoBehaviour
{
	public GameObject rightBtn;
	public GameObject leftBtn;
	public GameObject playBtn;
	public GameObject buyBtn;
	public TextMesh cashText;
	public CarDetails[] Cars;
	public GameObject[] color_buttons;
	public int activeIndex;
	public GameObject lockBadge;
	public bool RotateCars;
	public static string CurrentCar_texture;
    private Transform ActiveCar;
    public GameObject loading;
    void Start()
    {
        // Marks this one entry as owned on every start, so it never needs buying.
        PlayerPrefs.SetInt("boat1_unlocked", 1);
		// add gui gameObjects and pricetags gameObject in Cars[] from Inspector

		rightBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (rightBtnClickListener);
		leftBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (leftBtnClickListener);
		playBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (PlayBtnClickListener);
		buyBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (buyBtClickListener);
		for (int i = 0; i < color_buttons.Length; i++) {
			color_buttons [i].GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (ChangeColor);
		}

		// Only the starting car is switched on here; the others keep whatever active state they
		// have in the scene.
		Cars [activeIndex].car.gameObject.SetActive (true);
		ActiveCar = Cars [activeIndex].car.transform;
		CheckForUnlock ();
		cashText.text = PlayerPrefs.GetInt ("cash", 0).ToString ();
	
        // Path is "Car Textures/" plus the name of the texture already on the chosen body
        // material.
        CurrentCar_texture = "Car Textures/" + Cars[activeIndex].body.renderer.materials[Cars[activeIndex].Material_Index].mainTexture.name; 
		print ("ct set: " + CurrentCar_texture);

	}
		
	/// <summary>
	/// Does nothing for a car that is already unlocked; otherwise, with price 500 and 500 cash, the
	/// car unlocks and cash drops to 0.
	/// </summary>
	void UnlockCar(){
		int AmountInWallet = PlayerPrefs.GetInt ("cash", 0);	
		int unlocked = PlayerPrefs.GetInt (ActiveCar.name + "_unlocked", 0);
		if (unlocked == 0) {

			// Having at least the price in cash is enough.
			if (Cars[activeIndex].price <= AmountInWallet) 
			{
				DeductCash(Cars[activeIndex].price);
				PlayerPrefs.SetInt (ActiveCar.name + "_unlocked", 1);
				Cars [activeIndex].PriceTag.SetActive (false);
				buyBtn.SetActive (false);
				lockBadge.SetActive (false);

			}
		}
	}
	/// <summary>
	/// Only unlocked cars can be played; CheckForUnlock also refreshes the badge, price tag and buy
	/// button.
	/// </summary>
	void PlayBtnClickListener(GameObject sender){   // pass the car Name in Selectedcar Key
		if(CheckForUnlock()){
			PlayerPrefs.SetString("selected_car",ActiveCar.name);
			Application.LoadLevel("Level1");
            loading.SetActive(true);
		}
	}
	
	void buyBtClickListener(GameObject sender){
		UnlockCar();
	}
	void DeductCash(int cashToDeduct){
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt ("cash", 0) - cashToDeduct);
		cashText.text=PlayerPrefs.GetInt ("cash", 0).ToString ();

	}
	/// <summary>
	/// Returns true for an unlocked car and hides its badge, price tag and buy button; for a locked
	/// car it shows them and returns false.
	/// </summary>
	bool CheckForUnlock(){
		
		int unlocked = PlayerPrefs.GetInt (ActiveCar.name + "_unlocked", 0);

		if (unlocked == 0) {

			print ("en 1");

			lockBadge.SetActive (true);

			Cars [activeIndex].PriceTag.SetActive (true);
			buyBtn.SetActive (true);

			
			return false;
			
		} else {
			lockBadge.SetActive(false);
			Cars [activeIndex].PriceTag.SetActive (false);
			buyBtn.SetActive (false);
			
			return true;
		}
	}

	/// <summary>
	/// The pressed button's name picks the texture, e.g. car "car2" and button "red" load "Car
	/// Textures/car2_red".
	/// </summary>
	void ChangeColor(GameObject sender){
		print (sender.name);
		int index = Cars[activeIndex].Material_Index;
		
		Cars [activeIndex].body.renderer.materials [index].mainTexture= (Texture)Resources.Load ("Car Textures/" + ActiveCar.name+"_"+sender.name);
		CurrentCar_texture ="Car Textures/" + ActiveCar.name+"_"+sender.name;
		print ("ct set "+CurrentCar_texture);

	}
   
    /// <summary>
    /// Restarting the badge animation replays it for every switch.
    /// </summary>
    void rightBtnClickListener(GameObject sender)
    {
		SwitchCar (false, true);
		lockBadge.animation.Stop ();
		lockBadge.animation.Play ();
		CheckForUnlock();
	
		
		
    }
    void leftBtnClickListener(GameObject sender)
    {
		SwitchCar (true, false);
		lockBadge.animation.Stop ();
		lockBadge.animation.Play ();
		CheckForUnlock ();
		
    }
    /// <summary>
    /// Spins the shown car one degree per frame about its up axis when RotateCars is on.
    /// </summary>
    void Update()
    {
        if (ActiveCar != null) {
			if(RotateCars){
				ActiveCar.Rotate (Vector3.up * 1f);
			}
		}
    }
	/// <summary>
	/// Index wraps at both ends: with three cars, left from 0 goes to 2 and right from 2 goes to 0.
	/// </summary>
	void SwitchCar(bool left,bool Right){
     
        if (left)
        {
            
            if (activeIndex == 0)
            {
               
                activeIndex = (Cars.Length - 1);
            }
            else
            {

                activeIndex = (activeIndex - 1);
            }
            ActivateCar(activeIndex);
            
        }
        if (Right){
           
            if (activeIndex == Cars.Length - 1)
            {
              
                activeIndex = 0;
            }
            else
            {
               
                activeIndex = (activeIndex + 1);
            }
            ActivateCar(activeIndex);
            
        }

	
        CurrentCar_texture ="Car Textures/" + Cars[activeIndex].body.renderer.materials[Cars[activeIndex].Material_Index].mainTexture.name;
        print("ct set " + CurrentCar_texture);

    }
	/// <summary>
	/// Works on activeIndex: shows that car and its GUI, and hides the car, GUI and price tag of
	/// every other entry.
	/// </summary>
	void ActivateCar(int index){
		int i = 0;
		Cars [activeIndex].car.SetActive (true);
		Cars [activeIndex].GUI_GameObject.SetActive (true);
		if(CheckForUnlock()){
		Cars [activeIndex].PriceTag.SetActive (true);
		}
		foreach (CarDetails cd in Cars) {
		
			if(i!=activeIndex){
				cd.car.SetActive(false);
				cd.GUI_GameObject.SetActive(false);
				cd.PriceTag.SetActive(false);
			}
			i++;
			
	
		}
		
		ActiveCar = Cars [activeIndex].car.transform;
    }


}
