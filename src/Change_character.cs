/*
 * Draws a full-screen character picker of ten 100-pixel icon buttons in two rows of five. Clicking
 * a button stores its number in the shared Game.skin and loads the level1 scene, where move.Start
 * turns that number into the runner's material. Icon 1 is always offered; every other icon appears
 * only once Game.h_score has reached its matching Game.limit field.
 */
using UnityEngine;

[System.Serializable]
public class Change_character : MonoBehaviour
{
  public Texture2D icon1;
  public Texture2D icon2;
  public Texture2D icon3;
  public Texture2D icon4;
  public Texture2D icon5;
  public Texture2D icon6;
  public Texture2D icon7;
  public Texture2D icon8;
  public Texture2D icon9;
  public Texture2D icon10;

	public virtual void OnGUI()
	{
		// The empty box is drawn first so that it sits under the buttons; immediate-mode GUI draws
		// controls in call order.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
		if(GUI.Button(new Rect(130,100,100,100), new GUIContent(icon1)))
		{
			Game.skin = 1;
			Application.LoadLevel("level1");
		}
		// The && short-circuits, so a locked icon is neither drawn nor clickable. For example,
		// with h_score 150 and limit2 200 the slot at x 240 stays blank. Columns sit 110 pixels
		// apart at x 130 to 570.
		if((Game.h_score>=Game.limit2)&&GUI.Button(new Rect(240,100,100,100), new GUIContent(icon2)))
		{
			Game.skin = 2;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit3)&&GUI.Button(new Rect(350,100,100,100), new GUIContent(icon3)))
		{
			Game.skin = 3;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit4)&&GUI.Button(new Rect(460,100,100,100), new GUIContent(icon4)))
		{
			Game.skin = 4;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit5)&&GUI.Button(new Rect(570,100,100,100), new GUIContent(icon5)))
		{
			Game.skin = 5;
			Application.LoadLevel("level1");
		}
		// The second row repeats the column positions at y 210, 110 pixels below the first.
		if((Game.h_score>=Game.limit6)&&GUI.Button(new Rect(130,210,100,100), new GUIContent(icon6)))
		{
			Game.skin = 6;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit7)&&GUI.Button(new Rect(240,210,100,100), new GUIContent(icon7)))
		{
			Game.skin = 7;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit8)&&GUI.Button(new Rect(350,210,100,100), new GUIContent(icon8)))
		{
			Game.skin = 8;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit9)&&GUI.Button(new Rect(460,210,100,100), new GUIContent(icon9)))
		{
			Game.skin = 9;
			Application.LoadLevel("level1");
		}
		if((Game.h_score>=Game.limit10)&&GUI.Button(new Rect(570,210,100,100), new GUIContent(icon10)))
		{
			Game.skin = 10;
			Application.LoadLevel("level1");
		}
	}

}
