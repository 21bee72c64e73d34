/*
 * Drifts a meteor along its local y axis while slowly turning it.
 */
using UnityEngine;

public class meteor : MonoBehaviour {

		// Use this for initialization
	    private GameObject player;
		void Start () 
		{
        player = GameObject.FindGameObjectWithTag("Player");
		}
		
		// Update is called once per frame
		void Update () {
		transform.Translate(new Vector3(0, 0.05F, 0));
        transform.Rotate(0, 0, -0.05F);
		}
	void OnCollisionEnter2D(Collision2D col)
	{
	// On hitting the station collider found by this name, the meteor moves the player one level up
	// in the hierarchy, off its current parent, and removes itself.
	if(col.gameObject.name == "станция_коллайдер 1")
       	{
        player.transform.parent = player.transform.parent.transform.parent;
           Destroy(this.gameObject);
		}
	}
   
}
