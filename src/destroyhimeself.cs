/*
 * Replaces its object with a copy of h at z 1 when the player leaves the trigger, or enters it if
 * create is true. The event sets coutdown to 1 and every Update lowers it, so the swap happens on
 * the next Update only.
 */
using UnityEngine;

public class destroyhimeself : MonoBehaviour {
public GameObject h;
	public bool t = false;
	public bool create = false;
	public int coutdown;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (t == true && coutdown == 1) {
			Instantiate (h, new Vector3(transform.position.x,transform.position.y,1 ), Quaternion.identity);
			Destroy(gameObject);
		}
		coutdown = coutdown - 1;
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.name == "перс"|| col.gameObject.name == "перс(Clone)" || col.gameObject.name == "перс_(Clone)") {
			if (create == false){
				t = true;
				coutdown = 1;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "перс"|| col.gameObject.name == "перс(Clone)" || col.gameObject.name == "перс_(Clone)") {
			if (create == true){
				t = true;
				coutdown = 1;
			}
		}
	}
}
