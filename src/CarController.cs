/*
 * Drives a four-wheel car from on-screen pedal and gear objects that are picked by raycasts from
 * the camera named "hcamera". Start runs StartDelay, which waits five seconds and then finds the
 * pedals, moves them to the right screen edge, reads the four-wheel-drive setting and starts the
 * looping idle sound. Update does nothing until isGameStarted(true) is called, and it needs
 * StartDelay to have finished, since it uses hcamera, gas and carIdle_audio. Each frame it turns
 * mouse or touch input into apply_gas, apply_brakes and isForwardGear, converts them to power and
 * brake, and writes these to the four WheelColliders.
 */
using System.Collections;
using UnityEngine;
public class CarController : MonoBehaviour
{
    public float enginePower = 30f;
    public float maxSteer = 30f;
    public float divider = 30f;
    public Transform[] frontwheels;
    public Transform[] rearwheels;
    public Transform[] wheels;
    public Transform[] frdisks;
    public Transform[] tyre;
    public Transform[] handle;
    private GameObject car;
    /// <summary>
    /// Normal centre of mass, restored by Update every frame; Center_of_Mass_Break replaces it only
    /// in frames where the brakes are applied.
    /// </summary>
    public Vector3 Center_of_Mass = new Vector3(0.0f, -1.2f, 0.3f);
    public Vector3 Center_of_Mass_Break = new Vector3(0.0f, -0.7f, 0f);
    public float power;
    public float brake;
    public float steer;
    /// <summary>
    /// Chooses the sign of drive: with gas held, true gives power 1 and false gives -0.6 before
    /// scaling by enginePower.
    /// </summary>
    public bool isForwardGear;
    private string gearstring = "Forward";
    private int keypressed;
    public GameObject gas;
    public GameObject breakpad;
    public GameObject gear;
    public GameObject gear_base;
    private Camera hcamera;
    bool front = false;
    bool back = false;
    bool apply_gas = false;
    bool apply_brakes = false;
    private bool isPaused = false;
    bool animat = false;
    CarController carscript;
    private Vector3 v3StartRot;
    private Vector2 v2Axis;
    private float fStartAngle;
    bool flag;
    private Vector2 lastMousePosition;
    public float totalRotation;
    private bool reachedMaxRotation;
    private bool isMouseUp;
    private bool isCollisionEnable = true;
    RaycastHit hitt;
    public int i;
    private bool EngineStart = true;
    private RaycastHit hit;
    private RaycastHit hit2;
    private int platform;
    private Ray ray;
    private bool isGameOver;
    public bool isFourWheelDrive;
    public bool isGameStart = false;
    public AudioClip sound_carIdle;
    public AudioSource carIdle_audio;
    public AudioClip crashsound;
    /// <summary>
    /// Level time of the last hit that was ignored (terrain, or any hit while crash handling is
    /// off); Update re-enables crash handling 0.5 s after it.
    /// </summary>
    float timeToCollide;
    public bool soundPlay = true;
    public bool soundStopFlag = true;

    /// <summary>
    /// Setup that runs after a fixed wait; every object lookup, the audio source and the platform
    /// value are filled in here, not in Start.
    /// </summary>
    IEnumerator StartDelay()
    {
        // Nothing below runs for five seconds, so gas, breakpad, hcamera and carIdle_audio stay
        // null until then.
        yield return new WaitForSeconds(5.0f);
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        rigidbody.centerOfMass = Center_of_Mass;
        isForwardGear = true;

        apply_gas = false;
        apply_brakes = false;
        platform = (int)Application.platform;

        carscript = (CarController)transform.GetComponent("CarController");

        flag = false;
        gas = GameObject.Find("Gas");
        breakpad = GameObject.Find("Break");
        gear = GameObject.Find("Gearlevel");
        gear_base = GameObject.Find("Gear_Base");

        breakpad.transform.localScale = new Vector3(7.5f, 7.5f, 7);
        gas.transform.localScale = new Vector3(4.0f, 4.0f, 4.0f);

        // Each button is projected to screen space, only its x is replaced with an offset from the
        // right edge (via Utils.getX), and it is projected back, so its height and depth in view
        // are kept.
        Vector3 screenPosition = Camera.main.WorldToScreenPoint(gas.transform.position);
        screenPosition.x = Screen.width - Utils.getX(70);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
        gas.transform.position = worldPosition;

        screenPosition = Camera.main.WorldToScreenPoint(breakpad.transform.position);
        screenPosition.x = Screen.width - Utils.getX(180);
        worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
        breakpad.transform.position = worldPosition;

        screenPosition = Camera.main.WorldToScreenPoint(GameObject.Find("gear").transform.position);
        screenPosition.x = Screen.width - Utils.getX(80);
        worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
        GameObject.Find("gear").transform.position = worldPosition;
       
        // Picks the camera named "hcamera"; if several match the last one wins, and if none match
        // hcamera stays null.
        for(int i = 0; i < Camera.allCameras.Length; i++)
        {
            if(Camera.allCameras[i].name == "hcamera")
            {
                this.hcamera = Camera.allCameras[i];
            }
        }

        // A missing key reads as 0 in PlayerPrefs, so only a stored 1 turns on four-wheel drive.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1 ? true : false;
        sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
        handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
        // The idle loop gets its own AudioSource added at runtime, so crash and horn one-shots on
        // the default audio source don't cut it off; it starts 2 s after this call.
        carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 0.6f;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2.0f);

