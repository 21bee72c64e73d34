/*
 * Moves a Player-tagged object that touches it: kuda 1 to 4 means left, down, right or up, by 120
 * on x or 80 on y, or by aa on either axis when nestandart is true.
 */
using UnityEngine;

public class krug : MonoBehaviour {
	public int kuda;
	public Vector3 fh;
	public int aa;
	public bool nestandart = false;
	// Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
void OnCollisionEnter2D(Collision2D col){
			if (col.gameObject.tag == "Player"){
				
				// fh is a copy of the position, so a shift only applies once it is assigned back;
				// kuda 3 moves a player at x 10 to x 130.
				fh = col.gameObject.transform.position;
				print ("oooOOOO");
				if (nestandart == false){
					if (kuda == 1){
						fh.x = fh.x-120;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 2){
						fh.y = fh.y-80;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 3){
						fh.x = fh.x+120;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 4){
						fh.y = fh.y+80;
						col.gameObject.transform.position = fh;
					}
				}
				if (nestandart == true){
						if (kuda == 1){
						fh.x = fh.x-aa;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 2){
						fh.y = fh.y-aa;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 3){
						fh.x = fh.x+aa;
						col.gameObject.transform.position = fh;
					}
					if (kuda == 4){
						fh.y = fh.y + aa;
						col.gameObject.transform.position = fh;
					}
				}
			}
		}
}
