using UnityEngine;

[System.Serializable]
public class muter : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// The AudioSource is muted here and never unmuted.
		if(Game.mute)
		{
			audio.mute = true;
		}
	}

}
