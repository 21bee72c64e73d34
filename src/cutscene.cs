/*
 * Plays a short scripted scene between levels. Start reads 128 lines of the all.ram save into ram,
 * then takes the scene to return to from slot 0 and the sequence number from slot 37. Update
 * counts frames in timer and, for sequences 0 to 3, spawns prefabs from allobjects into actors,
 * moves and scales them on fixed frames, then loads scene scenenum. Timing is counted in frames,
 * not seconds, so playback speed follows the frame rate. Sequence 3 ends only once OnGUI's exit
 * button sets tg.
 */
using UnityEngine;
using System.IO;

public class cutscene : MonoBehaviour {
	int scenenum;
	int cutscenenum;
	public string[] 	ram 			= new string[128];
	int timer;
	int k;
	int i;
	int ii;
	public GameObject[] 	allobjects		= new GameObject[30];
	public GameObject[] 	actors			= new GameObject[10];
	public GUIStyle 	inv;
	public Texture 		exitpic;
	bool tg; 
	public AudioSource growl;
	public AudioSource music;
	void Start () {
		// StreamReader throws if the save file is missing. Past the end of the file ReadLine
		// returns null, so a short file is padded with "0".
		StreamReader sr = new StreamReader (Application.persistentDataPath + "/all.ram");
		ii = 0;
		while (ii < 128){
			ram[ii] = sr.ReadLine();
			if (ram[ii] == null)ram[ii] = "0";
			print(ii + ": " + ram[ii]);
			ii++;
		}
		sr.Close();
		scenenum = int.Parse (ram [0]);
		cutscenenum = int.Parse (ram [37]);
	}
	void Update () {
		if (cutscenenum == 0) {
			// Over 200 frames the first prefab rises 0.025 a frame, 5 units in total. It is then
			// swapped for the second, which grows 0.01 a frame while rising, until frame 400 loads
			// the scene.
			if (timer == 0) actors[0] = Instantiate(allobjects[0]);
			if (timer < 200) actors[0].transform.Translate (0f, 0.025f, 0f);
			timer = timer + 1;
			if (timer == 200) {
				Destroy(actors[0]);
				actors[0] = Instantiate(allobjects[1]);
			}
			if (timer > 200) {
				actors[0].transform.localScale = actors[0].transform.localScale + new Vector3 (0.01f, 0.01f);
				actors[0].transform.Translate (0f, 0.01f, 0f);
			}
			if (timer == 400) {
				Destroy(actors[0]);
				Application.LoadLevel (scenenum);
			}
		}
		if (cutscenenum == 1) {
			if (timer == 0) actors[0] = Instantiate(allobjects[2]);
			if (timer == 200) actors[1] = Instantiate (allobjects[3]);
			// Each frame after 200, the x scale is negated and cut by 1%, so the sprite flips
			// every frame while it narrows.
			if (timer > 200)actors[1].gameObject.transform.localScale = new Vector3(- actors[1].gameObject.transform.localScale.x * 0.99f, actors[1].gameObject.transform.localScale.y, actors[1].gameObject.transform.localScale.z );
			timer++;
			if (timer == 400) actors[2] = Instantiate (allobjects[4]);
			// Frames 401..674 move actors 0 and 2 down 0.1 each. The growl starts 35 frames before
			// actor 0 is destroyed, and the scene loads at 800.
			if (timer > 400 && timer < 675){
				actors[0].gameObject.transform.Translate (0f, -0.1f, 0f);
				actors[2].gameObject.transform.Translate (0f, -0.1f, 0f);
			}
			if (timer == 640) growl.Play ();
			if (timer == 675) {
				Destroy(actors[0].gameObject);
				print ("Roar");
			}
			if (timer == 800){
				Application.LoadLevel (scenenum);
			}
		}
		if (cutscenenum == 2) {
			if (timer == 0) {
				actors[0] = Instantiate (allobjects[5]);
				actors[1] = Instantiate (allobjects[6]);	
			}
			if (timer == 200)actors[2] = Instantiate (allobjects[7]);
			if (timer >= 200 && timer < 250)actors[2].transform.Translate (-0.1f, -0.13f, 0f);
			if (timer == 250) {
				Destroy (actors [2]);
				actors [2] = Instantiate (allobjects [8]);
			}
			if (timer == 270){
				Destroy (actors [0]);
				Destroy (actors [1]);
				Destroy (actors [2]);
			}
			// At frame 270 the three actors are rebuilt. The new actor 0 is turned 120° before its
			// 5-unit move, so Translate, working in local space by default, moves it along the
			// rotated axis.
			if (timer == 270) {
				actors [0] = Instantiate (allobjects [5]);
				actors[0].transform.Rotate(0f, 0f, 120f);
				actors [1] = Instantiate (allobjects [9]);
				actors [2] = Instantiate (allobjects [10]);
				actors [0].transform.Translate (0, -5, 0);
			}
			if (timer > 270){
				actors[0].gameObject.transform.localScale = new Vector3(actors[0].gameObject.transform.localScale.x * 0.97f, actors[0].gameObject.transform.localScale.y * 0.97f, actors[0].gameObject.transform.localScale.z );
				actors[0].transform.Translate (0f, 0.1f, 0.01f);
			}
			if (timer == 400)Application.LoadLevel (scenenum);
			timer++;
		}
		if (cutscenenum == 3){
			if (timer == 0){
				actors[0] = Instantiate (allobjects[4]);
				actors[0].transform.position = new Vector3(0f, 0f, 0f);
			}
			timer++;
			// A hundred frames at 0.95 leave about 0.006 of the size. The next hundred at 1.15 end
			// roughly 6,900 times the starting size.
			if (timer >= 100 && timer < 200)actors[0].gameObject.transform.localScale = new Vector3(actors[0].gameObject.transform.localScale.x * 0.95f, actors[0].gameObject.transform.localScale.y * 0.95f, actors[0].gameObject.transform.localScale.z );
			if (timer >= 200 && timer < 300)actors[0].gameObject.transform.localScale = new Vector3(actors[0].gameObject.transform.localScale.x * 1.15f, actors[0].gameObject.transform.localScale.y * 1.15f, actors[0].gameObject.transform.localScale.z );
			if (timer == 300){
				Destroy(actors[0]);
				actors[0] = Instantiate (allobjects[11]);
				actors[1] = Instantiate (allobjects[12]);
				music.Play();
			}
			// Actor 1 creeps up 0.005 a frame. From frame 3200 the exit button appears, and a
			// press sets tg so the scene loads.
			if (timer > 300 && timer < 29500)actors[1].transform.Translate(0f, 0.005f, 0f);
			if (timer>=3200 && tg == true) Application.LoadLevel(scenenum);
		}
	}
	void OnGUI(){
		if (cutscenenum==3 && timer >= 3200 && GUI.Button(new Rect (0f, Screen.height * 0f, Screen.width, Screen.height * 0.1f), exitpic, inv)){
			tg = true;
		}
	}
}
