/*
 * Drives a player character in a Unity 2D scene: on-screen arrow buttons move and turn it,
 * collisions and trigger zones set flags, and OnGUI draws the help, inventory, gene, nuke and
 * crystal-synth panels from those flags. All persistent state lives in the 128-entry string array
 * ram. Start fills ram from the file all.ram line by line, and the first Update unpacks it into
 * the crystal, slime, gene and item count arrays. GUI handlers and collisions only set flags
 * (savenow, gentoram, ramtogen, ik, goaway). Update acts on those flags later: it copies counts
 * back into ram, rewrites all.ram, and then loads another level or swaps this object for another
 * prefab.
 */
using UnityEngine;
using System.IO;
public class control_pers : MonoBehaviour {	
public Texture btnTexture;
public Texture map;
	/// <summary>
	/// Indexed by gen_tg[0], so it needs an entry for every gene index 0..19 that the 4 by 5 grid
	/// can assign.
	/// </summary>
	public Texture2D[] slums = new Texture2D[20];
public Texture gui;
public Texture nuke_gun_button;
public Texture exitpic;
public Texture upgradepic;
public Texture invpic;
public Texture uppic;
public Texture downpic;
public Texture leftpic;
public Texture rightpic;
public   Texture coinpic;
public Texture veniclepic;
	private int i;
	public Texture2D[] crystals;
	public Texture2D[] slimes;
	public Texture2D[] gens;
	public Texture2D[] items;
	public Texture2D[] hats = new Texture2D[5];
	public int[] crystal_count;
	public int[] slime_count;
	public int[] gen_count;
	/// <summary>
	/// Filled from ram[60..79] on load. item_count[0], [3], [8] and [18] gate the item travel
	/// button and three of the hat buttons.
	/// </summary>
	public int[] item_count = new int[20];
	/// <summary>
	/// Five equipped gene indices, each 0..19 when chosen from the grid. They are saved to
	/// ram[24..28], and slot 0 also picks the character sprite from slums.
	/// </summary>
	public int[] gen_tg = new int[5];
	/// <summary>
	/// One string per line of all.ram. Slots used here: 0 level index, 1 sh, 2 and 3 position,
	/// 4..23 slime counts, 24..28 gen_tg, 29 exp, 39 drawn beside the coin icon, 40..59 gene
	/// counts, 60..79 item counts, 80..99 crystal counts, and 101 and 103 as unlock flags.
	/// </summary>
	public string[] ram = new string[128];
	public GUIStyle inv;
	public GUIStyle empt;
	public GUIStyle leftbtn;
	public GUIStyle rightbtn;
	public GUIStyle section;
	public string display;
	private int tg;
	public bool venicle;
	private int ii;
	private int ik;
	/// <summary>
	/// Set to 1 in Start so that the first Update unpacks ram into the count arrays once, then
	/// clears it.
	/// </summary>
	private int k;
	/// <summary>
	/// Counts Update frames up to 200; boss spawners are ignored until it gets there.
	/// </summary>
	private int shag;
	/// <summary>
	/// Scene selector written to ram[1] before a level change: 1, 3 or 4 for some zones, 6..20 for
	/// others, and 20 plus bossid for a boss spawner. slimes[sh-1] is the travel button's image.
	/// </summary>
	private int sh;
	/// <summary>
	/// Facing direction: 1 up, 2 left, 3 right, 4 down. The arrow buttons turn by the difference
	/// from this value.
	/// </summary>
	private int rotation;
	public bool first_ex;
	private int rotation_add;
	private int r_trig;
	private int map_trig;
	private int inv_rot;
	private int gun_trig;
	private int gun_selector;
	private int nuke_trig;
	private int synth_step;
	private int lvl;
	private int exp;
	private int hat;
public bool savenow;
public bool gentoram;
public bool ramtogen;
	/// <summary>
	/// Frame countdown, started at 400, during which the slime travel button is shown.
	/// </summary>
	private int timetogo;
	private int randomtime;
	public bool help;
	private int helpmarker;
	public Texture2D[] helps = new Texture2D[13];
	public string[] helpstext = new string[13];
	private int synthes;
	private int synthesnow;
public bool planetsave;
public int spd;
public AudioClip[] music = new AudioClip[5];
public int current_music;
public int current_music_trigger;
	public float bpm = 128.0F;
	public AudioSource stingSource;
	private float m_TransitionIn;
	private float m_TransitionOut;
	float m_QuarterNote = 0.0F;
public  GameObject cam;
public  GameObject empven;
public GameObject perc;
public GameObject venspawn;
public Texture2D loading;
public Texture2D savepic;
public Texture2D helppic;
public Texture minimap;
/// <summary>
/// What follows a save: 1 loads level 0, 2 spawns perc here and destroys this object, and 0 stays
/// in place.
/// </summary>
private int goaway;
	/// <summary>
	/// Vehicle collisions destroy anything tagged Destroyble. Touching a machine by name opens its
	/// panel through gun_trig, nuke_trig or synth_step.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
{
		if (col.gameObject.tag == ("Destroyble")&&venicle)
		{
				Destroy (col.gameObject);
		}
		if (col.gameObject.name ==("Synth_gun"))
		{
			gun_trig=1;
		}

		// Contact in the first 200 frames after this object appears does nothing. ik 2 makes
		// Update save and load level 3, with sh, now 20 plus bossid, stored in ram[1].
		if (col.gameObject.tag == ("Boss_spawn")&&shag>=200)
		{
			sh=20+col.gameObject.GetComponent<Boss_spawn>().bossid;
			ik=2;
			print ("отладочка");
		}
		if (col.gameObject.name ==("Nuke_gun"))
		{
			nuke_trig=1;
		}
		if (col.gameObject.name ==("Crystal_synth"))
		{
			synth_step=1;
		}
}	
void OnTriggerEnter2D(Collider2D col)
{
	// Each ground tag sets sh, sets tg to 1 and rolls randomtime in 0..2, since integer
	// Random.Range excludes its maximum. Only a roll of 1 starts the 400-frame window in Update,
	// so roughly one entry in three offers the travel button.
	if (col.gameObject.tag == ("Grass"))
	{
		print ("uiiiii");
		sh=1;
		tg=1;
		randomtime=Random.Range(0,3);
		print (randomtime);
	}
	if (col.gameObject.tag == ("Tree"))
	{
		print ("treeeees");
		sh=3;
		tg=1;
		randomtime=Random.Range(0,3);
	}
	if (col.gameObject.tag == ("Pgrass"))
	{
		print ("poisoooon");
		sh=4;
		tg=1;
		randomtime=Random.Range(0,3);
	}
	if (col.gameObject.tag == ("Sand"))
	{
		print ("uiiiii");
		// Range(6,11) yields 6..10; the Moss and Rock_ground tags follow the same pattern for
		// 11..15 and 16..20.
		sh=Random.Range(6,11);
		tg=1;
		randomtime=Random.Range(0,3);
		print (randomtime);
	}
	if (col.gameObject.tag == ("Moss"))
	{
		print ("uiiiii");
		sh=Random.Range(11,16);
		tg=1;
		randomtime=Random.Range(0,3);
		print (randomtime);
	}
	if (col.gameObject.tag == ("Rock_ground"))
	{
		print ("uiiiii");
		sh=Random.Range(16,21);
		tg=1;
		randomtime=Random.Range(0,3);
		print (randomtime);
	}
}
	void OnGUI()//графика программы
	{
		if(help == true)
		{
			GUI.Box(new Rect(0, 0, Screen.width * 1f,  Screen.height * 0.5f), helps[helpmarker],inv);
			if(GUI.Button (new Rect(0,Screen.height*0.5f, Screen.width*0.35f, Screen.height*0.1f),leftpic, inv ))
			{
				helpmarker--;
			}
			if(GUI.Button (new Rect(Screen.width*0.65f,Screen.height*0.5f, Screen.width*0.35f, Screen.height*0.1f),rightpic, inv ))
			{
				helpmarker++;
			}
			// Wrapping is checked after both arrow buttons and before helpstext is read, which
			// keeps helpmarker in 0..12 for the 13-entry arrays. Pressing left at 0 gives -1,
			// which becomes 12.
			if (helpmarker>12)
			{
				helpmarker=0;
			}
			if (helpmarker<0)
			{
				helpmarker=12;
			}
			if(GUI.Button (new Rect(Screen.width*0.35f,Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.1f),exitpic, inv ))
			{
				help=false;
			}
			GUI.Box(new Rect(0,Screen.height*0.6f, Screen.width * 1f, Screen.height * 0.5f), helpstext[helpmarker],inv);
		}
		if (help==false)
		{
				// Leaving the vehicle drops an empty bike 4 units below unless one already exists.
				// The save then spawns perc and destroys this controller (goaway 2), so the
				// replacement object takes over and reads the new save.
				if (venicle&&GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.7f, Screen.width*0.1f, Screen.height*0.1f),exitpic, rightbtn ))
				{
							if  ((GameObject.Find ("Bike")==null)&&(GameObject.Find ("Bike(Clone)")==null))
							{
								Instantiate (empven, new Vector3 (transform.position.x,transform.position.y-4, transform.position.z), new Quaternion(0,0,0,0));
							}
					savenow=true;
					goaway=2;
				}
						if (venicle==false)
						{
							// ram[103] equal to "1" unlocks the vehicle button. Pressing it saves
							// and sets goaway 2, the same as leaving the vehicle does.
							if (ram[103]=="1")
							{
								if (GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.7f, Screen.width*0.1f, Screen.height*0.1f),veniclepic, rightbtn ))
								{
									savenow=true;
									goaway=2;
								}
							}
						}
	// Each arrow turns the body and turns cam by the opposite angle, then moves 0.025*spd along
	// the body's local up. Example: when facing left (2), holding up rotates by -90 and moves; on
	// later calls it only moves.
	if(GUI.RepeatButton (new Rect(Screen.width*0.3f,Screen.height*0.76f, Screen.width*0.2f, Screen.height*0.08f),uppic, inv ))
	{
		if (rotation==2)
		{
			transform.Rotate(0,0,-90);
			cam.transform.Rotate(0,0,90);

		}
		if (rotation==4)
		{
			transform.Rotate(0,0,180);
			cam.transform.Rotate(0,0,-180);

		}
		if (rotation==3)
		{
			transform.Rotate(0,0,90);
			cam.transform.Rotate(0,0,-90);

		}
		rotation=1;
		transform.Translate(new Vector3(0,0.025f*spd));
	}
	if(GUI.RepeatButton(new Rect(Screen.width*0.1f,Screen.height*0.84f, Screen.width*0.2f, Screen.height*0.08f),leftpic, inv ))
	{
		if (rotation==1)
		{
			transform.Rotate(0,0,90);
			cam.transform.Rotate(0,0,-90);
		}
		if (rotation==3)
		{
			transform.Rotate(0,0,180);
			cam.transform.Rotate(0,0,-180);
		}
		if (rotation==4)
		{
			transform.Rotate(0,0,-90);
			cam.transform.Rotate(0,0,90);
		}
		rotation=2;
		transform.Translate(new Vector3(0,0.025f*spd));
	}
	if(GUI.RepeatButton (new Rect(Screen.width*0.5f,Screen.height*0.84f, Screen.width*0.2f, Screen.height*0.08f),rightpic, inv ))
	{
		if (rotation==1)
		{
			transform.Rotate(0,0,-90);
			cam.transform.Rotate(0,0,90);
		}
		if (rotation==2)
		{
			transform.Rotate(0,0,180);
			cam.transform.Rotate(0,0,-180);
		}
		if (rotation==4)
		{
			transform.Rotate(0,0,90);
			cam.transform.Rotate(0,0,-90);
		}
		rotation=3;
		transform.Translate(new Vector3(0,0.025f*spd));
	}
	if(GUI.RepeatButton (new Rect(Screen.width*0.3f,Screen.height*0.92f, Screen.width*0.2f, Screen.height*0.08f),downpic, inv ))
	{
		if (rotation==2)
		{
			transform.Rotate(0,0,90);
			cam.transform.Rotate(0,0,-90);
		}
		if (rotation==1)
		{
			transform.Rotate(0,0,180);
			cam.transform.Rotate(0,0,-180);
		}
		if (rotation==3)
		{
			transform.Rotate(0,0,-90);
			cam.transform.Rotate(0,0,90);
		}
		rotation=4;
		transform.Translate(new Vector3(0,0.025f*spd));
	}
	// The inventory button shows only while the inventory is closed; the same spot closes it when
	// map_trig is 1.
	if (map_trig==0)
	{
		if (GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.9f, Screen.width*0.1f, Screen.height*0.1f),invpic, inv ))//кнопка открытия инвентаря
		{
			map_trig=1;
		}
	}

		// The top row shows the five equipped genes, with a box behind the selected slot. Picking
		// a grid gene whose count is above zero spends one and puts its index into that slot.
		// Example: with gun_selector 2, clicking column 3 of row 1 gives index 8, so gen_count[8]
		// drops by one and gen_tg[2] becomes 8.
		if (gun_trig==1)//инвентарь
		{
			GUI.Box(new Rect(0,0,Screen.width,Screen.height*0.75f), string.Empty,inv);
			GUI.Box(new Rect(Screen.height*0.05f+Screen.height*0.1f*gun_selector,Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.25f),string.Empty, inv);
			if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.65f, Screen.width*1f, Screen.height*0.1f),exitpic, inv ))
			{
				gun_trig=0;
			}
			for(i = 0; i < 5; i++)//Отрисовка инвентаря!	
			{
				if (GUI.Button (new Rect(Screen.height*0.05f+Screen.height*0.1f*i,Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.15f),gens[gen_tg[i]], inv ))
				{
					gun_selector=i;
				}
			}
			for(int j = 0; j < 4; j++) {//Отрисовка инвентаря!	
				for(i = 0; i < 5; i++) {

					if (GUI.Button (new Rect(Screen.height*0.05f+Screen.height*(0.1f*i),Screen.width*0.35f+Screen.width*(0.15f*j),Screen.height*0.1f,Screen.width*0.15f),gens[i+j*5], inv ))
					{
						if (gen_count[i+j*5]>0)
						{
							gen_count[i+j*5]=gen_count[i+j*5]-1;
							gen_tg[gun_selector]=i+j*5;
						}
					}
				}
			}
		}

	// The side buttons set inv_rot: 0 crystals, 1 slimes, 2 genes, 3 items, 4 character, 5 map.
	// Counts are drawn from the arrays, not from ram.
	if (map_trig==1)//инвентарь
	{
		GUI.Box(new Rect(Screen.width*0,Screen.height*0.2f,Screen.width*0.1f,Screen.height*0.1f), coinpic, inv);
		GUI.Box(new Rect(Screen.width*0,Screen.height*0.2f,Screen.width*0.1f,Screen.height*0.1f),ram[39].ToString(), empt);
				
		if (GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.9f, Screen.width*0.1f, Screen.height*0.1f),invpic, inv ))//кнопка закрытия инвентаря
		{
			map_trig=0;
		}
		if (GUI.Button (new Rect(Screen.width*0.85f,Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),crystals[0], leftbtn ))//кнопка открытия раздела кристов
		{
			inv_rot=0;
		}
		if (GUI.Button (new Rect(Screen.width*0.85f,Screen.height*0.2f, Screen.width*0.15f, Screen.height*0.1f),slimes[0], leftbtn ))//кнопка открытия раздела слаймов
		{
			inv_rot=1;
		}
		if (GUI.Button (new Rect(Screen.width*0.85f,Screen.height*0.3f, Screen.width*0.15f, Screen.height*0.1f),gens[0], leftbtn ))//кнопка открытия раздела геном
		{
			inv_rot=2;
		}
		if (GUI.Button (new Rect(Screen.width*0.85f,Screen.height*0.4f, Screen.width*0.15f, Screen.height*0.1f),items[0], leftbtn ))//кнопка открытия раздела специальных предметов
		{
			inv_rot=3;
		}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.1f, Screen.width*0.1f, Screen.height*0.1f),slums[gen_tg[0]],rightbtn ))//кнопка открытия раздела персонажа
		{
			inv_rot=4;
		}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.3f, Screen.width*0.1f, Screen.height*0.1f),minimap,rightbtn ))//кнопка открытия карты
		{
			inv_rot=5;
		}
		//Отрисовка инвентаря!
		if (inv_rot==0)
		{
			for(int j = 0; j < 4; j++) {//Отрисовка инвентаря!	
				for(i = 0; i < 5; i++) {
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),crystals[i+j*5], section);
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),string.Empty +crystal_count[i+j*5], empt);
				}
			}
		}
		if (inv_rot==1)
		{
			for(int j = 0; j < 4; j++) {//Отрисовка инвентаря!	
				for(i = 0; i < 5; i++) {
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),slimes[i+j*5], section);
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),string.Empty +slime_count[i+j*5], empt);
				}
			}
		}
		if (inv_rot==2)
		{
			for(int j = 0; j < 4; j++) {//Отрисовка инвентаря!	
				for(i = 0; i < 5; i++) {
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),gens[i+j*5], section);
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),string.Empty +gen_count[i+j*5], empt);
				}
			}
		}
		if (inv_rot==3)
		{
			for(int j = 0; j < 4; j++) {//Отрисовка инвентаря!	
				for(i = 0; i < 5; i++) {
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),items[i+j*5], section);
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*(0.1f*j)+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),string.Empty +item_count[i+j*5], empt);
				}
			}
		}
			if (inv_rot==4)
			{
				GUI.Box(new Rect(0,0,Screen.width*0.1f,Screen.height*0.1f), upgradepic, inv);
				GUI.Box(new Rect(0,0,Screen.width*0.1f,Screen.height*0.1f),string.Empty+lvl, empt);
				GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.75f,Screen.height*0.4f),slums[gen_tg[0]], section);
				for (i=0;i<5;i++)
				{
					GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*0.4f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),gens[gen_tg[i]], section);
				}
				// For these genes in slot 0, the hat is drawn 0.05 of the screen height lower than
				// otherwise.
				if ((gen_tg[0]==1)||(gen_tg[0]==8)||(gen_tg[0]==8)||(gen_tg[0]==13)||(gen_tg[0]==14)||(gen_tg[0]==15)||(gen_tg[0]==18)||(gen_tg[0]==19))
				{
					GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0.05f,Screen.width*0.75f,Screen.height*0.4f),hats[hat], empt);
				}
				else
				{
					GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0f,Screen.width*0.75f,Screen.height*0.4f),hats[hat], empt);
				}

				// The blank button removes the hat. Hats 1..3 appear only when item_count[3], [8]
				// or [18] is nonzero, and hat 4 only when ram[101] is "1". The && short-circuits,
				// so locked buttons are never drawn.
				if (GUI.Button (new Rect(Screen.width*0+Screen.width*0.1f,Screen.height*0.5f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f)," ", inv ))
				{
					hat=0;
				}
				if ((item_count[3]!=0)&&(GUI.Button (new Rect(Screen.width*0.15f+Screen.width*0.1f,Screen.height*0.5f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),hats[1], inv)))
				{
					hat=1;
				}
				if ((item_count[8]!=0)&&(GUI.Button (new Rect(Screen.width*0.15f*2+Screen.width*0.1f,Screen.height*0.5f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),hats[2], inv)))
				{
					hat=2;
				}
				if ((item_count[18]!=0)&&(GUI.Button (new Rect(Screen.width*0.15f*3+Screen.width*0.1f,Screen.height*0.5f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),hats[3], inv)))
				{
					hat=3;
				}
				if ((ram[101]=="1") && (GUI.Button (new Rect(Screen.width*0.15f*4+Screen.width*0.1f,Screen.height*0.5f+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),hats[4], inv)))
				{
					hat=4;
				}
			}
		if (inv_rot==5)
		{
			GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.75f,Screen.height*0.4f),minimap, section);
		}
	}
	// The slime button leads to level 2 (ik 1). The item button, shown when sh is below 5 and
	// item_count[0] is exactly 1, leads to level 3 (ik 2). The loading picture is drawn only in
	// the call where the click registers, and Update performs the save and the load.
	if ((tg==1)&&(timetogo>0))
		{
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.5f, Screen.width*0.1f, Screen.height*0.1f),slimes[sh-1], leftbtn ))
		{
			ik=1;
			GUI.Box(new Rect(0,0, Screen.width * 1f,  Screen.height * 1f), loading, inv);
		}
		if(item_count[0]==1)
		{
			if (sh<5)
			{
				if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.6f,Screen.width*0.1f,Screen.height*0.1f),items[0], leftbtn ))
				{
					ik=2;
					GUI.Box(new Rect(0,0, Screen.width * 1f,  Screen.height * 1f), loading, inv);
				}
			}
		}
	}
	if (nuke_trig==1)
	{
						
		       for(i = 0; i < 5; i++)//Отрисовка инвентаря!	
						{
			GUI.Box(new Rect(Screen.width*(0.15f*i)+Screen.width*0.1f,Screen.height*0+Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f),gens[gen_tg[i]], inv);
						}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.3f, Screen.width*1f, Screen.height*0.2f),nuke_gun_button, inv ))
		{
			// Each of the five slots takes the value of a random slot among 0..3. The copy is in
			// place, so a slot may pick up a value already changed earlier in this loop. gentoram
			// makes the next Update write the counts into ram; gen_tg itself reaches ram only on a
			// save.
			for(i = 0; i < 5; i++)
			{
				gen_tg[i]=gen_tg[Random.Range(0,4)];
				gentoram=true;
			}
		}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.5f, Screen.width*1f, Screen.height*0.2f),exitpic, inv ))
		{
			nuke_trig=0;
		}
	}
	if (synth_step==1)
	{
		// Rerolled in 0..2 on every OnGUI call while the crystal choice is open, so the value in
		// place when a crystal is clicked is the one kept for the feed steps.
		synthes=Random.Range(0,3);
			for(i = 0; i < 5; i++)
			{
				if (GUI.Button (new Rect(Screen.width*0.2f*i,Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.2f),crystals[i], inv ))
				{
					synthesnow=i;
					synth_step=2;
				}}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.5f, Screen.width*1f, Screen.height*0.2f),exitpic, inv ))
		{
			synth_step=0;
		}
	}
	// synth_step values 2..5 are four feed steps. Each successful click consumes the slime shown,
	// from slot 4+synthes+5*(step), and advances. Reaching 6 adds one crystal to ram[80+synthesnow].
	if ((synth_step>=2)&&(synth_step<6))
	{
		        
			// Example with synthes 1: steps 2, 3, 4 and 5 show slimes 1, 6, 11 and 16 and consume
			// from ram[5], ram[10], ram[15] and ram[20]. A click when the stored count is below 1
			// leaves the step unchanged. Note that the count is read from ram, not from
			// slime_count.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0f, Screen.width*0.6f, Screen.height*0.5f),slimes[synthes+5*(synth_step-2)], inv ))
			{
			if(int.Parse(ram[4+synthes+5*(synth_step-2)])>=1)
			{
				ram[4+synthes+5*(synth_step-2)] = (int.Parse(ram[4+synthes+5*(synth_step-2)])-1).ToString();
				synth_step=synth_step+1;
			}
		}
		if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.5f, Screen.width*1f, Screen.height*0.2f),exitpic, inv ))
		{
			synth_step=0;
		}

    }
	// ramtogen makes the next Update reload the count arrays from ram. That block runs before the
	// save block, so a save requested in the same OnGUI pass keeps the new crystal.
	if (synth_step==6)
	{
		synth_step=0;
		ram[80+synthesnow] = (int.Parse(ram[80+synthesnow])+1).ToString();
		ramtogen=true;
	}
	if (GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.8f, Screen.width*0.1f, Screen.height*0.1f), savepic, rightbtn ))
	{
		savenow=true;
	}
	if (GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.6f, Screen.width*0.1f, Screen.height*0.1f), helppic, rightbtn ))
	{
			help=true;
	}
	// After the save, goaway 1 makes Update load level 0.
	if (GUI.Button (new Rect(Screen.width*0f,Screen.height*0.9f, Screen.width*0.1f, Screen.height*0.1f), exitpic, leftbtn ))
	{
			savenow=true;
		goaway=1;
	}
}
	}
	void OnCollisionStay2D (Collision2D col) {
		// While touching the synth machine, ram slots 3..7 and 40..99 are copied from that
		// machine's own ram on every physics step.
		if (col.gameObject.name == "Synth_mashine") {
			for (ii = 3; ii < 8; ii++) {
				ram [ii] = col.gameObject.GetComponent<synth> ().ram [ii];
			}
			for (ii = 0; ii < 60; ii++) {
				ram [40 + ii] = col.gameObject.GetComponent<synth> ().ram [ii + 40];
			}
			print("lalalallaaaaa");
		}
		if ((col.gameObject.name=="Bike")||(col.gameObject.name=="Bike(Clone)")) {
			venspawn=col.gameObject;
		}
		// Staying in a zone whose track already plays holds current_music_trigger at 138. A
		// different zone switches the clip only after Update has counted the trigger below 10.
		// Example: on leaving a grass zone at 138, the trigger reaches 9 after 129 frames, and
		// only then can a tree zone switch to music[1].
		if (col.gameObject.tag == "Grass") {
            if (current_music == 0)
            {
                current_music_trigger = 138;
            }
            if (current_music != 0 && current_music_trigger < 10)
            {
                current_music = 0;
                stingSource.clip = music[0];
                print ("OooooOOOO");
            }
		}
		if (col.gameObject.tag == "Tree") {
            if (current_music == 1)
            {
                current_music_trigger = 138;
            }
            if (current_music != 1 && current_music_trigger < 10)
            {
                current_music = 1;
                stingSource.clip = music[1];
            }
		}
		if (col.gameObject.tag == "Pgrass") {
			if (current_music == 2)
			{
				current_music_trigger = 138;
			}
			if (current_music != 2 && current_music_trigger < 10)
			{
				current_music = 2;
				stingSource.clip = music[2];
			}
		}
	}
	void Start () 
	{
		// Start must run before the first Update, which relies on ram being filled.
		stingSource.clip = music[0];
		r_trig=50;
		rotation=1;
		k=1;
		// The save file must exist, since StreamReader throws when it does not. Lines past its end
		// read as null and become "0".
		StreamReader reader = new StreamReader(Application.persistentDataPath+"/all.ram");
		for (ii = 0; ii < 128; ii++) {
			ram [ii] = reader.ReadLine ();
			if (ram [ii] == null) {
				ram [ii] = "0";
			}
			print (ii+ ": " + ram [ii]);
		}
		reader.Close ();
		// If the saved level index differs from the current scene, that level is loaded; a default
		// "0" leads to level 0.
		if (ram[0]!=Application.loadedLevel.ToString())
		{
			Application.LoadLevel (int.Parse (ram [0]));
		}
		// ram[60] is also the slot where item_count[0] is stored.
		if ((venicle==false)&&(ram[60]=="1"))
		{
			spd=spd*2;
		}
}
	void Update () 
	{
		if (shag<200)
		{
			shag++;
		}	
		// The application quits when ram[80] or crystal_count[0] equals 2430.
		if ((ram[80]=="2430")||(crystal_count[0]==2430))
		{
			Application.Quit();
		}
		// randomtime is cleared so that each roll of 1 opens the window only once.
		if ((randomtime==1)&&(timetogo==0))
		{
			timetogo=400;
			randomtime=0;
		}
		if (timetogo>0)
		{
			timetogo--;
		}
		// gentoram pushes the array counts into ram; ramtogen, below, goes the other way.
		if (gentoram==true) {
			for (i = 0; i < 20; i++) {
				// The counts are written into ram, so parsing them back keeps them as they are.
				ram [80 + i] = crystal_count[i].ToString ();
				ram [4 + i] = slime_count[i].ToString ();
				ram [40 + i] = gen_count[i].ToString ();
				ram [60 + i] = item_count[i].ToString ();
				crystal_count [i] = int.Parse (ram [80 + i]);
				slime_count [i] = int.Parse (ram [4 + i]);
				gen_count [i] = int.Parse (ram [40 + i]);
				item_count [i] = int.Parse (ram [60 + i]);
			}
			gentoram=false;
		}
		// Reloads the four count arrays from ram after code that edits ram directly, such as the
		// synth.
		if (ramtogen==true) {
			print ("aaaaaaaaaz");
			for (i = 0; i < 20; i++) {
				crystal_count [i] = int.Parse (ram [80 + i]);
				slime_count [i] = int.Parse (ram [4 + i]);
				gen_count [i] = int.Parse (ram [40 + i]);
				item_count [i] = int.Parse (ram [60 + i]);
				crystal_count[i].ToString (ram [80 + i]);
				slime_count[i].ToString (ram [4 + i]);
				gen_count[i].ToString (ram [40 + i]);
				item_count[i].ToString (ram [60 + i]);
			}
			ramtogen = false;
		}
		// Restarts the source whenever it stops, so a newly assigned clip plays once the current
		// one ends or is stopped.
		if (stingSource.isPlaying == false)
        {
			stingSource.Play();
		}
		if (current_music_trigger > 2)
        {
			current_music_trigger--;
		}
		if (savenow==true)
		{
			print ("NOW PRESS START TO BEGIN");
			// With planetsave true, ram[0] keeps the level already set there instead of the
			// current one. The block copies sh, position, gen_tg and counts into ram, rewrites all
			// 128 lines of all.ram, then acts on goaway.
			if (planetsave == false)
            {
				ram [0] = Application.loadedLevel.ToString ();
			}
			ram [1] = sh.ToString ();
			ram [2] = transform.position.x.ToString ();
			ram [3] = transform.position.y.ToString ();
			for (i = 0; i < 5; i++)
            {
				ram[24+i]=gen_tg[i].ToString ();
			}
			for (i = 0; i < 20; i++)
            {
				ram [80 + i] = crystal_count [i].ToString ();
				ram [4 + i] = slime_count [i].ToString ();
				ram [40 + i] = gen_count [i].ToString ();
				ram [60 + i] = item_count [i].ToString ();
			}			
			StreamWriter save = new StreamWriter (Application.persistentDataPath+"/all.ram");
			for (ii = 0; ii < 128; ii++)
            {
				save.WriteLine (ram[ii]);
				print ("save the"+ii+ram[ii]);
			}
			save.Close ();
			savenow=false;
			// At a bike (venspawn set while touching one) the save also arms the swap onto it.
			if (venspawn != null) venspawn.GetComponent<New_venicle>().ch=true;
			planetsave = false;
			if (goaway==1)
            {
		Application.LoadLevel(0);
			}
			if (goaway==2)
			{
				Instantiate (perc, transform.position, new Quaternion(0,0,0,0));
				Destroy (this.gameObject);
			}
		}
		// lvl counts the thresholds passed: 198*i*i for i 1..4 (198, 792, 1782, 3168) and 286*i*i
		// for i 5..9 (7150 up to 23166), so it ranges from 0 to 9. Example: exp 2000 passes 198,
		// 792 and 1782, giving lvl 3.
		lvl = 0;
		for (i = 1; i < 5; i++)
        {
			if (exp >= 11 * i * i * 18)
            {
				lvl++;
			}
		}
		for (i = 5; i < 10; i++)
        {
			if (exp >= 11 * i * i * 26)
            {
				lvl++;
			}
		}
		// ram[4] is the stored first slime count.
		display = ram [4];
		// Nulls are replaced with "0" every frame, so later parses never receive null.
		for (ii = 0; ii < 128; ii++) {
			if (ram [ii] == null) {
				ram [ii] = "0";
			}
		}
		if (k==1)//загрузка из регистра ram
		{
			k=0;
			// first_ex decides whether the saved position applies; z is fixed at -1.
			if (first_ex) {
				transform.position = new Vector3 (float.Parse (ram [2]), float.Parse (ram [3]), -1f);
			}
			for (i = 0; i < 20; i++)
            {
				crystal_count[i]=int.Parse(ram[80+i]);
				slime_count[i]=int.Parse(ram[4+i]);
				gen_count[i]=int.Parse(ram[40+i]);
				item_count[i]=int.Parse(ram[60+i]);
			}
			for (i = 0; i < 5; i++)
            {
				gen_tg[i]=int.Parse(ram[24+i]);
			}
			exp=int.Parse (ram[29]);
			// This also makes the next Update parse the same count slots again through the
			// ramtogen block.
			ramtogen=true;
		}
		if (ik>0)
		{
			// This repeats the save above, except that it always records the current level and
			// ignores planetsave and goaway. ik 1 loads level 2 and ik 2 loads level 3.
			ram[0]=Application.loadedLevel.ToString ();
			ram[1]=sh.ToString ();
			ram [2] = transform.position.x.ToString ();
			ram [3] = transform.position.y.ToString ();
			for (i = 0; i < 5; i++)
            {
				ram [24 + i] = gen_tg [i].ToString ();
			}
			for (i = 0; i < 20; i++) {
				ram [80 + i] = crystal_count [i].ToString ();
				ram [4 + i] = slime_count [i].ToString ();
				ram [40 + i] = gen_count [i].ToString ();
				ram [60 + i] = item_count [i].ToString ();
			}							
			StreamWriter save = new StreamWriter (Application.persistentDataPath+"/all.ram");
			for (ii = 0; ii < 128; ii++)
            {
				save.WriteLine (ram[ii]);
		}
			save.Close ();
			print ("Запись место за пись");
			Application.LoadLevel(ik+1);
			ik=0;
        }
	}
} 
