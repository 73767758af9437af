using UnityEngine;

[System.Serializable]
public class muter : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool a = true;
		// Unmutes nothing; once muted, this source stays muted for the rest of the scene.
		if(Game.mute == a)
		{
			audio.mute = true;
		}
	}

}
