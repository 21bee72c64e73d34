/*
 * Draws three full-width buttons at 64%, 74% and 84% of screen height: Go loads level 5, Your
 * slime loads level 3, and Exit quits.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	public GUIStyle mystyle;
	string mainquestt;
	int mainquest;
	public Texture bck;
	public Texture  logo;
	int fap;
	public Texture  logot;
	public Texture  logott;
	public string s = "This is a test";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		// fap is never assigned, so the label reads Go0.
		if (GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.64f,Screen.width * 0.70f, Screen.height * 0.1f), "Go"+fap,mystyle)){
			Application.LoadLevel(5);
		}
		if (GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.74f,Screen.width * 0.70f, Screen.height * 0.1f), "Your slime",mystyle)){
			Application.LoadLevel(3);
		}
		if (GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.84f,Screen.width * 0.70f, Screen.height * 0.1f), "Exit",mystyle)){
			Application.Quit();
		}
	}
}
