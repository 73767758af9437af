/*
 * Holds public static counters, flags and thresholds as global state shared by all instances; the
 * class declares no methods, so every value is read and changed elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class Game : MonoBehaviour 
{
	public static int v_j = 15;
	public static int ground = 450;
	public static int v_x = 5;
	public static int level = 14;
	public static int st = 1;
	public static int skin = 1;
	/// <summary>
	/// limit2 through limit10 rise in equal steps of 200, from 1000 to 2600.
	/// </summary>
	public static int limit2 = 1000;
	public static int limit3 = 1200;
	public static int limit4 = 1400;
	public static int limit5 = 1600;
	public static int limit6 = 1800;
	public static int limit7 = 2000;
	public static int limit8 = 2200;
	public static int limit9 = 2400;
	public static int limit10 = 2600;
	public static int nextLevel = 1;
	public static bool pause = false;
	public static bool tr = false;
	public static bool trig = false;
	public static bool mute = false;
	public static int score = 0;
	public static int h_score = 0;
	public static int v_y = 0;
	public static int adCount = 0;
	public static int pixelsTravelled = 0;


	public static int pixelsToTravel = 200;
}