        yield return null;

    }
    void Start()
    {
        StartCoroutine(StartDelay());
    }  

    /// <summary>
    /// Paired with SoundStop: this clears soundPlay and sets soundStopFlag, and SoundStop stops the
    /// loop and sets them back the other way.
    /// </summary>
    public void SoundPlayOneTime()
    {
        soundPlay = false;
        soundStopFlag = true;
    }

    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }

    public void isGameStarted(bool started){

        isGameStart = started;
    }
    void Update() {

        // Input and physics are frozen while paused, after game over, or before the game is
        // started.
        if(!isPaused && !isGameOver && isGameStart)
        {
            // Default ray from the mouse, replaced by the first touch when there is one; the
            // platform branches below cast their own rays again.
            ray = hcamera.ScreenPointToRay (Input.mousePosition);
            if (Input.touchCount > 0) {
                ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
            }
            // Resetting every frame means the raised braking centre of mass lasts only for frames
            // in which the brake is applied.
            rigidbody.centerOfMass = Center_of_Mass;
            // Both pedals return to their rest tilt each frame; the pressed one is tilted to 65
            // degrees further down.
            gas.transform.localRotation = Quaternion.Euler(90, 180, 0);
            breakpad.transform.localRotation = Quaternion.Euler(90, 180, 0);
            // power and brake hold only this frame's input; a value left from the last frame is
            // never carried over.
            power = 0;
            brake = 0;
      
            int len = 0;

            Touch th;


            len = Input.touchCount;

            // On phones, lifting every finger releases both pedals even if no Ended phase was seen
            // on a pedal.
            if (len == 0) {
                if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer) {
                    power = 0;
                    brake = 0;
                    apply_brakes = false;
                    apply_gas = false;
                }
            }

            touchDown = false;
            // Only the OS X and Windows editors read the mouse; every other platform goes through
            // the touch branch below.
            if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) {
                    ray = hcamera.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit)) {
                        // Gas is checked while the button is held, so it must stay over the pedal;
                        // brake and gear below react only on the press frame and brake then stays
                        // latched in apply_brakes.
                        if (Input.GetMouseButton(0)) {
                            if (hit.collider.gameObject == hornButton && !EngineStart)
                            {
                                audio.PlayOneShot(hornSound);
                            }
                            if (hit.collider.gameObject.name == "Gas") {
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true;
                            }
                        }
                        if (Input.GetMouseButtonDown(0)) {
                            if (hit.collider.gameObject.name == "Break") {
                                apply_brakes = true;
                                apply_gas = false;

                            }
                            // Each press flips the gear, playing the down animation when leaving
                            // forward and the up animation when returning to it.
                            if (hit.collider.gameObject.name == "Gearlevel") {
                                if (isForwardGear == true) {
                                    hit.collider.gameObject.animation.Play("GearDownAnimation");
                                } else {
                                    hit.collider.gameObject.animation.Play("GearUpAnimation");
                                }
                                isForwardGear = !isForwardGear;
                            }
                        }


                        if (Input.GetMouseButtonUp(0)) {
                            if (Physics.Raycast(ray, out hit)) {
                                if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break") {
                                    power = 0;
                                    brake = 0;
                                    apply_brakes = false;
                                    apply_gas = false;
                                }
                            }

                        }
                    }
                    // Letting the button go anywhere, even off the pedals, releases both of them.
                    if (Input.GetMouseButtonUp(0)) {
                        apply_brakes = false;
                        apply_gas = false;
                    }
                // Engine pitch rises 0.01 per frame while gas is held and falls 0.02 per frame
                // otherwise; from 1.0 it reaches about 1.41 after 41 frames.
                if (touchDown == true)
                {
                    if(carIdle_audio.pitch <= 1.4f)
                        carIdle_audio.pitch += 0.01f;
                }
                else if (touchDown == false)
                {
                    
                    if(carIdle_audio.pitch > 1.0f)
                        carIdle_audio.pitch -= 0.02f;
                    else if(carIdle_audio.pitch < 0.0f)
                        carIdle_audio.pitch = 0.0f;
                }
                
            }
            else
            {
                // First pass over touches handles only Began and Ended phases, so each finger can
                // press or release a different control in the same frame.
                for (int j = 0; j < len && !isGameOver; j++ ) {
                    th = Input.GetTouch(j);
                    ray = hcamera.ScreenPointToRay(th.position);
                    if (Physics.Raycast(ray, out hit)) {
                        if (th.phase == TouchPhase.Began) {
                            if (hit.collider.gameObject == hornButton && StartTheCar) {
                                audio.PlayOneShot(hornSound);
                            }
                            if (hit.collider.gameObject.name == "Gas") {
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true;
                            }

                            if (hit.collider.gameObject.name == "Break") {
                                apply_brakes = true;
                                apply_gas = false;

                            }

                            if (hit.collider.gameObject.name == "Gearlevel") {
                                if (isForwardGear == true) {
                                    hit.collider.gameObject.animation.Play("GearDownAnimation");
                                } else {
                                    hit.collider.gameObject.animation.Play("GearUpAnimation");
                                }
                                isForwardGear = !isForwardGear;
                            }
                        }

                        if (th.phase == TouchPhase.Ended) {
                            if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break") {
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                                trailer.Race = false;
                            }
                        }
                    }

                }

                // Second pass keeps gas alive: any touch in any phase that still rays onto Gas
                // sets touchDown, which the pitch and gas logic below uses.
                touchDown = false;
                for (int j = 0; j < len && !isGameOver; j++ ) {
                    th = Input.GetTouch(j);
                    ray = hcamera.ScreenPointToRay(th.position);
                    if (Physics.Raycast(ray, out hit)) {
                        if (hit.collider.gameObject.name == "Gas") {
                            touchDown = true;
                            break;
                        }
                    }
                }

                if (carIdle_audio.isPlaying && touchDown == true)
                {
                    if(carIdle_audio.pitch <= 1.4f){
                        carIdle_audio.pitch += 0.01f;
                        apply_gas = true;
                        apply_brakes = false;
                    }
                }
                else if (carIdle_audio.isPlaying && touchDown == false)
                {
                    // apply_gas is cleared here only while pitch is at least 1.0; below that, the
                    // Ended phase or lifting all fingers releases it.
                    if(carIdle_audio.pitch >= 1.0f){
                        carIdle_audio.pitch -= 0.02f;
                        power = 0;
                        brake = 0;
                        apply_gas = false;
                    }
                    
                }

            }
            
            // Gas wins over brakes when both flags are set, since the brake branch is the else.
            if (apply_gas) {
                gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
                trailer.Race = false;
                if (isForwardGear == true)
                { 
                    power = 1;
                }
                else
                {
                    power = -0.6f;
                }

            } else if (apply_brakes) {
                trailer.Race = true;
                breakpad.transform.localRotation = Quaternion.Euler(65, 180, 0);
                rigidbody.centerOfMass = Center_of_Mass_Break;
                // Brake torque scales with the car's mass, e.g. a mass of 1500 gives 150 on each
                // wheel.
                brake = rigidbody.mass * 0.1f;
            }

            // Scales the -0.6..1 pedal value to torque; with enginePower 30, forward gives 30 and
            // reverse gives -18.
            power = power * enginePower * 1.0f;
            // Steering mode 0 uses the steer field set from outside; any other value steers by
            // device tilt, e.g. acceleration.x 0.5 gives 10 degrees.
            if(PlayerPrefs.GetInt("steering") == 0)
            {
                GetCollider(0).steerAngle = steer;
                GetCollider(1).steerAngle = steer;
            }
            else
            {
                GetCollider(0).steerAngle = Input.acceleration.x * 20;
                GetCollider(1).steerAngle = Input.acceleration.x * 20;
            }
            
            // Colliders 0 and 1 are the front steering wheels and 2 and 3 the rear drive wheels.
            // While braking the motor torque is zeroed so gas and brake never act together.
            if (brake > 0) {
				GetCollider (0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;
                GetCollider(2).motorTorque = 0;
                GetCollider(3).motorTorque = 0;
                GetCollider(0).motorTorque = 0;
                GetCollider(1).motorTorque = 0;

			} else {
				GetCollider (0).brakeTorque = 0;
                GetCollider(1).brakeTorque = 0;
                GetCollider(2).brakeTorque = 0;
                GetCollider(3).brakeTorque = 0;
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power; 
                // In four-wheel drive the front wheels also get motor torque.
                if (isFourWheelDrive)
                {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                }
            }

            // The front disk meshes are turned to the same angle as their colliders so the visible
            // wheels match the steering.
            if (PlayerPrefs.GetInt("steering") == 0)
            {
                frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
            }
            else
            {
                frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
            }

            // rpm times 6 is degrees per second (360 / 60), so 100 rpm over a 0.02 s frame turns
            // the tyre 12 degrees.
            tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);

            // Crash handling comes back once 0.5 s have passed since timeToCollide while it is
            // off.
            if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable)
            {
                isCollisionEnable = true;
            }
        }
    }
    public void stopAllSounds() {
        carIdle_audio.Stop();
    }

    /// <summary>
    /// Looks the WheelCollider up on each call; wheels needs at least four entries, in the order
    /// the torque code expects.
    /// </summary>
    WheelCollider GetCollider(int n) {
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }
    /// <summary>
    /// Locks all four wheels with a brake torque of 0.9 times mass and clears input; Pause(false)
    /// also applies these brakes, and Update replaces them on its next unpaused frame.
    /// </summary>
    private void Pause(bool val)
    {
        isPaused = val;
        power = 0;
        brake = 0;
        apply_brakes = false;
        apply_gas = false;
        GetCollider(0).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(1).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(2).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(3).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(2).motorTorque = 0;
        GetCollider(3).motorTorque = 0;
    }

    private void SetGameOverWithCrash(bool val) {
        isGameOver = val;
    }

    WheelHit whit;

    void OnCollisionEnter(Collision collision)
    {
        // Hits with objects tagged "Terrain" only restart the collision timer; other hits play the
        // crash sound once, and take the cash penalty, when a "Collider" part touches.
        if(isCollisionEnable && collision.collider.tag != "Terrain")
        {
            // Stops at the first contact on a "Collider" part, so one collision charges money and
            // plays the crash sound at most once.
            for (int i = 0; i < collision.contacts.Length; i++) {
                ContactPoint contactPoint = collision.contacts[i];
                
                if(contactPoint.thisCollider.tag == "Collider" || contactPoint.otherCollider.tag == "Collider")
                {
                    GameObject obj = GameObject.FindGameObjectWithTag("GamePlay");
                    GamePlayScript gScript = obj.GetComponent<GamePlayScript>();
                    audio.PlayOneShot(crashsound);
                    gScript.CalculateMoney();
                    break;
                }
            }
        }
        else
        {
            timeToCollide = Time.timeSinceLevelLoad;
        }
    }
    /// <summary>
    /// While touching terrain, any contact on a "Collider2" part ends the game at once by zeroing
    /// life and setting the shared game-over flag.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if(collision.collider.tag == "Terrain" && GamePlayScript.isGameOver == false)
        {
            for (int i = 0; i < collision.contacts.Length; i++) {
                ContactPoint contactPoint = collision.contacts[i];
                
                if(contactPoint.thisCollider.tag == "Collider2" || contactPoint.otherCollider.tag == "Collider2")
                {
                    GameObject obj = GameObject.FindGameObjectWithTag("GamePlay");
                    GamePlayScript gScript = obj.GetComponent<GamePlayScript>();
                    GamePlayScript.life = 0;
                    GamePlayScript.isGameOver = true;
                    gScript.SetGameOverWithCrash(0);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// These helpers look only at the first touch and its phase in the current frame.
    /// </summary>
    bool isTouchDown() {
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                return true;
            }
        }
        return false;
    }

    bool isTouchMoved() {
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                return true;
            }
        }
        return false;
    }

    bool isTouchEnded() {
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                return true;
            }
        }
        return false;
    }
    private Texture2D handleTexture;
    public Sprite OnButton;
    public Sprite OffButton;
    public Camera InsideCamera;
    private RaycastHit hitinside;
    public GameObject startButton;
    private bool StartTheCar = false;
    public AudioClip Carignition;
    public GameObject StartTheCarText;
    public GameObject hornButton;
    public AudioClip hornSound;
    private bool touchDown;
    private string previousCollider = string.Empty;
}
