/*
 * Moves a unit along a fixed heading and applies its effect on arrival. Start picks a destination
 * by targetid and a starting rotation by the pair of targetid and id. Update then moves it 0.1
 * units along its local up axis every frame, so that rotation alone sets its course. On touching a
 * talk object with another id, it adjusts standings in the player's Spaceship ram array, whose
 * numbers are stored as strings, and destroys itself.
 */
using UnityEngine;

public class caravan : MonoBehaviour
{
    public bool army;
    public int targetid;
    public int id;
    GameObject target;
	// Use this for initialization
	void Start () {
        // Each branch rotates only for ids other than targetid; a unit whose id equals targetid
        // keeps its prefab rotation.
        if (targetid == 0)
        {
            target = GameObject.Find("planet_2");
            if (id == 1)
            {
                transform.Rotate(0, 0, -126);

            }
            if (id == 2)
            {
                transform.Rotate(0, 0, -153);

            }
        }
        if (targetid == 1)
        {
            target = GameObject.Find("planet_3");
            if (id == 0)
            {
                transform.Rotate(0, 0, 55);

            }
            if (id == 2)
            {
                transform.Rotate(0, 0, 147);

            }
        }
        if (targetid == 2)
        {
            target = GameObject.Find("planet_3");
            if (id == 0)
            {
                transform.Rotate(0, 0, 27);

            }
            if (id == 1)
            {
                transform.Rotate(0, 0, -32);

            }
        }
        if (targetid == 3)
        {
            target = GameObject.Find("planet_1");

            if (id == 0)
            {
                transform.Rotate(0, 0, -26);

            }
            if (id == 1)
            {
                transform.Rotate(0, 0, -66);

            }
            if (id == 2)
            {
                transform.Rotate(0, 0, -85);

            }
        }


    }


	
	// Update is called once per frame
	void Update () {
        transform.Translate(0, 0.1f, 0);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Touching a talk object that shares this unit's id does nothing, and the unit keeps
        // moving.
        if (col.gameObject.GetComponent<talk>().id != id)
        {
            if (army == true)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[125 + id] )- 1);
            }

            // Both branches can run: an army unit reaching id 3 nets +2, so "10" in ram[125 + id]
            // becomes "12".
            if (col.gameObject.GetComponent<talk>().id == 3)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[125 + id]) + 3);
                GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[38] = "" + (int.Parse(GameObject.FindGameObjectWithTag("Player").GetComponent<Spaceship>().ram[38]) + 10);

            }

            Destroy(gameObject);
        }
    }
}
