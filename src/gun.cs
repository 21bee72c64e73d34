/*
 * Turns a turret that spins slowly while idle and, once the control panel's kill switch is on,
 * fires at whatever its sensor reports. status follows the panel's kill flag. A shot clears both
 * the sensor and the kill flag, so each kill order destroys one target.
 */
using UnityEngine;

public class gun : MonoBehaviour {
    public bool guntrue = false;
    public int coutdown;
    public GameObject command_center;
    public string status = "idle";
    public GameObject sensor;
	// Use this for initialization
	void Start () 
    {
        // Looks up the controller object by its name.
        command_center = GameObject.Find("панель управления");
    }
	
	// Update is called once per frame
	void Update () 
    {
       
        if (status == "idle"){transform.Rotate(new Vector3(0, 0, -1));}
        if (guntrue) {

            if (command_center.GetComponent<controller>().kill == true && status == "idle")
            {
                status = "kill";
            }
            if (command_center.GetComponent<controller>().kill == false && status == "kill")
            {
                status = "idle";
            }
            if (status == "kill")
            {
                if (sensor.GetComponent<sensor>().active == false) { transform.Rotate(new Vector3(0, 0, -1)); }
                // When a target appears the turret jerks 20 degrees and starts a countdown. It is
                // set to 100, cut to 99 the same frame, and reaches 1 after 98 more frames, when
                // the shot lands, even if the sensor has gone inactive by then.
                if (sensor.GetComponent<sensor>().active == true && coutdown == 0) 
                {
                coutdown = 100;
                transform.Rotate(new Vector3(0, 0, -20));
                }
                if (coutdown > 1) {coutdown--;}
                if (coutdown == 1) 
                {
                // The sensor's target must carry a Ship component.
                sensor.GetComponent<sensor>().target.GetComponent<Ship>().destroynow = true;
                sensor.GetComponent<sensor>().active = false;
                command_center.GetComponent<controller>().kill = false;
                coutdown = 0;
                }

            }
            

        }
    }
}
