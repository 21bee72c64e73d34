using UnityEngine;
using System.IO;
public class slime : MonoBehaviour {
	int pos;
	int col;
	string[] ram = new string[128];
	public int life = 30;
	int ii;
	int sls;
	int k;
	public int type;
	public GameObject bottle;
	// Use this for initialization
	void Start () {
		k = 1;
		// The save file holds 128 lines, one value per slot. Missing lines become "0", and a
		// missing file makes the constructor throw.
		StreamReader myFilereader = new StreamReader(Application.persistentDataPath+ "/all.ram");
		for(ii = 0; ii < 128;ii++){

			ram[ii]=myFilereader.ReadLine(); 
			if (ram[ii] == null) {
				ram[ii] = "0";
			}
			print(ii+": "+ram[ii]);
		}

		myFilereader.Close();

			}
	
	// Update is called once per frame
	void Update () {
		for(ii = 0; ii < 128;ii++){
			if (ram[ii] == null) {
				ram[ii] = "0";
			}
		}

		// sls is loaded from slot 4 once, so the hits add up.
		if (k == 1){
		sls = int.Parse(ram[4]);
		k = 0;
		}

		// On death, slot 4 is written back and all 128 lines are rewritten before the object is
		// destroyed.
		if (life <= 0) {
			ram[4] = sls.ToString();
			StreamWriter myFile = new StreamWriter(Application.persistentDataPath+ "/all.ram");
			for(ii = 0; ii < 128;ii++){
				myFile.WriteLine( ram[ii]); 
			}
			
			myFile.Close();
			Destroy (gameObject);
		}
		// Moves right while col is 0 to 58 and left from 59 to 118, then wraps to 0. That gives
		// 59 frames each way at 0.1 per frame, so the slime comes back to where it started.
		if (col < 60) {
			col = col + 1;
			pos = 1;
		}
		if (col > 59) {
			col = col + 1;
			pos = 2;
		}
		if (col == 119 ) {
			col = 0;
		}
		if (pos == 1) {
			transform.Translate (0.1f, 0f, 0f);
		}
		if (pos == 2) {
			transform.Translate (-0.1f, 0f, 0f);
		}
	}

	void OnCollisionEnter(Collision collision) {

	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "bottls") {
			life--;
			sls++;
			Instantiate (bottle, transform.position, transform.rotation);
		}
		print ("wooooooooooow");
	}

}
