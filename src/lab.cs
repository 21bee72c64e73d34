/*
 * Runs a research station that advances a progress value kept in entry 110 of the player's
 * control_pers ram. Update maps the current progress to the save entry of the resource the next
 * step needs, and picks its picture. Each press in OnGUI spends one unit of that resource for one
 * percent. At 100 a final button stores a value in entry 0, requests saves, and sets finish.
 */
using UnityEngine;

public class lab : MonoBehaviour
{
    public int progress;
    public int target = 0;
    private bool trg = false;
    public GUIStyle inv;
    public GUIStyle text;
    public GUIStyle fon;
    public Texture targetpic;
    public Texture exitpic;
    public Texture[] progresspic = new Texture[100];
    public Texture[] alltargetpic = new Texture[9];
    public GameObject player;
    bool finish = false;
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            trg = true;
        }
    }

    void Start () 
    {
        player = GameObject.FindGameObjectWithTag("Player");
	}


	
	// Update is called once per frame
	void Update ()
    {
        // The level changes a frame after the last step, once the player's Update has saved.
        if (finish) { Application.LoadLevel(6); }
        // Progress is re-read every frame from the player's ram, so a press in OnGUI shows up on
        // the next frame.
        progress = int.Parse(player.GetComponent<control_pers>().ram[110]);
        // Each band of ten picks a resource entry from 80 to 84; progress 35, for example, selects
        // 83. Values outside 0–99 leave target at whatever it last held.
        if (progress < 10 && progress > -1) { target = 80; }
        if (progress < 20 && progress > 9) { target = 83; }
        if (progress < 30 && progress > 19) { target = 82; }
        if (progress < 40 && progress > 29) { target = 83; }
        if (progress < 50 && progress > 39) { target = 84; }
        if (progress < 60 && progress > 49) { target = 83; }
        if (progress < 70 && progress > 59) { target = 81; }
        if (progress < 80 && progress > 69) { target = 83; }
        if (progress < 90 && progress > 79) { target = 84; }
        if (progress < 100 && progress > 89) { target = 80; }
        // targetpic is alltargetpic[target - 80].
        if (target == 80) { targetpic = alltargetpic[0]; }
        if (target == 81) { targetpic = alltargetpic[1]; }
        if (target == 82) { targetpic = alltargetpic[2]; }
        if (target == 83) { targetpic = alltargetpic[3]; }
        if (target == 84) { targetpic = alltargetpic[4]; }


    }
    void OnGUI()
    {
        if (trg)
        {
            GUI.Box(new Rect(-5, 0, Screen.width + 10, Screen.height * 0.6F), string.Empty,fon);
                if (progress < 100)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.5F, Screen.height * 0.6F, Screen.width * 0.5F, Screen.height * 0.1F), targetpic, inv))
                    {
                        // A step needs at least one unit of the chosen entry; with none, the press
                        // does nothing.
                        if (int.Parse(player.GetComponent<control_pers>().ram[target]) > 0)
                        {
                        player.GetComponent<control_pers>().ram[110]=(int.Parse(player.GetComponent<control_pers>().ram[110])+1)+"";
                        player.GetComponent<control_pers>().ram[target]= (int.Parse(player.GetComponent<control_pers>().ram[target])-1)+"";
                        player.GetComponent<control_pers>().ramtogen=true;
                        }
                        
                    }
                }
                if (progress == 100)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.5F, Screen.height * 0.6F, Screen.width * 0.5F, Screen.height * 0.1F), progresspic[99], inv))
                    {
                    player.GetComponent<control_pers>().ram[0]="6";
                    player.GetComponent<control_pers>().planetsave = true;
                    player.GetComponent<control_pers>().savenow = true;
                    finish = true;
                    }
                    
                }
            // progresspic has 100 pictures; Mathf.Min keeps the index at 99 when progress is 100.
            GUI.Box(new Rect(-5, 0, Screen.width + 10, Screen.height * 0.6F), progresspic[Mathf.Min(progress, 99)], text);

            // Screen.width/100 is integer division. On a 1080-wide screen each percent adds 10
            // pixels, and the full bar is 1000 wide.
            GUI.Box(new Rect(0, Screen.height * 0.5F, (Screen.width/100)*progress, Screen.height * 0.1F), string.Empty, inv);
            GUI.Box(new Rect(0, Screen.height * 0.5F, Screen.width, Screen.height * 0.1F), string.Empty + progress+"%", text);
            
            if (GUI.Button(new Rect(0, Screen.height * 0.6F, Screen.width * 0.5F, Screen.height * 0.1F), exitpic, inv))
            {
                trg = false;
            // Leaving asks the player component to save the spent resources and the progress.
            player.GetComponent<control_pers>().savenow=true;
            }
        }
        
    }
}
