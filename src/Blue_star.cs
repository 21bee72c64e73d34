/*
 * Runs a boss that loads the 128-line save file at start and then repeats a 200-frame attack
 * cycle. At 50 frames left it shows a randomly chosen warning and removes the previous attack. At
 * zero it spawns the attack with the same index, so each warning announces the next attack.
 * Nuke_bomb hits lower hp, which is drawn as a bar; at zero hp three save entries are changed and
 * the whole array is written back before another scene loads.
 */
using System.IO;

using UnityEngine;


public class Blue_star : MonoBehaviour {
	public GameObject[] attacks;
	public int rnd = 0;
	public int cd = 0;
	public int hp;
	public GameObject attack;
	public GameObject alarm;
	public int ii = 0;
	/// <summary>
	/// Holds one string per save-file line; any line missing from the file is read as "0".
	/// </summary>
	private string[] ram = new string[128];
	public GUIStyle red;
	private bool attackspawn = false;
	private bool goaway = false;
	private bool needtodestroy = false;
	public GameObject[] alarms = new GameObject[10];
		// Use this for initialization
		void Start () 
		{
		cd = 200;
		StreamReader sr = new StreamReader (Application.persistentDataPath+"/all.ram");
		for (ii = 0; ii < 128; ii++) 
		{
			ram[ii] = sr.ReadLine();
			if (ram[ii] == null) { ram[ii] = "0"; }
		}
		sr.Close();

		}
		
		// Update is called once per frame
		void Update () 
		{
		if (hp <= 0) 
		{

			ram[0]="1";
			ram[37]="3";
			ram[101] = (int.Parse(ram[101]) + 1).ToString();
			StreamWriter sw = new StreamWriter (Application.persistentDataPath+"/all.ram");
						for (ii = 0; ii < 128; ii++) 
						{
							sw.WriteLine(ram[ii]);
						}
						
						sw.Close();
						Application.LoadLevel(7);

		}
			// goaway limits the 5.2-unit drop to once per can_damage attack; the drop is undone at
			// the next warning.
			if (attackspawn && needtodestroy && attack.gameObject.name == "can_damage(Clone)" && goaway == false) 
			{
				goaway = true;
				this.transform.Translate(0,-5.2F,0);
			}
		if (attackspawn && needtodestroy && attack.gameObject.name == "blue_ray_left(Clone)") 
		{
			attack.transform.Translate(0.04F,0,0);
		}

		if (attackspawn && needtodestroy && attack.gameObject.name == "blue_ray_right(Clone)") 
		{
			attack.transform.Translate(-0.04F,0,0);
		}
		cd--;
		// On the first cycle attackspawn is still false, so no warning appears and the spawn at
		// zero uses rnd 0. After that, rnd 4 picked here spawns attacks[4] 50 frames later, so
		// attacks needs as many entries as alarms.
		if (cd == 50 && attackspawn) 
			{ 

			rnd = Random.Range (0, 10);
					alarm = Instantiate(alarms[rnd]);
					attackspawn=false;
			if(goaway == true){goaway=false;this.transform.Translate(0,5.2F,0);}
			if(needtodestroy == true){Destroy(attack);}
			}
		if (cd <= 0) 
			{ 
					Destroy(alarm);
					cd = 200; 
					attack = Instantiate (attacks [rnd]);
					attackspawn=true;
					needtodestroy = true;
					// Asteroids are not destroyed at the next warning, and the ray movement above
					// never applies to them.
					if(attack.gameObject.name == "asteroid(Clone)"){needtodestroy=false;}
					
			}
		}

	void OnGUI() {
		// Width is 1% of the screen per hp point, so 100 hp fills the screen width.
		GUI.Box (new Rect (0, 0, Screen.width * 0.01F * hp, Screen.height * 0.05F), string.Empty,red);

		
	}

	void OnTriggerEnter2D (Collider2D col) 
		{


				if (col.gameObject.name == "Nuke_bomb(Clone)") 
				{
				Destroy(col.gameObject);
						hp=hp-10;
				}
		

		}
	}
