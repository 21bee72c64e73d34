/*
 * Watches for a player object by name, keeps it in plau and sets flags on its control_pers; once
 * ch turns true, Update destroys that player, spawns spawnvenicle at this transform and destroys
 * this object.
 */
using UnityEngine;

public class New_venicle : MonoBehaviour {
	public GameObject spawnvenicle;
	public GameObject plau;
	public bool ch;
	public string [] ram = new string[128];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
if (ch == true){
			print("AAAAAAAAAAAAAAAAAAAAAAAAAAA");
		}
		// Destroy is deferred to the end of the frame, so Instantiate still reads this object's
		// position and rotation.
		if (ch == true){
			print(ch);
			Destroy (plau);
			Instantiate (spawnvenicle, transform.position, transform.rotation);
			print ("spawnit");
			Destroy (gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.name == "перс" || col.gameObject.name == "перс(Clone)") {
			plau = col.gameObject;
			ram = col.gameObject.GetComponent<control_pers>().ram;
			col.gameObject.GetComponent<control_pers>().savenow = true;
			col.gameObject.GetComponent<control_pers>().venspawn = gameObject;
			print("fuckit");
		}
		if (col.gameObject.name == "перс_(Clone)") {
			Destroy(gameObject);
		}

	}
}
