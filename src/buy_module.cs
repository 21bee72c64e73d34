/*
 * Offers a module for sale when the player touches it, and replaces itself with the built version
 * once bought. Start reads the save file and treats entry 30+id equal to 1 as already bought. A
 * purchase takes price from entry 39 of the player's control_pers ram, marks entry 30+id there,
 * and asks that component to save.
 */
using System.IO;

using UnityEngine;


public class buy_module : MonoBehaviour {
	public int price;
	public int id;
	public Texture2D module_texture;
	public Texture2D exitpic;
	private bool buy = false;
	public GameObject building;
	public GameObject player;
	public GUIStyle text;
	public GUIStyle fon;
	private bool opengui;
	private int i;
	private int ii = 0;
	private string[] ram = new string[128];
	// Use this for initialization
	void Start () 
		{
		player = GameObject.FindGameObjectWithTag("Player");
		StreamReader sr = new StreamReader (Application.persistentDataPath+"/all.ram");
			for (ii = 0; ii < 128; ii++) 
			{
				ram[ii] = sr.ReadLine();
				if (ram[ii] == null) { ram[ii] = "0"; }
				print(ii + ": " + ram[ii]);
			}
			
			sr.Close();
			// id must keep 30+id below 128.
			if (int.Parse(ram[30+id]) == 1) 
			{
				buy=true;
			}
	}
		
		// Update is called once per frame
		void Update () 

		{
			if (buy == true) 
			{
				// The building gets this object's parent, and its world rotation is the parent's
				// rotation with the prefab's own rotation removed through its inverse.
				Instantiate (building, transform.position, this.transform.parent.rotation * Quaternion.Inverse (building.transform.rotation), transform.parent);

				buy=false;
				Destroy(this.gameObject);
			}

			
		}
		void OnCollisionEnter2D (Collision2D col) 
		{
			if (col.gameObject.tag == "Player") 
			{
			opengui=true;
			}
		}
		
		void OnGUI()
		{
			if (opengui == true) {
				GUI.Box (new Rect (-5, 30, Screen.width + 10, Screen.height * 0.7F), module_texture, fon);
				if (GUI.Button(new Rect(10,Screen.height*0.65F,Screen.width*0.5F-5,Screen.height*0.075F), exitpic, text)) 
				{
				opengui = false;
				}
				if (GUI.Button(new Rect(Screen.width*0.5F+5,Screen.height*0.65F,Screen.width*0.5F-10,Screen.height*0.075F), string.Empty + price, text)) 
				{
					// The purchase goes through only if the balance stays non-negative: with 250
					// in entry 39 and price 100, 150 is stored; with price 300 nothing happens.
					if(int.Parse(player.GetComponent<control_pers>().ram[39]) - price >= 0)
					{
					player.GetComponent<control_pers>().ram[39] = (int.Parse(player.GetComponent<control_pers>().ram[39]) - price)+ "";
				buy = true;
					// This is written to the player's copy, not this object's ram, so it persists
					// through the player's save.
					player.GetComponent<control_pers>().ram[30+id]= "1";
					player.GetComponent<control_pers>().savenow=true;
					opengui = false;
					}
				}
			}
		}
}
