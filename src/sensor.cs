/*
 * Reports whether a ship or meteor is inside this trigger, for gun to read. Entering sets target
 * and active. Leaving clears active but leaves target on the last object, and gun also clears
 * active after it fires.
 */
using UnityEngine;

public class sensor : MonoBehaviour {
    public bool active = false;
    public GameObject target;
	// Use this for initialization

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Ship" || col.gameObject.name == "meteor(Clone)")
        {
            target = col.gameObject;
            active = true;
        }
        
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Ship" || col.gameObject.name == "meteor(Clone)")
        {
            active = false;
        }
    }
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
