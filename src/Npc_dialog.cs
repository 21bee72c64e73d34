/*
 * Runs an NPC whose type picks its behaviour: a plain dialog (1), a trade of target units from
 * slot data_pos for prize_target units in slot prize_pos (2), removal once a slot is set (3),
 * travel after checking five slots (4) or straight away (5), and a craft taking one from each of
 * three slots (6). Touching the player sets trig, which makes OnGUI draw the dialog. Update
 * mirrors the needed player slots into ram for OnGUI; type 2 sends its result back through
 * questtrig, other types write the player directly.
 */
using UnityEngine;

public class Npc_dialog : MonoBehaviour {
	public Texture dialog;
	public Texture target_picture;
	public Texture exitpic;
	public GUIStyle inv;
	bool trig = false;
	bool questtrig = false;
	public int type;
	string [] ram = new string[128];
	public int data_pos;
	public int target;
	public int prize_pos;
	public int prize_target;
	public int enddot;
	int selector;
	string position;
	public int nagrada;
	public GameObject pers;
	bool travel;
	// Use this for initialization
	void Start () {
		pers = GameObject.Find ("перс");
		if (pers == null) {
			pers = GameObject.Find ("перс(Clone)");
		}
	}
	public int [] targets = new int[6];
	int[] selectors = new int[6];
	public Texture2D loading;
	
