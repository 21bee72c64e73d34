/*
 * Lets the player spend slimes in batches of ten to raise a per-type gene count. Start loads 128
 * ram lines from all.ram. While the panel is closed, Update keeps copying the player's
 * control_pers ram and reparsing slime counts from ram[4..23] and gene counts from ram[40..59]. A
 * collision opens the panel, where OnGUI pages through twenty types five at a time and takes one
 * slime per click on the central button. After ten clicks it adds one gene and writes both arrays
 * back into ram, and exit pushes ram to control_pers and sets ramtogen.
 */
using UnityEngine;
using System.IO;

public class synth : MonoBehaviour {
	public GUIStyle inv;
	public GUIStyle empt;
	public Texture2D dialog;
	public Texture2D dialog1;
	public Texture2D exitpic;
	public Texture2D leftbutton;
	public Texture2D rightbutton;
	/// <summary>
	/// Panel mode: 0 keeps syncing from the player in Update, and 1 draws the panel in OnGUI and
	/// stops that sync.
	/// </summary>
	public int trg;
	/// <summary>
	/// Selected row, 1 to 5, or 0 for none. Together with marker it picks type marker+altrg-1.
	/// </summary>
	public int altrg;
	/// <summary>
	/// Slimes spent toward the current gene, 0 to 10. It is reset by any row or page button.
	/// </summary>
	public int colvo;
	public int exit;
	public int b_green;
	public int b_red;
	public int b_fox;
	public int b_poison;
	public int b_ice;
	public int i;
	public int ii;
	/// <summary>
	/// Page offset into the twenty types. The page buttons keep it at 0, 5, 10 or 15, so marker+4
	/// never passes index 19.
	/// </summary>
	public int marker;
	public int selectmarker;
	
	public GameObject perc;

	public int[] slimes = new int[20];
	public Texture2D[] slimetextures = new Texture2D[20];
	/// <summary>
	/// Local copy of 128 save entries as strings. Counts are parsed from it and written back into
	/// it.
	/// </summary>
	public string[] ram = new string[128];
	public int[] gens = new int[20];
	// Use this for initialization
	void Start () {
		
		perc = GameObject.FindGameObjectWithTag("Player");
		
		// ReadLine returns null past the end of the file, so a short file leaves later entries as
		// "0" rather than null. A missing file makes the constructor throw.
		StreamReader sr = new StreamReader(Application.persistentDataPath + "/all.ram");
			      ii=0;
			      while(ii<128){
			          ram[ii]=sr.ReadLine();
					  if(string.IsNullOrEmpty(ram[ii])){
							ram[ii]="0";
						}
			          ii++;
			      }
			      sr.Close();
		
		
				// Slime counts live at ram[4..23] and gene counts at ram[40..59]. Both layouts
				// must match the write-back in OnGUI.
				for(i=0;i<20;i+=1){
					slimes[i]=int.Parse(ram[4+i]);
				}
		
		for(ii=0;ii<20;ii+=1){
					gens[ii]=int.Parse(ram[40+ii]);
				}
	}
	
