/*
 * Starts a jump by setting the shared Game.v_y to -Game.v_j on a click or while Space is held.
 * Game.trig blocks this whenever move marks the runner as airborne or just hit.
 */
using UnityEngine;

[System.Serializable]
public class bg_sc : MonoBehaviour
{
  public GameObject gm;

	public virtual void Start()
	{
		// gm is shown only in level1 and is hidden by the first accepted click.
		if((gm!=null) && (Application.loadedLevelName=="level1"))
		{
			gm.SetActive(true);
		}
	}

	public virtual void OnMouseDown()
	{
		// Clicks within 100 pixels of the right screen edge are ignored.
		if(Input.mousePosition.x > (Screen.width-100))
		{
			return;
		}
		if(!Game.trig)
		{
			Game.v_y = -Game.v_j;
			if(gm!=null)
			{
				gm.SetActive(false);
			}
		}
	}

	public virtual void Update()
	{
		if(Input.GetKey(KeyCode.Space))
		{
			if(!Game.trig)
			{
				Game.v_y = -Game.v_j;
			}
		}
	}

}
