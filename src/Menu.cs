/*
 * Holds handlers for menu and pause actions, all working through static fields on Game and scene
 * loads. Start and restart reset speeds, level, floor (Game.st) and ground for a fresh run. Pause
 * and unpause toggle Game.pause and Game.tr, which freeze the movers, and swap which of two UI
 * objects is active. engGame keeps the best score, toMenu clears all run state, and nextLevel
 * loads the level stored in Game.nextLevel by move.close.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
  public Font font;
  public GUISkin skin;
  public AudioClip aud;
  public int fontSize = 40;
  public GameObject pauseMenu;
  public GameObject guitMain;

	public virtual void StartGame()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		// Application.LoadLevel switches scenes after the current frame, so the assignments below
		// are already in place when the new level starts.
		Application.LoadLevel("Level1");
		Game.v_j = 15;
		Game.v_x = 5;
		Game.level = 1;
		Game.st = 1;
		// 450 is floor 1 in move's formula 600-((st*200)-50), so ground matches the respawn
		// height.
		Game.ground = 450;
		Game.score = 0;
		Game.pause = false;
		Game.tr = false;
	}

	public virtual void moreGames()
	{
		Application.OpenURL("http://m.studio.example");
	}

	public virtual void pauseGame()
	{
		Game.pause = true;
		// Game.tr is the flag that move.Update checks; setting it stops the runner and skips the
		// landing logic.
		Game.tr = true;
		pauseMenu.SetActive(true);
		guitMain.SetActive(false);
	}

	public virtual void unpauseGame()
	{
		Game.pause = false;
		Game.tr = false;
		pauseMenu.SetActive(false);
		guitMain.SetActive(true);
	}

	public virtual void restartGame()
	{
		Game.pause = false;
		Game.score = 0;
		Game.v_j = 15;
		Game.v_x = 5;
		Game.level = 1;
		Game.st = 1;
		Game.ground = 450;
		Game.tr = false;
		pauseMenu.SetActive(false);
		guitMain.SetActive(true);
		Application.LoadLevel("level1");
	}

	public virtual void toMenu()
	{
		Game.v_y = 0;
		Game.ground = 450;
		Game.v_x = 5;
		Game.level = 14;
		Game.st = 1;
		Game.trig = false;
		Game.score = 0;
		// Clearing h_score lowers the value that Change_character compares against each icon's
		// limit.
		Game.h_score = 0;
		Game.mute = false;
		Game.skin = 1;
		Game.pause = false;
		Game.tr = false;

		Application.LoadLevel("Menu");
	}

	public virtual void engGame()
	{
		// The run's score replaces the best only when strictly higher. For example, score 300
		// against h_score 250 stores 300.
		if(Game.score > Game.h_score)
		{
			Game.h_score = Game.score;
		}
		
		Application.LoadLevel("Menu");
		// The score is cleared only after it has been compared with the best.
		Game.score = 0;
	}

	public virtual void Mute()
	{
		Game.mute = !Game.mute;
	}

	public virtual void moreApps()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO");
	}

	public virtual void nextLevel()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);

		// Level 19 is the last one. Any other number builds the scene name, so nextLevel 5 loads
		// "Level5".
		if(Game.nextLevel == 19)
		{
			Application.LoadLevel("Game_end");
		}
		else
		{
			Application.LoadLevel("Level" + Game.nextLevel);
		}


	}

}
