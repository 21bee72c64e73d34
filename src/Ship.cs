/*
 * Runs one trader ship that flies up to the station, docks when it hits a hangar module, waits,
 * then backs away and removes itself. While the command center's controller has its trade flag
 * set, it draws a buy/sell panel. Start rolls a random offer. All trade results go into the
 * player's control_pers.ram string array: slot 39 is the balance, the slots at towar and towar1
 * hold goods counts, and slot 125+id holds a per-id counter. id must be set before Start runs,
 * because the goods slots and the spawn check depend on it.
 */
using UnityEngine;
public class Ship : MonoBehaviour {
	public GUIStyle inv;
	public GUIStyle empt;
	public GUIStyle blue;
	public Texture2D buypic;
	public Texture2D sellpic;
	public Texture2D exitpic;
	public Texture2D moneypic;
	public Texture2D[] products 	= new Texture2D[60];
	public bool buysell;
	public bool tradenow;
	public bool destroynow;
	public string status 	= "to_station";
	public int wait;
	public int id;
	GameObject player;
	GameObject command_center;
	public int category;
	public int product;
	public int product1;
	public int buysellint;
	public int price;
	public int towar;
	public int price1;
	public int towar1;
	void Start () {
		command_center = GameObject.Find ("панель управления");
		player = GameObject.FindGameObjectWithTag ("Player");
		// Random.Range with ints excludes the upper bound, so category is 0, 1 or 2.
		category	= Random.Range (0, 3);
		product		= Random.Range (0, 4);
		product1	= Random.Range (0, 19);
		buysellint	= Random.Range (0, 2);
		if (buysellint == 0) buysell = false;
		if (buysellint == 1) buysell = true;
		// Buy price is 0..18 in steps of 2, plus 1..3 times category, plus product. For example,
		// rolls of 4 and 3 with category 2 and product 1 give 8+6+1=15.
		price		= Random.Range (0, 10) * 2 + Random.Range (1, 4) * category + product;
		price1		= Random.Range (0, 10) + Random.Range (1, 4) * category + product1;
		// Each category block sets a base ram slot of 80, 40 or 4. For example, category 1,
		// product 2 and id 0 give towar = 40+2+5 = 47. The sell slot towar1 spans base+0..18, such
		// as 40..58.
		if (category == 2){
			towar	= 80 + product + (id + 1) * 5;
			towar1	= 80 + product1;
		}
		if (category == 1){
			towar	= 40 + product + (id + 1) * 5;
			towar1	= 40 + product1;
		}
		if (category == 0){
			towar	= 4 + product + (id + 1) * 5;
			towar1	= product1 + 4;
		}
		// If the counter for this id has fallen to -500 or below, the ship is removed as soon as
		// it spawns.
		if (int.Parse(player.GetComponent<control_pers>().ram[125 + id])<=-500)Destroy(this.gameObject);
	}
	void Update () {
		// tradenow is only turned on here. The exit button must also clear the controller's flag,
		// or this line would reopen trade on the next frame.
		if (command_center.GetComponent<controller>().trade == true) tradenow = true;
		if (destroynow == true){
			// Setting destroynow takes 75 from the id counter, asks control_pers to save, and
			// removes the ship in the same frame.
			player.GetComponent<control_pers>().ram[125 + id] = (int.Parse(player.GetComponent<control_pers>().ram[125 + id]) - 75).ToString();
			player.GetComponent<control_pers>().savenow = true;
			Destroy (this.gameObject);
		}
		if (status == "to_station") this.transform.Translate (new Vector3 (0, 0.05f));
		if (status == "idle"){
			// Counts down the 1500 frames set on docking; the same wait keeps falling while
			// leaving, and the ship is removed once it drops below -400. A trade closed while
			// leaving (wait below zero) goes on leaving.
			if (wait > 0) wait--;
			if (wait <= 0) status = "to_space";
		}
		// This runs after the idle check, so while trading neither movement branch runs and wait
		// stays frozen.
		if (tradenow == true) status = "trade";
		if (status == "to_space"){
			this.transform.Translate (new Vector3 (0, -0.05f));
			wait--;
			if (wait < -400) Destroy (this.gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		// Docking works with both the scene instance and a spawned clone of the hangar. Any such
		// hit restarts the 1500-frame wait.
		if (col.gameObject.name == "модуль_ангар" || col.gameObject.name == "модуль_ангар(Clone)"){
			status = "idle";
			wait = 1500;
		}
	}
	void OnGUI(){
		if (tradenow == true) {
			// The picture index is product+(id+1)*5+category*20. For example, product 2, id 0 and
			// category 1 give 27, within the 60-texture array.
			GUI.Box (new Rect (0f, 30f, Screen.width * 0.5f, Screen.height * 0.275f), products [product + (id + 1) * 5 + category * 20], inv);
			GUI.Box (new Rect (Screen.width * 0.5f, 30f, Screen.width * 0.5f, Screen.height * 0.275f), products [product1 + category * 20], inv);
			GUI.Box (new Rect (0f, Screen.height * 0.275f, Screen.width * 0.5f, Screen.height * 0.025f), string.Empty + price, empt);
			GUI.Box (new Rect (Screen.width * 0.5f, Screen.height * 0.275f, Screen.width * 0.5f, Screen.height * 0.025f), string.Empty + price1, empt);
			// GUI.Button is evaluated first, so the button is drawn even when the balance is below
			// price. A buy moves price out of slot 39, adds one unit at towar, flags ramtogen and
			// adds 5 to the id counter.
			if (GUI.Button (new Rect (0f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.23f), buypic, blue) && int.Parse (player.GetComponent<control_pers> ().ram [39]) >= price) {
				player.GetComponent<control_pers> ().ram [39] = (int.Parse (player.GetComponent<control_pers> ().ram [39]) - price).ToString ();
				player.GetComponent<control_pers> ().ram [towar] = (int.Parse (player.GetComponent<control_pers> ().ram [towar]) + 1).ToString ();
				player.GetComponent<control_pers> ().ramtogen = true;
				player.GetComponent<control_pers> ().ram [125 + id] = (int.Parse (player.GetComponent<control_pers> ().ram [125 + id]) + 5).ToString ();
			}
			if (GUI.Button (new Rect (Screen.width * 0.5f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.23f), sellpic, blue)) {
				print ("towar" + towar1);
				// A sale needs at least one unit in slot towar1. It pays price1 and leaves the id
				// counter unchanged.
				if (int.Parse (player.GetComponent<control_pers> ().ram [towar1]) >= 1) {
					player.GetComponent<control_pers> ().ram [39] = (int.Parse (player.GetComponent<control_pers> ().ram [39]) + price1).ToString ();
					player.GetComponent<control_pers> ().ram [towar1] = (int.Parse (player.GetComponent<control_pers> ().ram [towar1]) - 1).ToString ();
					player.GetComponent<control_pers> ().ramtogen = true;
				}
			}
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.53f, Screen.width * 0.5f - 5f, Screen.height * 0.075f), exitpic, blue)) {
				status = "idle";
				tradenow = false;
				command_center.GetComponent<controller> ().trade = false;
				player.GetComponent<control_pers> ().savenow = true;
			}
		}
	}
}
