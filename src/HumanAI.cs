/*
 * Controls a pedestrian that walks forward, or stands idle, at its current speed every frame. Each
 * frame it checks a 20-unit sphere for any collider whose root is tagged Cars. If one is there and
 * the selected car lies inside its view cone, it turns round and runs until no car is near, then
 * goes back to its starting behaviour. When a car hits it, it plays the die state, reports the
 * kill to GameController, and resets to the pose it had in Start after the clip length plus 5
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class HumanAI : MonoBehaviour {
	public AnimationClip IdleAnim_clip,DieAnim_clip;
	public float WalkSpeed = 5.0f;
	public float RunSpeed = 15.0f;
	public bool walkonStart=true;
	/// <summary>
	/// Set by PlayDieAnim and cleared by Reset; while true the pedestrian stops moving and ignores
	/// car collisions and danger checks.
	/// </summary>
	public bool Isdead{get;private set;}
	private float speed;
	Collider my_Collider;
	Animator my_animator;
	public float boxColliderY_OnHit;
	private float boxCollider_currentY;
	/// <summary>
	/// Slot 0 holds the local position and slot 1 the local Euler angles. Reset restores both.
	/// </summary>
	private Vector3[] location_rotation_orig = new Vector3[2];
	public GameObject PointingArrow;
	public float FieldOfViewAngle = 110f;
	int Idle_hashID, Die_hashID;
	/// <summary>
	/// True while fleeing, so the 180-degree turn happens once per danger episode instead of every
	/// frame.
	/// </summary>
	bool informed;
	GamePlayScript gameplayScript;
	GameController gameController;
	GameObject selectedCar;
	void Awake() {
		my_Collider = transform.GetComponent<Collider>();
		my_animator = transform.GetComponent<Animator>();
		// Die_hashID must match the state's full path, so the Animator state has to carry the
		// clip's name on Base Layer.
		Idle_hashID = Animator.StringToHash("Base Layer." + IdleAnim_clip.name);
		Die_hashID = Animator.StringToHash("Base Layer." + DieAnim_clip.name);
		gameplayScript = GameObject.FindGameObjectWithTag("GamePlay").GetComponent<GamePlayScript>();
		gameController = GameObject.FindGameObjectWithTag("GamePlay").GetComponent<GameController>();
	}
	void Start () {
		transform.rigidbody.useGravity=false;
		selectedCar = gameplayScript.selectedCar;
		// The pose is captured once, here, so every Reset returns to the spawn pose even after the
		// flee turns.
		location_rotation_orig[0] = transform.localPosition;
		location_rotation_orig[1] = transform.localEulerAngles;
		Act();	
	}
	void Act(){		
		informed = false;
		if(walkonStart) { // if it is true at begin
			 PlayWalkAnim();
		}
		else { // it it is false at begin
			 PlayIdleAnim();
		}
	}
		
	
	public void Reset () {
		this.transform.localPosition = location_rotation_orig[0];
		this.transform.localEulerAngles = location_rotation_orig[1];
		Isdead=false;
		Act();
	}
	
	void Update () {		
		// Speed is 0 while idle or dead, so the move is skipped then.
		if(!Isdead && speed != 0.0f){
			this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		
		// Example: with FieldOfViewAngle 110 and the selected car 30 degrees off forward, 30 < 55
		// passes, so the pedestrian turns and runs at RunSpeed. Once CheckForDanger is false
		// again, the else branch calls Act to restore walking or idling.
		if(CheckForDanger() && !Isdead){ 		
			if (!informed && gameplayScript.selectedCar!=null && IsInFieldOfView(FieldOfViewAngle, gameplayScript.selectedCar))
			{		
			   InvertMovingDirection();
			   informed = true;						
			   PlayRunAnim();				
			}			
		}
		else if(informed && !Isdead){
			informed = false;
			Act();
		}
	}
	
	private bool IsInFieldOfView(float ViewAngle, GameObject target){
        Vector3 direction = target.transform.position - this.transform.position;
		float angle = Vector3.Angle(direction, transform.forward);
        // The angle is measured from forward to one side, so half the angle is used: 110 gives a
        // cone of 55 degrees on each side.
        if (angle < ViewAngle *0.5f) {
            return true;
		}
		return false;		
    }
	void PlayRunAnim() {	
		my_animator.SetBool ("Run", true);
		my_animator.SetBool("Walk", false);
		my_animator.SetBool("Relax", false);
		speed = RunSpeed;
	}
	void PlayWalkAnim() {		
		my_animator.SetBool ("Walk", true);
		my_animator.SetBool("Run", false);
		my_animator.SetBool("Relax", false);
		speed = WalkSpeed;
		
	}
	void PlayIdleAnim() {	
		my_animator.SetBool("Relax", true);
		my_animator.SetBool ("Run", false);
		my_animator.SetBool("Walk", false);
		speed=0.0f;
	}
	void PlayDieAnim(){
		my_animator.SetBool("Relax", false);
		my_animator.SetBool ("Run", false);
		my_animator.SetBool("Walk", false);
		// Play by hash enters the die state at once, whatever the bool parameters would lead to.
		my_animator.Play(Die_hashID);
		// Reset runs after the clip length plus 5 seconds, which brings the pedestrian back alive
		// at its spawn pose.
		StartCoroutine(OnDeath(DieAnim_clip.length, 5f));
		this.Isdead=true;
		speed=0.0f;
	}
	void OnCollisionEnter(Collision other)
	{	
		// Compares the root's tag so any child collider of a car counts; a dead pedestrian counts once.
		if(!Isdead && other.transform.root.gameObject.tag == ("Cars")){
			PlayDieAnim();
			Scream();		
			gameController.AddKill(transform);
		}
	}
	void OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.name=="Inverter"){
			InvertMovingDirection();			
		}		
	}	
	void InvertMovingDirection(){
		transform.Rotate(Vector3.up,180f);			
	}
	IEnumerator OnDeath(float seconds, float time_AliveAfter)
	{		
		yield return new WaitForSeconds(seconds);
		this.transform.rigidbody.useGravity=false; 
		yield return new WaitForSeconds(time_AliveAfter);
		Reset();
	}
	void Scream()
	{
		audio.Play();
		print("audio " + audio.isPlaying);
	}
	IEnumerator Change_YAxis(float new_value, float changeRate)
	{
			float current_Yaxis = transform.localPosition.y;
			// Lowers y by 0.05 on each step and waits changeRate between steps. The loop stops
			// once y drops below new_value.
			for(float y=current_Yaxis; y>=new_value; y -= 0.05f){
				transform.position = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
				yield return new WaitForSeconds(changeRate);
			}
			yield return null;
	}
	
	bool CheckForDanger()
	{
		// The radius matches the red wire sphere drawn when the object is selected.
		Collider[] cols = Physics.OverlapSphere(this.transform.position, 20f);
		foreach(Collider col in cols)
		{
			if(col.transform.root.gameObject.tag == "Cars")
				return true;
		}				
		return false;
	}
	
	
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(this.transform.position, 20f);
	}
	public void PlayAnimation (bool playWalk, bool idleAnim)
	{
	}
}
