/*
 * Loads a 128-line save file into memory and keeps 20 counters in slimes, taken from entries 4 to
 * 23. It shows five of these counters, chosen by entry 1. A button spawns the bottle prefab at
 * this object, with a cooldown between spawns. When a bottle clone enters this object's 2D
 * trigger, its name decides which counter rises, and the clone is destroyed. The exit button sets
 * exit; the next Update writes the counters back, rewrites the whole file and loads the scene
 * whose index is in entry 0.
 */
using System.IO;
using UnityEngine;

public class bottle_pew : MonoBehaviour
{
    public GUIStyle inv;
    public GUIStyle empt;
    public GameObject bottle;
    /// <summary>
    /// Set to 1 by the exit button; Update reacts to it by saving and changing scene.
    /// </summary>
    public int exit;
    public int b_green;
    public int b_red;
    public int b_fox;
    public int b_poison;
    public int i;
    public int ii;
    /// <summary>
    /// Index of the first of the five counters shown by OnGUI; Start sets it to 0, 5, 10 or 15.
    /// </summary>
    public int marker;
    public Texture2D up;
    public Texture2D greenp;
    public Texture2D redp;
    public Texture2D foxp;
    public Texture2D poisonp;
    public Texture2D loading;
    public Texture2D exitpic;
    public Texture2D[] slimetexture = new Texture2D[20];
    /// <summary>
    /// Whole save file, one string per line, read in Start and written back in full on exit;
    /// entries 4 to 23 mirror slimes.
    /// </summary>
    private string[] ram = new string[128];
    /// <summary>
    /// Frames left before the spawn button shows again; OnGUI sets it to 100 and Update counts it
    /// down to 0.
    /// </summary>
    private int coutdown;

    public int[] slimes = new int[20];

    private void Start()
    {
        // Reads exactly 128 lines; blank lines become "0" so the int.Parse calls below get a
        // number.
        StreamReader file = new StreamReader(Application.persistentDataPath + "/all.ram");
        ii = 0;
        while (ii < 128)
        {
            ram[ii] = file.ReadLine();
            if (ram[ii] == string.Empty)
                ram[ii] = "0";
            ii = ii + 1;
        }
        file.Close();

        i = 0;
        while (i < 20)
        {
            // Counter i comes from save entry i + 4, so slimes[0] is entry 4 and slimes[19] is
            // entry 23.
            slimes[i] = int.Parse(ram[i + 4]);
            i = i + 1;
        }

        // Entry 1 picks a block of five counters. For example, 7 falls in 6 to 10, so marker is 5
        // and OnGUI shows slimes[5] to slimes[9]. A value outside 1 to 20 leaves marker unchanged,
        // which is 0 on a fresh component.
        if (int.Parse(ram[1]) >= 1 && int.Parse(ram[1]) < 6)
            marker = 0;
        if (int.Parse(ram[1]) >= 6 && int.Parse(ram[1]) < 11)
            marker = 5;
        if (int.Parse(ram[1]) >= 11 && int.Parse(ram[1]) < 16)
            marker = 10;
        if (int.Parse(ram[1]) >= 16 && int.Parse(ram[1]) < 21)
            marker = 15;
    }

    private void Update()
    {
        // Counts down once per frame, so each spawn blocks the button for 100 frames.
        if (coutdown > 0)
            coutdown--;

        if (exit == 1)
        {
            i = 0;
            while (i < 20)
            {
                // Copies the counters back into entries 4 to 23 before the rewrite; every other
                // entry is written exactly as it was read.
                ram[i + 4] = slimes[i].ToString();
                i = i + 1;
            }
            // Overwrites the file with all 128 entries in their original order.
            StreamWriter f = new StreamWriter(Application.persistentDataPath + "/all.ram");
            ii = 0;
            while (ii < 128)
            {
                f.WriteLine(ram[ii]);
                ii = ii + 1;
            }
            f.Close();

            // Entry 0 holds the build index of the scene to go to.
            Application.LoadLevel(int.Parse(ram[0]));
        }

    }

    private void OnGUI()
    {
        // The button is drawn and clickable only while coutdown is 0; a click spawns one bottle at
        // this object's position and rotation.
        if (coutdown == 0 && GUI.Button(new Rect(Screen.width * 0.41f, Screen.height * 0.84f, Screen.width * 0.2f, Screen.height * 0.08f), up, inv))
        {
            coutdown = 100;
            Instantiate(bottle, this.transform.position, this.transform.rotation);
        }

        if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), exitpic, inv))
        {
            // This box is drawn only in the OnGUI pass that handles the click; the scene change
            // happens in the following Update.
            GUI.Box(new Rect(0, 0, Screen.width * 1f, Screen.height * 1f), loading);
            exit=1;
        }

        // Each row draws a counter's texture with style inv, then its count as text in the same
        // rectangle with style empt; rows stack down the left edge in steps of 10% of screen
        // height.
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.1f, Screen.height * 0.1f), slimetexture[marker], inv);
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.1f, Screen.height * 0.1f), "" + slimes[marker], empt);

        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.height * 0.1f), slimetexture[marker+1], inv);
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.height * 0.1f), "" + slimes[marker+1], empt);

        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), slimetexture[marker + 2], inv);
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "" + slimes[marker + 2], empt);

        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.1f), slimetexture[marker + 3], inv);
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.1f), "" + slimes[marker + 3], empt);

        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), slimetexture[marker + 4], inv);
        GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), "" + slimes[marker + 4], empt);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Unity names instantiated copies with a "(Clone)" suffix, so only spawned bottles match.
        // Each listed name raises one counter and destroys the bottle; any other name changes
        // nothing.
        if (col.gameObject.name == "green_bottle(Clone)")
        {
            slimes[0]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "red_bottle(Clone)")
        {
            slimes[1]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "fox_bottle(Clone)")
        {
            slimes[2]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "poison_bottle(Clone)")
        {
            slimes[3]++;
            Destroy(col.gameObject);
        }

        // No name here raises slimes[4]; the indices continue at 5.
        if (col.gameObject.name == "green_acid_bottle(Clone)")
        {
            slimes[5]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "bottle_sand(Clone)")
        {
            slimes[6]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Bottle_glass(Clone)")
        {
            slimes[7]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Bottle_stone(Clone)")
        {
            slimes[8]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Pearl_bottle(Clone)")
        {
            slimes[9]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Heal_bottle(Clone)")
        {
            slimes[10]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Distorction_Bottle(Clone)")
        {
            slimes[11]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Storm_bottle(Clone)")
        {
            slimes[12]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "blue_pearl_bottle(Clone)")
        {
            slimes[13]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Mirage_bottle(Clone)")
        {
            slimes[14]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Grass_bottle(Clone)")
        {
            slimes[15]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Shock_bottle(Clone)")
        {
            slimes[16]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Unicorn_bottle(Clone)")
        {
            slimes[17]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Emerald_bottle(Clone)")
        {
            slimes[18]++;
            Destroy(col.gameObject);
        }

        if (col.gameObject.name == "Void_bottle(Clone)")
        {
            slimes[19]++;
            Destroy(col.gameObject);
        }
    }
}
