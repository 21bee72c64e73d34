/*
 * A pickup that, when touched by a Player-tagged object, adds one to that player's slot 80 plus
 * id, sets ramtogen and removes itself; id 3 updates slot 83.
 */
using UnityEngine;

public class item_on_zemlya : MonoBehaviour {

	public int id;
	public int localid;
	int su;
	public string [] ram = new string[128];
	int ii;
	int localii;
	public char[] ids = new char[11];
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	   void OnCollisionEnter2D(Collision2D col)
   {
	   	if (col.gameObject.tag == "Player"){
	   		col.gameObject.GetComponent<control_pers>().ram[80+id] = (int.Parse(col.gameObject.GetComponent<control_pers>().ram[80+id]) + 1).ToString();
	   		col.gameObject.GetComponent<control_pers>().ramtogen = true;
	   		Destroy(gameObject);
	   	}
   }
}