	// Update is called once per frame
	void Update () {
		// Falls back to the Player tag when neither name matched in Start, or when the found
		// object was destroyed, which Unity's null check reports as null.
		if (pers == null) {
			pers = GameObject.FindGameObjectWithTag("Player");
		}
		// A travel changes the level a frame after the click, once the player's Update has saved.
		if (travel == true) {
			// Slot 0 holds the level index; type 4 sets it to 4 and type 5 to target just before
			// travel is set.
			Application.LoadLevel(int.Parse(pers.GetComponent<control_pers>().ram[0]));
		}
		// Type 2 clears trig when it sets questtrig, so the mirror copy below stops and the traded
		// values reach the player instead of being replaced by the player's old ones.
		if (questtrig == true) {
			pers.gameObject.GetComponent<control_pers>().ram[data_pos] = ram[data_pos];
			pers.gameObject.GetComponent<control_pers>().ram[prize_pos] = ram[prize_pos];
			// Slot 39 is parsed, raised by nagrada and stored back as a string.
			pers.GetComponent<control_pers>().ram[39] = (int.Parse(pers.GetComponent<control_pers>().ram[39])+nagrada).ToString();
			pers.GetComponent<control_pers>().ramtogen = true;
			questtrig = false;
		}
		// While the dialog is open the mirror is refreshed every frame, so OnGUI compares against
		// the player's current counts.
		if (trig == true) {
			ram[data_pos] = pers.gameObject.GetComponent<control_pers>().ram[data_pos];
			ram[prize_pos] = pers.gameObject.GetComponent<control_pers>().ram[prize_pos];
		}
		if (type == 3) {
			if ( int.Parse (pers.gameObject.GetComponent < control_pers > ().ram [data_pos]) >= 1) {
				Destroy (gameObject);
			}
		}
		// Types 4 and 6 mirror the slots named by targets[1] to targets[5], or to targets[3] for
		// type 6.
		if (type == 4){
			ram[targets[1]] = pers.gameObject.GetComponent<control_pers>().ram[targets[1]];
			ram[targets[2]] = pers.gameObject.GetComponent<control_pers>().ram[targets[2]];
			ram[targets[3]] = pers.gameObject.GetComponent<control_pers>().ram[targets[3]];
			ram[targets[4]] = pers.gameObject.GetComponent<control_pers>().ram[targets[4]];
			ram[targets[5]] = pers.gameObject.GetComponent<control_pers>().ram[targets[5]];
		}
		if (type == 6){
			ram[targets[1]] = pers.gameObject.GetComponent<control_pers>().ram[targets[1]];
			ram[targets[2]] = pers.gameObject.GetComponent<control_pers>().ram[targets[2]];
			ram[targets[3]] = pers.gameObject.GetComponent<control_pers>().ram[targets[3]];

		}
	}


	    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "перс" || col.gameObject.name == "перс(Clone)")
        {
			trig = true;
        }
	}
	void OnCollisionStay2D(Collision2D col){

		}


	void OnGUI(){
		if (trig == true) {
			if (type == 1){
				GUI.Box(new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7f), dialog,inv);
				if(GUI.Button( new Rect(10, Screen.height*0.65f, Screen.width-20,Screen.height *0.075f), exitpic,inv)){
					trig = false;
				}
			}
			if (type == 2){
				// Shown while the player's prize count is below enddot, or always when enddot is
				// 0: with enddot 3, a count of 2 shows it and 3 hides it.
				if ((int.Parse (pers.gameObject.GetComponent<control_pers>().ram [prize_pos] ) < enddot && enddot != 0) || enddot == 0) {
					GUI.Box(new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7f), dialog,inv);
					if(GUI.Button( new Rect(10, Screen.height*0.65f, Screen.width*0.5f-5,Screen.height *0.075f), exitpic,inv)){
						trig = false;
					}
					if(GUI.Button( new Rect(Screen.width*0.5f+5, Screen.height*0.65f, Screen.width*0.5f-10,Screen.height *0.075f), target_picture,inv)){	
						print(int.Parse (ram[data_pos])+" ");
						// Example: data_pos holding 7 with target 5 and prize_target 1 leaves 2
						// there and adds 1 to prize_pos; with 4 the click does nothing.
						if (int.Parse (ram [data_pos]) >= target) {
							
							selector = int.Parse (ram [data_pos]);
							selector = selector - target;
							ram [data_pos] = selector.ToString ();

							selector = int.Parse (ram [prize_pos]);
							selector = selector + prize_target;
							ram [prize_pos] = selector.ToString ();
							questtrig = true;
							trig = false;
							position = "waaaaaau";
							print ("wow");
						}
					}
				}
			}
			if (type == 3) {
				if (ram[data_pos] == "1") {
					Destroy (gameObject);
				}
			}
			if (type == 4){
				GUI.Box(new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7f), dialog,inv);
				if(GUI.Button( new Rect(10, Screen.height*0.65f, Screen.width*0.5f-5,Screen.height *0.075f), exitpic,inv)){
					trig = false;
				}
				if(GUI.Button( new Rect(Screen.width*0.5f+5, Screen.height*0.65f, Screen.width*0.5f-10,Screen.height *0.075f), target_picture,inv)){	
					print(ram[targets[1]]);
					print(ram[targets[2]]);
					print(ram[targets[3]]);
					print(ram[targets[4]]);
					print(ram[targets[5]]);
					// Needs at least one in each of the five listed slots; the loading box is
					// drawn only in the GUI pass that handles this click.
					if (int.Parse (ram [targets[5]]) >= 1 && int.Parse (ram [targets[1]]) >= 1 && int.Parse (ram [targets[2]]) >= 1 && int.Parse (ram [targets[3]]) >= 1 && int.Parse (ram [targets[4]]) >= 1) {
						GUI.Box(new Rect (0, 0, Screen.width * 1, Screen.height * 1 ), loading,inv);
						pers.GetComponent<control_pers>().ram[0] = "4";
						pers.GetComponent<control_pers>().planetsave = true;
						pers.GetComponent<control_pers>().savenow = true;
						travel = true;
					}
				}
			}
			if (type == 5){
				GUI.Box(new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7f), dialog,inv);
				if(GUI.Button( new Rect(10, Screen.height*0.65f, Screen.width*0.5f-5,Screen.height *0.075f), exitpic,inv)){
					trig = false;
				}
				if(GUI.Button( new Rect(Screen.width*0.5f+5, Screen.height*0.65f, Screen.width*0.5f-10,Screen.height *0.075f), target_picture,inv)){	
					// Here target is the level index stored in slot 0, not a count.
					pers.GetComponent<control_pers>().ram[0] = target.ToString();
					pers.GetComponent<control_pers>().planetsave = true;
					pers.GetComponent<control_pers>().savenow = true;
					GUI.Box(new Rect (0, 0, Screen.width * 1, Screen.height * 1 ), loading,inv);
					travel = true;
				}
			}
			if (type == 6) {
				GUI.Box (new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7f), dialog, inv);
				if (GUI.Button (new Rect (10, Screen.height * 0.65f, Screen.width * 0.5f - 5, Screen.height * 0.075f), exitpic, inv)) {
					trig = false;
				}
				if (GUI.Button (new Rect (Screen.width * 0.5f + 5, Screen.height * 0.65f, Screen.width * 0.5f - 10, Screen.height * 0.075f), target_picture, inv)) {	
					print (ram [targets [1]]);
					print (ram [targets [2]]);
					print (ram [targets [3]]);
					if (int.Parse(ram[targets[1]]) >= 1 && int.Parse(ram[targets[2]]) >= 1 && int.Parse(ram[targets[3]]) >= 1) {
						// Writes the player in the same click rather than through questtrig,
						// taking one from each slot and adding one to prize_pos: counts 2, 1, 3
						// become 1, 0, 2.
						ram[targets[1]] = (int.Parse(ram[targets[1]]) - 1).ToString();
						ram[targets[2]] = (int.Parse(ram[targets[2]]) - 1).ToString();
						ram[targets[3]] = (int.Parse(ram[targets[3]]) - 1).ToString();
						ram[prize_pos] = (int.Parse(ram[prize_pos]) + 1).ToString();
						pers.gameObject.GetComponent<control_pers>().ram[targets[1]] = ram[targets[1]];
						pers.gameObject.GetComponent<control_pers>().ram[targets[2]] = ram[targets[2]];
						pers.gameObject.GetComponent<control_pers>().ram[targets[3]] = ram[targets[3]];
						pers.gameObject.GetComponent<control_pers>().ram[prize_pos] = ram[prize_pos];
						pers.GetComponent<control_pers>().ram[39] = (int.Parse(pers.GetComponent<control_pers>().ram[39])+nagrada).ToString();
						pers.GetComponent<control_pers>().ramtogen = true;
						trig = false;
					}
				}
			}
		}
	}
}
