/*
 * Draws a station control panel with two controls. A toggle button opens a camera view with a kill
 * switch and a trade button, and a separate button moves the player onto this object's parent. gun
 * reads kill and clears it after firing; trade is only set here.
 */
using UnityEngine;


public class controller : MonoBehaviour {
    public bool kill;
    public bool tocam;
    public bool opengui;
    public bool trade;
    public GUIStyle fon;
    public GUIStyle text;
    public GUIStyle empt;
    public GUIStyle leftbtn;
    public GUIStyle red_text;
    public Texture2D exitpic;
    public Texture2D campic;
    public Texture2D killpic;
    public Texture2D tradepic;
    public Texture camera_online;
    private GameObject player;
    public bool defense;
    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () 
    {

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            opengui = true;
        }
    }

    void OnGUI()
    {
        // The reparent button appears only while the player has a different parent from this
        // panel.
        if (GameObject.FindGameObjectWithTag("Player").transform.parent != this.transform.parent)
        {
            if (GUI.Button(new Rect(Screen.width * 0.35F, Screen.height * 0.35F, Screen.width * 0.35F, Screen.height * 0.35F), exitpic, red_text))
                {
                player = GameObject.FindGameObjectWithTag("Player");
                player.transform.parent = this.transform.parent;
                // These loops turn the player 1 degree at a time until the z part of its local
                // quaternion is no longer negative, then no longer positive. This leaves it within
                // about a degree of no z rotation relative to the new parent.
                while(player.transform.localRotation.z < 0) { player.transform.Rotate(0, 0, 1);}
                while (player.transform.localRotation.z > 0) { player.transform.Rotate(0, 0, -1); }
                   
                        
                }
        }

        // Touching the panel only opens it; this button both opens and closes it.
        if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.7F, Screen.width * 0.1F, Screen.height * 0.1F), campic, leftbtn))
        {
            if(opengui) {opengui = false;} else {opengui = true;}
        }
            if (opengui == true) {
                GUI.Box(new Rect(-5, 30, Screen.width + 10, Screen.height * 0.7F), string.Empty, fon);

            GUI.Box(new Rect(Screen.width * 0.025F, Screen.height * 0.075F, Screen.width * 1 - Screen.width * 0.05F, Screen.height * 1 - Screen.height * 0.05F), camera_online, empt);

            if (kill == false)
            {
                // The kill button is drawn with red_text while kill is on, and pressing it again
                // cancels the order.
                if (GUI.Button(new Rect(10 + Screen.width * 0.0F, Screen.height * 0.65F, Screen.width * 0.5F - 5, Screen.height * 0.075F), killpic, text))
                {
                    kill = true;
                }
            }
            else
            {
                if (GUI.Button(new Rect(10 + Screen.width * 0.0F, Screen.height * 0.65F, Screen.width * 0.5F - 5, Screen.height * 0.075F), killpic, red_text))
                {
                    kill = false;
                }
            }

            if (GUI.Button(new Rect(10 + Screen.width * 0.5F, Screen.height * 0.65F, Screen.width * 0.5F - 5, Screen.height * 0.075F), tradepic, text))
                {
                    // Choosing trade also closes the panel.
                    trade = true;
                opengui = false;
                }
            }
    }
}
