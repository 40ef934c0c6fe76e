/*
 * Empty MonoBehaviour; its Start, Update and OnCollisionEnter do nothing.
 */
using UnityEngine;

public class ColliderScript : MonoBehaviour {

	private void Start () {}
	
	private void Update () {
	
	}

    private void OnCollisionEnter(Collision collision)
    {
    }
}
