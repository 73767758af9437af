/*
 * While unpaused, Unity gravity acts on the body and y also drops by v_y each frame. Pausing
 * freezes it by making it kinematic.
 */
using UnityEngine;

[System.Serializable]
public class Gravity_script : MonoBehaviour
{
  public float v_y = 0.00005f;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(!Game.pause)
		{
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			// The manual drift is frame-rate dependent and adds to the physics fall.
			this.rigidbody.position = new Vector3(this.rigidbody.position.x, (this.rigidbody.position.y - v_y), this.rigidbody.position.z);
		
		}
		else
		{
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
		}
	}

}
