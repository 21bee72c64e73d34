/*
 * Shows a picture with two buttons once the player collides with this object. The exit button only
 * hides it, while the other hides it and checks twenty counters in the player's Spaceship ram. If
 * all twenty are at least one, ram[0], ram[37] and savetocutscene are set.
 */
using UnityEngine;

public class final_boss_spawner : MonoBehaviour {
	public GUIStyle inv;
	public GameObject player;
	public Texture thispic;
	public Texture exitpic;
	public Texture allcrystalspic;
	bool seetrig;
	bool start;
	bool truestart;
	int i;
	int counter;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (start){
			counter=0;
			// Counts entries ram[80] to ram[99] that parse to at least one. A non-numeric entry
			// makes int.Parse throw.
			for(i=0;i<20;i+=1){
				if(int.Parse(player.GetComponent<Spaceship>().ram[80+i]) >=1 ){
					counter++;
				}
			}
			if(counter==20){
				truestart = true;
			}
			// Clearing start makes the check run once per click.
			start = false;
		}
		// truestart is never cleared, so these writes repeat every frame once it is set.
		if (truestart){
			player.GetComponent<Spaceship>().ram[0]="11";
			player.GetComponent<Spaceship>().ram[37]="1";
			player.GetComponent<Spaceship>().savetocutscene = true;
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
	    if(col.gameObject.tag == "Player"){
	        seetrig = true;
	    }
	}
			
	
		void OnGUI () {
			if (seetrig){
				GUI.Box (new Rect (0,0,Screen.width*1,Screen.height*0.5f), allcrystalspic,inv);
				if(GUI.Button(new Rect(Screen.width*0,Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.1f), exitpic, inv)){
							seetrig = false;			
					}	
				if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.1f), thispic, inv)){
							seetrig = false;
							start = true;
					}
				}
		}
}
