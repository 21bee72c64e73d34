/*
 * Type 1 objects loop a patrol path. Touching the player while save slot 66 reads 0 sends the
 * player to a fixed point.
 */
using UnityEngine;

public class patrol : MonoBehaviour {
	int i;
	public int type;
	int phase;
	int tick;
	void Start () {
	}
	void Update () {
		if (type == 1){
			if (tick < 400)		this.transform.Translate (0f, 0.01f, 0f);
			// Ninety one-degree turns follow each 4-unit leg, making a square loop.
			if (tick >= 400 && tick < 490)this.transform.Rotate(0f, 0f, 1f);
			if (tick == 490)		tick = 0;
			tick++;
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player" && int.Parse (col.gameObject.GetComponent<control_pers> ().ram [66]) == 0) {
			print ("WHAT ARE YOU DOING ZDES");
			col.gameObject.transform.SetPositionAndRotation (new Vector3 (-26, 14.6f, -3), col.transform.rotation);
		}
	}
}
