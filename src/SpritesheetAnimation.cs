using UnityEngine;

/// <summary>
/// Steps through a sprite sheet; the life bar of the gameplay object.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour {

	public int frame;
	public GameObject target;

	public void SetActive(bool value)
	{
		enabled = value;
	}

	public void Animate(int frame, GameObject target)
	{
		this.frame = frame;
		this.target = target;
	}
}
