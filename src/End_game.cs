/*
 * Holds a font, a font size and an audio clip set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class End_game : MonoBehaviour
{
  public Font font;
  public int fontSize = 40;
  public AudioClip vic;

	public virtual void start()
	{
	}

	public virtual void OnGUI()
	{
	}

}
