/*
 * Moves the body up by v_y units each unpaused frame and wraps it vertically between the bottom
 * and top limits.
 */
using UnityEngine;

[System.Serializable]
public class Vertic : MonoBehaviour
{
  public int v_y = 3;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(!Game.pause)
		{
			// Above 650 the body jumps to -50, and below -50 it jumps to 648. The step is added
			// after the wrap, so the body can briefly sit just past either limit.
			if(rigidbody.position.y > 650)
			{
				rigidbody.position = new Vector3(rigidbody.position.x, -50, rigidbody.position.z);
			}
			if(rigidbody.position.y < -50)
			{
				rigidbody.position = new Vector3(rigidbody.position.x, 648, rigidbody.position.z);
			}
			rigidbody.position = new Vector3(rigidbody.position.x, (rigidbody.position.y + v_y), rigidbody.position.z);
		}
	}

}
