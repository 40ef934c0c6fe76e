using UnityEngine;

/// <summary>
/// The gameplay camera: stays behind and above its target and looks at it.
/// </summary>
public class SmoothFollowPlayer : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	void LateUpdate () {
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
