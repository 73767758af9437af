/*
 * Checks the body's x against 900 and -102 on each unpaused frame.
 */
using UnityEngine;

[System.Serializable]
public class Moving_fub : MonoBehaviour
{
  public int v_x = 3;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(!Game.pause)
		{
			if(rigidbody.position.x > 900)
			{
			}
			
			if(rigidbody.position.x < -102)
			{
			}
		}
	}

}
