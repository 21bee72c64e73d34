/*
 * Reads 128 lines of all.ram from persistentDataPath in Start, using "0" past the end, then spawns
 * one slime prefab in the first Update, picked by slot 1, or slot 24 when player is true; ha stops
 * any further spawns. musicer keeps stingSource playing.
 */
using UnityEngine;
using System.IO;
public class slimespawner : MonoBehaviour {

	int ii;
	public string [] ram = new string[128];
	public bool player = false;
	int ha;
	public GameObject[] slimes = new GameObject[40];
	public bool musicer = false;
	public bool AAAA = false;
	public AudioSource stingSource; 
	// Use this for initialization
	void Start () {
		ha = 1;
		StreamReader myFilereader = new StreamReader(Application.persistentDataPath+ "/all.ram");
		for(ii = 0; ii < 128;ii++){
				
			ram [ii] = myFilereader.ReadLine (); 
			if (ram [ii] == null) {
				ram [ii] = "0";
			}}
		
		myFilereader.Close();
	}
	
	// Update is called once per frame
	void Update () {

		// Checked first, so with AAAA set and slot 1 at 5 or more the slime appears 5 units higher
		// and the other spawns are skipped.
		if (ha == 1 && AAAA == true && int.Parse (ram [1]) >= 5) {
			Instantiate (slimes [int.Parse (ram [1])], new Vector3 (transform.position.x, transform.position.y+5), Quaternion.identity);
			ha = 0;
		}
		if (musicer){
			if (!stingSource.isPlaying) {
				stingSource.Play ();
			}
		}
		for(ii = 0; ii < 128;ii++){
			if (ram[ii] == null) {
				ram[ii] = "0";
			}
		}
		if (ha == 1 && player == false ) {
			Instantiate (slimes[int.Parse(ram[1])], new Vector3 (transform.position.x, transform.position.y), Quaternion.identity);
			ha = 0;
		}
		if (ha == 1 && player == true ) {
			Instantiate (slimes [int.Parse (ram [24])], new Vector3 (transform.position.x, transform.position.y), Quaternion.identity);
			ha = 0;
		}
	}
}
