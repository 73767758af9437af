/*
 * Drives the runner. Each frame it moves the body sideways by Game.v_x, applies Game.v_y
 * vertically and lands it on Game.ground. A level has three floors (Game.st 1 to 3) run in
 * alternating directions: crossing a screen edge scores and raises st, and after floor 3 the next
 * landing calls close. Hitting an obstacle counts a death, respawns the runner at the entry edge
 * and starts a blink run by blusted. bg_sc writes Game.v_y to jump, and Game.trig tells it when
 * jumping is blocked.
 */
using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour
{
  /// <summary>
  /// True while the runner travels toward lower x. It is set when entering a floor from the right
  /// edge.
  /// </summary>
  public bool l;
  public bool trig;
  /// <summary>
  /// Hits on the current floor. It divides that floor's score and is reset when the floor is
  /// finished.
  /// </summary>
  public int dead;
  /// <summary>
  /// Set once the landing sound has played, and cleared while airborne, so each landing plays the
  /// sound only once.
  /// </summary>
  public bool bamm1 = true;
  public AudioClip bamm;
  public AudioClip vic;
  public AudioClip blust;
  public int count;
  /// <summary>
  /// Gravity delay. A negative value holds v_y for that many airborne frames before gravity
  /// resumes.
  /// </summary>
  public int v_t;
  public Material mat1;
  public Material mat2;
  public Material mat3;
  public Material mat4;
  public Material mat5;
  public Material mat6;
  public Material mat7;
  public Material mat8;
  public Material mat9;
  public Material mat10;
  public bool truesh;
  /// <summary>
  /// bl marks an active blink after a hit; while it is set, collisions are not counted.
  /// </summary>
  public bool bl;

	public virtual void Start()
	{
		// Any Game.skin outside 1 to 10 leaves the renderer's current material in place.
		if(Game.skin == 1)
		{
			renderer.material=mat1;
		}
		else if(Game.skin == 2)
		{
			renderer.material=mat2;
		}
		else if(Game.skin == 3)
		{
			renderer.material=mat3;
		}
		else if(Game.skin == 4)
		{
			renderer.material=mat4;
		}
		else if(Game.skin == 5)
		{
			renderer.material=mat5;
		}
		else if(Game.skin == 6)
		{
			renderer.material=mat6;
		}
		else if(Game.skin == 7)
		{
			renderer.material=mat7;
		}
		else if(Game.skin == 8)
		{
			renderer.material=mat8;
		}
		else if(Game.skin == 9)
		{
			renderer.material=mat9;
		}
		else if(Game.skin == 10)
		{
			renderer.material=mat10;
		}
	}

	public virtual void blusted()
	{
		if(bl)
		{
			count++;
			if(truesh)
			{
				// truesh alternates the runner's z between 5 and 1000 on each call, making it
				// blink.
				rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 5);
			}
			else
			{
				rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 1000);
			}
			// Exp(x) exceeds x for every real x, so this condition holds on every call and truesh
			// flips each frame.
			if(Mathf.Exp(count/2)!=(count/2))
			{
				truesh = !truesh;
			}
			Debug.Log(Mathf.Floor(count/20));
			// After 50 blinking frames bl clears and hits count again.
			if(count==50)
			{
				bl=false;
				count=0;
			}
		}
	}

	public virtual void OnGUI()
	{
		if(Game.tr)
		{
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Debug.Log(blust);
		// A hit counts only when the obstacle is above ground-25 or is a vertical or gravity
		// obstacle, the runner is not blinking, x is inside 0..760, and the object is not a
		// pickup.
		if(collision.gameObject.rigidbody.position.y > Game.ground-25 ||  collision.gameObject.name == "Vertic_fub" || collision.gameObject.name == "Gravity_prefab")
		if(!bl)
		if(this.gameObject.rigidbody.position.x > 0)
		if(this.gameObject.rigidbody.position.x < 760)
		if(collision.gameObject.name != "bonus" && collision.gameObject.name != "up_bonus")
		{
			if(!Game.mute)
			{
				audio.PlayOneShot(blust);
			}
			bamm1=true;
			dead++;
			bl=true;
			// The runner respawns at the edge it entered from: 850 when moving toward lower x, -50
			// otherwise.
			if(l)
			{
				rigidbody.position = new Vector3(850, rigidbody.position.y, rigidbody.position.z);
			}
			else
			{
				rigidbody.position = new Vector3(-50, rigidbody.position.y, rigidbody.position.z);
			}
			// Respawn height 600-((st*200)-50): floor 1 gives 450, floor 2 gives 250, floor 3
			// gives 50. The same formula sets ground, so the runner lands where it respawns.
			rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st*200)-50)), rigidbody.position.z);
			Game.v_y = 0;
			// Game.trig blocks jumps until the next Update finds the runner at ground and clears
			// it.
			Game.trig = true;
		}
		// bonus raises both run and jump speed. up_bonus raises only the jump and returns run
		// speed to 5. Both last until Menu resets the speeds.
		if(collision.gameObject.name=="bonus")
		{
			Game.v_x = 15;
			Game.v_j = 17;
			Destroy(collision.gameObject);
		}
		else if(collision.gameObject.name=="up_bonus")
		{
			Game.v_j = 20;
			Game.v_x = 5;
			Destroy(collision.gameObject);
		}

		/*Ad*/
		if (Game.pixelsTravelled > Game.pixelsToTravel) 
		{
			Game.adCount++;

			Debug.Log("addy addy addy!:");

			Game.pixelsTravelled = 0;
			
			// Once adCount reaches 10, a collision after enough distance requests the
			// interstitial.
			if (Game.adCount >= 10)
				AdmobAd.Instance().ShowInterstitialAd();
		}
	}

	public virtual void close()
	{
		// Destroy(this) removes only this component, at frame end, so the scene load below still
		// happens.
		Destroy(this);
		if(Game.level == 19)
		{
			Application.LoadLevel("Game_end");
		}
		else
		{
			// The already incremented level is stored for Menu.nextLevel to load after AdScreen.
			Game.nextLevel = Game.level;
			Game.adCount++;
			Game.pixelsTravelled = 0;

			Application.LoadLevel("AdScreen");
		}
	}

	public virtual void Update()
	{
		if(!Game.tr)
		{
			if(Game.st!=1)
			{
				// On floors 2 and 3 the floor above acts as a ceiling. For st 2 the cap is
				// 600-200-25 = 375 against ground 250. Hitting the ceiling stops the rise and
				// stores twice the upward speed in v_t.
				if(rigidbody.position.y > (600-((Game.st-1)*200)-25))
				{
					v_t=(Game.v_y*2);
					Game.v_y=0;
					rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st-1)*200)-25), rigidbody.position.z);
				}
			}
			blusted();
			if(rigidbody.position.x > 850)
			{
				if(Game.st==3)
				{
					// This is integer division: 0 deaths score 100, 1 scores 50 and 2 score 33.
					Game.score+=100/(dead+1);
					dead = 0;
					Game.level++;
					Game.st=1;
					rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st*200)-50)), rigidbody.position.z);
					rigidbody.position = new Vector3(-50, rigidbody.position.y, rigidbody.position.z);
					Game.ground = (600-((Game.st*200)-50));
					// trig is set only here, so the next landing after floor 3 calls close.
					trig=true;
				}
				else
				{
					Game.score+=100/(dead+1);
					dead = 0;
					l=true;
					Game.st++;
					rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st*200)-50)), rigidbody.position.z);
					rigidbody.position = new Vector3(850, rigidbody.position.y, rigidbody.position.z);
					Game.ground = (600-((Game.st*200)-50));
				}
			}
			if(rigidbody.position.x < -50)
			{
				if(Game.st==3)
				{
					Game.score+=100/(dead+1);
					dead = 0;
					Game.level++;
					Game.st=1;
					rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st*200)-50)), rigidbody.position.z);
					rigidbody.position = new Vector3(-50, rigidbody.position.y, rigidbody.position.z);
					Game.ground = (600-((Game.st*200)-50));
				}
				else
				{
					// Finishing a floor at the left edge turns the runner back toward higher x on
					// the next floor.
					Game.score+=100/(dead+1);
					dead = 0;
					l=false;
					Game.st++;
					rigidbody.position = new Vector3(rigidbody.position.x, (600-((Game.st*200)-50)), rigidbody.position.z);
					rigidbody.position = new Vector3(-50, rigidbody.position.y, rigidbody.position.z);
					Game.ground = (600-((Game.st*200)-50));
				}
			}
			if(!l)
			{
				rigidbody.position = new Vector3((rigidbody.position.x + Game.v_x), rigidbody.position.y, rigidbody.position.z);
			}
			else
			{
				rigidbody.position = new Vector3((rigidbody.position.x - Game.v_x), rigidbody.position.y, rigidbody.position.z);
			}

			/*Ad*/
			Game.pixelsTravelled+=Game.v_x;
			Debug.Log("pt: " + Game.pixelsTravelled);

			// bg_sc's negative v_y raises y, and gravity's +1 per frame later brings it back down.
			rigidbody.position = new Vector3(rigidbody.position.x, (rigidbody.position.y - Game.v_y), rigidbody.position.z);
			// The runner is in the air while y is above ground: gravity adds 1 to v_y per frame
			// once v_t runs out, jumps are blocked, and the body spins.
			if(rigidbody.position.y > Game.ground)
			{
				// After the ceiling clamp, v_t counts up to 0 before gravity resumes. For example,
				// hitting the ceiling at v_y -10 gives v_t -20, so the runner hangs for about 20
				// frames.
				if(v_t>=0)
				{
					Game.v_y=(Game.v_y+1);
					v_t=0;
				}
				else
				{
					v_t++;
				}
				bamm1 = false;
				Game.trig = true;
				if(!l)
				{
					this.gameObject.transform.Rotate(Vector3.back*9);
				}
				else
				{
					this.gameObject.transform.Rotate(Vector3.forward*9);
				}
			}
			else if(!Game.tr)
			{
				if(!bamm1)
				{
					if(!Game.mute)
					{
						
						audio.PlayOneShot(bamm);
					}				
					bamm1= true;
				}
				// On landing the spin resets to 180 degrees about z and y snaps exactly onto
				// ground.
				transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
				Game.trig = false;
				Game.v_y=0;
				rigidbody.position = new Vector3(rigidbody.position.x, Game.ground, rigidbody.position.z);
				if(trig)
				{
					close();
				}
			}
		}
	}

}
