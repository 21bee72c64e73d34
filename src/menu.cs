/*
 * Runs the main menu over the 128-line all.ram save. Start loads the save into ram. Play either
 * continues to the scene stored in slot 0 or starts a new game. Delete asks for confirmation, then
 * Update zeroes the file. faketrig marks that no save is loaded, so Play must build a fresh one.
 */
using UnityEngine;
using System.IO;

public class menu : MonoBehaviour {
	public GUIStyle empt;
	public GUIStyle inv;
	public GUIStyle invlite;
	public Texture play;
	public Texture saveover;
	public Texture load;
	public Texture delete;
	bool readyfordelete;
	public Texture exitpic;
	public Texture foxwhat;
	public Texture logo_0;
	public Texture logo_1;
	string[] ram = new string[128];
	int pretime;
	bool faketrig = false;
	bool deletetrig;
	int ii;
	void Start(){
		// If reading throws, such as when the file is missing, Start stops before the reset below,
		// and faketrig stays true.
		faketrig = true;
		// Slot 101 is kept by a new game and a wipe, so it is "0" when there is no save to read.
		ram[101] = "0";
		StreamReader sr = new StreamReader (Application.persistentDataPath + "/all.ram");
		ii = 0;
		while (ii < 128){
			ram[ii] = sr.ReadLine();
			if (ram[ii] == null)ram[ii] = "0";
			print(ii + ": " + ram[ii]);
			ii++;
		}
		sr.Close();
		faketrig = false;
	}
	void Update(){
		if (deletetrig) {
			StreamWriter sw = new StreamWriter (Application.persistentDataPath + "/all.ram");
			ii = 0;
			while (ii < 128) {
				if (ii != 101) sw.WriteLine ("0");
				if (ii == 101) sw.WriteLine(ram[101]);
				ii++;
			}
			sw.Close ();
			deletetrig = false;
			readyfordelete = false;
			// After a wipe, the next Play starts a new game.
			faketrig = true;
		}
	}
	void OnGUI(){
		if (readyfordelete == true) {
			GUI.Box (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.3f), foxwhat, inv);
			if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.3f), delete, empt)) {
				deletetrig = true;
			}
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.3f), exitpic, empt)) {
				readyfordelete = false;
			}
		}
		if (readyfordelete == false) {
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.3f), play, empt)) {
				if (faketrig == false) Application.LoadLevel (int.Parse (ram [0]));
				if (faketrig) {
					// The cutscene class reads slot 0 as the scene to return to and slot 37 as its
					// sequence number. Every other slot except 101 is zeroed before the write.
					ram [0] = "1";
					ram [37] = "2";
					StreamWriter sw = new StreamWriter (Application.persistentDataPath + "/all.ram");
					ii = 0;
					while (ii < 128) {
						if (ii != 0 && ii != 37 && ii != 101)
							ram [ii] = "0";
						sw.WriteLine (ram [ii]);
						ii++;
					}
					sw.Close ();
					Application.LoadLevel (7);
				}
			}
			if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.3f), delete, empt)) {
				readyfordelete = true;
			}
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.3f), exitpic, empt)) {
				Application.Quit ();
			}
		}
	}
}
