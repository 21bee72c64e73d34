/*
 * Flies the player's ship in a map scene from on-screen buttons and leaves for other scenes
 * through the shared 128-line save file. Start reads every line into ram. Each exit path in Update
 * writes the whole array back before loading a scene, so changes made here carry over. toplanet,
 * letshome and savetocutscene are set from outside. The GUI raises and lowers speed, and Update
 * applies it.
 */
using UnityEngine;
using System.IO;
public class Spaceship : MonoBehaviour 
{
		// Use this for initialization
		public string[] ram = new string[128];
		public GUIStyle blue;
		public Texture left;
		public Texture up;
		public Texture right;
		public Texture minimapcam;
		public Texture mappic;
		private bool maptrig = false;
		public bool savetocutscene;
		public bool letshome = false;
		private int speed = 0;
		private int k = 0;
		private int i = 0;
		private int ii = 0;
		public int toplanet;
		void Start ()
		{
			k = 1;
			StreamReader sr = new StreamReader (Application.persistentDataPath+"/all.ram");
					for (ii = 0; ii < 128; ii++) 
					{
						ram[ii] = sr.ReadLine();
						if (ram[ii] == null) { ram[ii] = "0"; }
						print(ii + ": " + ram[ii]);
					}
					
					sr.Close();

		}
		// Update is called once per frame
		void Update () 
			{
				// Any value from 0 up picks a scene by offset: toplanet 2 stores "10" in entry 0
				// and loads scene 10. Entries 2 and 3 are zeroed on this exit and on the home
				// exit.
				if (toplanet > -1) 
				{
					ram[2]= "0";
					ram[3]= "0";
					ram[0]= (8+toplanet).ToString();
					StreamWriter sw = new StreamWriter (Application.persistentDataPath+"/all.ram");
										for (ii = 0; ii < 128; ii++) 
										{
										sw.WriteLine(ram[ii]);
										print("save the" + ii + ram[ii]);
										}
										
										sw.Close();
					Application.LoadLevel(8+toplanet);
				}
				if (letshome == true) 
				{
					ram[0]= "1";
					ram[2]= "0";
					ram[3]= "0";
					StreamWriter sw = new StreamWriter (Application.persistentDataPath+"/all.ram");
										for (ii = 0; ii < 128; ii++) 
										{
										sw.WriteLine(ram[ii]);
										print("save the" + ii + ram[ii]);
										}
										
										sw.Close();
					Application.LoadLevel(1);
				}
				// Unlike the other two exits, this one saves ram unchanged before loading scene 7.
				if (savetocutscene == true) 
				{
					
					StreamWriter sw = new StreamWriter (Application.persistentDataPath+"/all.ram");
										for (ii = 0; ii < 128; ii++) 
										{
										sw.WriteLine(ram[ii]);
										print("save the" + ii + ram[ii]);
										}
										
										sw.Close();
					Application.LoadLevel(7);
				}
				// At the top speed of 100 the ship moves 1 unit along its local y axis per frame.
				if (speed>0) 
				{
					this.transform.Translate(0, speed*0.01F,0);
				}
			}

			
		
		void OnGUI()
		{
			
		
			GUI.Box (new Rect (0, 0, Screen.width * 0.15F, Screen.height * 0.05F),""+ram[39],blue);
				// While the map is open the steering buttons are not drawn, so the else branch
				// never runs and speed holds its last value.
				if(maptrig==false)
				{
				// RepeatButton returns true on each GUI event while held, and OnGUI runs for
				// several events per frame, so turning and speed changes happen per event, not per
				// frame.
				if (GUI.RepeatButton (new Rect (Screen.width * 0.2F, Screen.height * 0.8F, Screen.width * 0.2F, Screen.height * 0.1F), left, blue))
				{
				this.transform.Rotate(0,0,1);
				}
			
				if (GUI.RepeatButton (new Rect (Screen.width * 0.4F, Screen.height * 0.7F, Screen.width * 0.2F, Screen.height * 0.1F), up, blue))
				{
					// Speed climbs in steps of 2 from 0 and stops at 100. Any event without the
					// button held lowers it by 1, so the ship coasts to a stop after release.
					if(speed < 100) {speed+=2;}
				}
				else
				{
				if(speed>0) {speed-=1;}
				}
				if (GUI.RepeatButton (new Rect (Screen.width * 0.6F, Screen.height * 0.8F, Screen.width * 0.2F, Screen.height * 0.1F), right, blue))
				{
					this.transform.Rotate (0, 0, -1);
				}
				if (GUI.Button (new Rect (Screen.width * 0.8F, Screen.height * 0.9F, Screen.width * 0.2F, Screen.height * 0.1F), mappic, blue))
				{

					maptrig=true;
				}
				}
				if (maptrig == true) 
				{
				GUI.Box (new Rect (Screen.width * 0, Screen.height * 0.05F, Screen.width * 1, Screen.height * 0.65F),minimapcam,blue);

				// It uses the same rect and image as the open button, so it acts as a toggle.
				if (GUI.Button (new Rect (Screen.width * 0.8F, Screen.height * 0.9F, Screen.width * 0.2F, Screen.height * 0.1F), mappic, blue))
				{
					
					maptrig=false;
				}
				}

		}
}