	void Update () {
		
		 // Runs every frame while the panel is closed, so changes to the player's ram are picked
		 // up before the panel opens.
		 if (trg == 0){
		  			ii=0;
			      while(ii<128){
			          ram[ii]=perc.GetComponent<control_pers>().ram[ii];
			          ii++;
			      }
			
				for(i=0;i<20;i+=1){
					slimes[i]=int.Parse(ram[4+i]);
				}
		
		ii = 0;
				for(ii=0;ii<20;ii+=1){
					gens[ii]=int.Parse(ram[40+ii]);
				}
		 }
		
		
	}
	
	
	void OnGUI () {
		if (trg == 1){
			GUI.Box (new Rect (Screen.width*0f,Screen.height*0.0f,Screen.width+10,Screen.height*0.7f), dialog, inv);
			// The whole local ram is copied to the player's component before ramtogen is set, so
			// the flag is raised only after the new values are in place.
			if (GUI.Button (new Rect(10,Screen.height*0.6f,Screen.width-20,Screen.height*0.1f), exitpic, inv)){
				trg = 0;
				ii=0;
			      while(ii<128){
			          perc.GetComponent<control_pers>().ram[ii]=ram[ii];
			          ii++;
			      }
					perc.GetComponent<control_pers>().ramtogen = true;
					print ("gotovo");
			}
			// Clearing colvo on a page change drops any partial batch count, so a new batch starts
			// again from ten.
			if (marker < 15 && GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f), rightbutton, empt)){
					colvo = 0;
					marker +=5;			
			}
			if (marker > 0 && GUI.Button (new Rect(Screen.width*0,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f), leftbutton, empt)){
					colvo = 0;
					marker -=5;					
			}
		// левая клетка слайсера
			if (marker == 0){
				// The first page draws types in the order 2,3,1,0,4 from top to bottom, and each
				// row's altrg is its type + 1, so the spend and the gene take the type shown.
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+2], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+3], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+1], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+0], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+4], inv);
				
				// Each row button shows the stock of its type and only selects it. Spending
				// happens in the central button below.
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+2],empt)){
					altrg = 3;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+3],empt)){
					altrg = 4;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+1],empt)){
					altrg = 2;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+0],empt)){
					altrg = 1;
					colvo=0;
				}			
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+4],empt)){
					altrg = 5;
					colvo=0;
				}			
			}
		// правая клетка слайсера		
			if (marker != 0){
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+0], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+1], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+2], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+3], inv);
				GUI.Box(new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.1f), slimetextures[marker+4], inv);
				
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+0],empt)){
					altrg = 1;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+1],empt)){
					altrg = 2;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+2],empt)){
					altrg = 3;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+3],empt)){
					altrg = 4;
					colvo=0;
				}
				if (GUI.Button (new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.1f), ""+slimes[marker+4],empt)){
					altrg = 5;
					colvo=0;
				}										
			}
		// Выбор слайсера		
			if (altrg == 1 && GUI.Button (new Rect (Screen.width * 0.15f, Screen.height *0.1f, Screen.width * 0.65f, Screen.height * 0.45f), ""+(10-colvo), inv) && slimes[marker]>=1){
				colvo++;
				slimes[marker]--;
				perc.GetComponent<control_pers>().ram[4+marker] = int.Parse(perc.GetComponent<control_pers>().ram[4+marker]).ToString();
			}
			
			if (altrg == 2 && GUI.Button (new Rect (Screen.width * 0.15f, Screen.height *0.1f, Screen.width * 0.65f, Screen.height * 0.45f), ""+(10-colvo), inv) && slimes[1+marker]>=1){
				colvo++;
				slimes[1+marker]--;
				perc.GetComponent<control_pers>().ram[4+marker+1] = int.Parse(perc.GetComponent<control_pers>().ram[4+marker+1]).ToString();
			}

			if (altrg == 3 && GUI.Button (new Rect (Screen.width * 0.15f, Screen.height *0.1f, Screen.width * 0.65f, Screen.height * 0.45f), ""+(10-colvo), inv) && slimes[2+marker]>=1){
				colvo++;
				slimes[2+marker]--;
				perc.GetComponent<control_pers>().ram[4+marker+2] = int.Parse(perc.GetComponent<control_pers>().ram[4+marker+2]).ToString();
			}
			
			if (altrg == 4 && GUI.Button (new Rect (Screen.width * 0.15f, Screen.height *0.1f, Screen.width * 0.65f, Screen.height * 0.45f), ""+(10-colvo), inv) && slimes[3+marker]>=1){
				colvo++;
				slimes[3+marker]--;
				perc.GetComponent<control_pers>().ram[4+marker+3] = int.Parse(perc.GetComponent<control_pers>().ram[4+marker+3]).ToString();
			}
				
			if (altrg == 5 && GUI.Button (new Rect (Screen.width * 0.15f, Screen.height *0.1f, Screen.width * 0.65f, Screen.height * 0.45f), ""+(10-colvo), inv) && slimes[4+marker]>=1){
				colvo++;
				slimes[4+marker]--;
				perc.GetComponent<control_pers>().ram[4+marker+4] = int.Parse(perc.GetComponent<control_pers>().ram[4+marker+4]).ToString();
			}
			
			// Only here do the spends reach ram. Exiting before ten copies ram without them, and
			// Update then reparses slimes from the player's ram. colvo stays at 10 until a row is
			// picked again.
			if (colvo == 10 && altrg != 0){
				if (marker == 0){
					// On every page altrg 1..5 maps directly to type marker+altrg-1, e.g. marker
					// 10, altrg 3 raises gens[12].
					gens[marker+altrg-1]+=1;
					altrg = 0;
				}
				if (marker != 0){
					gens[marker+altrg-1]+=1;
					altrg = 0;
				}
				
				
				
				// Writes all twenty slime and gene counts back into ram, e.g. gens[6] goes to
				// ram[46].
				ii=0;
			      while(ii<20){
			          ram[4+ii]=slimes[ii].ToString();
							ram[40+ii]=gens[ii].ToString();
			          ii++;
			      }
			}
		}
		
			
		
    }
	void OnCollisionEnter2D (Collision2D col){
	    if (col.gameObject.tag == "Player"){
	      // perc is replaced by the colliding object, so the panel reads and writes that object's
	      // control_pers.
	      trg = 1;
	      perc = col.gameObject;
	    }
	}
	
	void OnCollisionExit2D (Collision2D col){
		   if (col.gameObject.name == "перс"){
		    }
	}
}
