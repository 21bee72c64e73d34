/*
 * Runs one slime in a 2D battle, either the player's (player true) or an enemy, boss or not. Start
 * loads the 128-line all.ram save into ram, derives level and hit points from the experience in
 * ram[29], and reads the player's three attack slots from ram[25] to ram[27]. Update fires attacks
 * on frame countdowns, by itself for enemies and for the player when OnGUI buttons set trig1 to
 * trig3, and destroys the slime once hp reaches zero. The two collision handlers recognise
 * incoming attacks by clone name and share the badtime and goodtime counters to spread effects
 * over frames. Only the player's exit button writes ram back to disk.
 */
using UnityEngine;
using System.IO;

public class Battle_Slime : MonoBehaviour
{
    /// <summary>
    /// Spawn point for enemy attacks; Update sets x and y from ram[1], or from the name of the
    /// attack a boss picked.
    /// </summary>
    Vector3 pos = new Vector3(0f , 0f , 0f);

    /// <summary>
    /// Attack prefabs: indexed by ram[1] for a plain enemy, by 0 to 3 at random for a boss, and by
    /// at1 to at3 for the player.
    /// </summary>
    public GameObject[] attacks = new GameObject[20];
    public GUIStyle inv;//коробка
    public GUIStyle red;//коробка
    public GUIStyle empt;

    public bool player;//тру игрок фолс моб
    public bool boss;

    int i;
    int ii;

    int sl_type;

    public int attack;//атак моба
    public int defense;//дефа моба
    int timer;

    int at;
    /// <summary>
    /// While 1, Update fires nothing; an enemy's countdown pauses too, the player's keeps running.
    /// </summary>
    int freeze;

    /// <summary>
    /// Index of the boss's last picked attack, reused when a Pearler clone makes this slime answer.
    /// </summary>
    int random;

    public int exp;
    public int lvl;

    public int hp;
    public int def;
    /// <summary>
    /// Starting hp after the level bonus; the health bars and the Heal and Grass caps are measured
    /// against it.
    /// </summary>
    public int basichp;

    /// <summary>
    /// Beating this boss adds one to the player's ram[80 + boss_crystal].
    /// </summary>
    public int boss_crystal;
    public int slime_type;

    /// <summary>
    /// Experience added to the player's ram[29] when this enemy dies.
    /// </summary>
    public int bonus_xp;

    /// <summary>
    /// Attack indices of the player's three buttons, parsed from ram[25], ram[26] and ram[27].
    /// </summary>
    int at1;
    int at2;
    int at3;

    public Texture2D[] attaks_texture = new Texture2D[20];
    public Texture2D[] item_texture = new Texture2D[3];

    int pas;
    int anotherxp;

    int crys;

    /// <summary>
    /// The whole save as text, one slot per line; numbers are parsed on each use and stored back
    /// with ToString.
    /// </summary>
    public string[] ram = new string[128];

    /// <summary>
    /// Found by the Player tag so a dying enemy can credit experience and crystals to the player's
    /// ram.
    /// </summary>
    GameObject player_slime;

    void Start()
    {
        // An enemy waits 150 frames before its first attack.
        if (!player) { player_slime = GameObject.FindGameObjectWithTag("Player"); coutdown1 = 150; }

        // Slots 0 to 127 are read in the same line order the player's exit button writes them.
        StreamReader sr = new StreamReader(Application.persistentDataPath + "/all.ram");

        for (ii = 0; ii < 128; ii++)
        {
            ram[ii] = sr.ReadLine();

            // A short file leaves the remaining slots as "0", so every slot still parses as a
            // number.
            if (ram[ii] == null)
            {

                ram[ii] = "0";

            }
            print(ii + ": " + ram[ii]);
        }

        sr.Close();




        exp = int.Parse(ram[29]);

        lvl = 0;
        // Start counts only the first four thresholds, 11*8*i*i: 88, 352, 792 and 1408; exp 400
        // gives lvl 2.
        for (i = 1; i < 5; i++)
        {
            if (exp >= 11 * i * i * 8) { lvl += 1; }
        }
        // Each level adds 2*lvl*lvl to the hp already set: lvl 2 turns 100 into 108.
        hp = lvl * lvl * 2 + hp;
        basichp = hp;

        // at1..at3 are read from ram here as in Update, so each check looks at its own slot.
        if (player)
        {
            at1 = int.Parse(ram[25]);   at2 = int.Parse(ram[26]);   at3 = int.Parse(ram[27]);
            // A Mirage slot starts blocked for 1000 frames.
            if (attacks[at1].gameObject.name == "Mirage" ) { coutdown1 = 1000; }
            if (attacks[at2].gameObject.name == "Mirage") { coutdown2 = 1000; }
            if (attacks[at3].gameObject.name == "Mirage") { coutdown3 = 1000; }
        }


    }

    public int badtime;
    public int goodtime;


    /// <summary>
    /// Runs once per frame, so every countdown here is counted in frames.
    /// </summary>
    void Update()
    {
        if (!player)
        {

            // ram[1] picks both the enemy's prefab and its spawn point: 0, 2, 3, 4 and 5 at x -2,
            // 2 also at y 12, and 1 at x 1.65.
            if (int.Parse(ram[1]) == 0 || int.Parse(ram[1]) == 4 || int.Parse(ram[1]) == 2 || int.Parse(ram[1]) == 3 || int.Parse(ram[1]) == 5) { pos.x = -2; }
            if (int.Parse(ram[1]) == 2) { pos.y = 12; }
            if (int.Parse(ram[1]) == 1) { pos.x = 1.65f; }

            if (freeze != 1)
            { 

                if (boss == false)
                {



                    // At zero the enemy fires and reloads for 350 frames, or 650 when ram[1] is 1.
                    if (coutdown1 == 0)
                    {


                        coutdown1 = 350;

                        if (int.Parse(ram[1]) == 1)
                        {
                            coutdown1 = 650;
                        }

                        Instantiate(attacks[int.Parse(ram[1])], pos, Quaternion.identity);

                    }
                    if (coutdown1 > 0)
                    {
                        coutdown1 -= 1;
                    }
                }


                if (boss == true)
                {

                    if (coutdown1 == 0)
                    {


                        coutdown1 = 150;

                        // Random.Range with ints excludes the top, so a boss picks one of
                        // attacks[0] to attacks[3].
                        random = Random.Range(0, 4);

                        // Same spawn points as for plain enemies, chosen by name; pos goes back to
                        // zero after the spawn.
                        if (attacks[random].name == "Cut" || attacks[random].name == "Acid" || attacks[random].name == "Asteroid" || attacks[random].name == "Ice" || attacks[random].name == "Acid_green" || attacks[random].name == "Rock" || attacks[random].name == "Storm" || attacks[random].name == "Heart") { pos.x = -2; }
                        if (attacks[random].name == "Asteroid") { pos.y = 12; }
                        if (attacks[random].name == "Shield" || attacks[random].name == "Heal") { pos.x = 1.65f; }


                        Instantiate(attacks[random], pos, Quaternion.identity);
                        pos.x = 0;
                        pos.y = 0;

                    }
                    if (coutdown1 > 0)
                    {
                        coutdown1 -= 1;
                    }
                }
            }
        }

        if (player)
        {
            // Recomputed every frame, adding five thresholds at 11*16*i*i for i 5 to 9: 4400,
            // 6336, 8624, 11264 and 14256.
            lvl = 0;
            for (i = 1; i < 5; i++)
            {
                if (exp >= 11 * i * i * 8) { lvl += 1; }
            }
            for (i = 5; i < 10; i++)
            {
                if (exp >= 11 * i * i * 16) { lvl += 1; }
            }
            at1 = int.Parse(ram[25]);   at2 = int.Parse(ram[26]);   at3 = int.Parse(ram[27]);

            if (freeze != 1)
            {
                if (trig1 == 1)
                {
                    // Player attacks spawn at the prefab's own position; one more copy is added
                    // above each of lvl 5, 10 and 15.
                    Instantiate(attacks[at1]);
                    if (lvl > 5) { Instantiate(attacks[at1]); }
                    if (lvl > 10) { Instantiate(attacks[at1]); }
                    if (lvl > 15) { Instantiate(attacks[at1]); }
                    if (lvl < 25)
                    {
                        // Cooldown drops 10 frames per level: lvl 3 gives 220, or 470 for Rock;
                        // Mirage waits 10000.
                        coutdown1 = 250 - lvl * 10;
                        if (attacks[at1].gameObject.name == "Rock") { coutdown1 = 500 - lvl * 10; }
                        if (attacks[at1].gameObject.name == "Mirage") { coutdown1 = 10000; }
                    }
                    if (lvl >= 25) { coutdown1 = 10; }

                    // When ram[24] to ram[28] all hold the same text, slot 1 adds one more copy
                    // when Random.Range(0, 3) returns 2, a one-in-three chance.
                    if (ram[24] == ram[25] && ram[26] == ram[27] && ram[28] == ram[24] && ram[25] == ram[26] && Random.Range(0, 3) == 2) { Instantiate(attacks[at1]); }
                    // Clearing the trigger makes one click fire once; OnGUI hides the button until
                    // the cooldown is back to zero.
                    trig1 = 0;
                }
                if (trig2 == 1)
                {
                    Instantiate(attacks[at2]);
                    if (lvl > 5) { Instantiate(attacks[at2]); }
                    if (lvl > 10) { Instantiate(attacks[at2]); }
                    if (lvl > 15) { Instantiate(attacks[at2]); }
                    if (lvl < 25)
                    {
                        coutdown2 = 250 - lvl * 10;
                        if (attacks[at2].gameObject.name == "Rock") { coutdown2 = 500 - lvl * 10; }
                        if (attacks[at2].gameObject.name == "Mirage") { coutdown2 = 10000; }
                    }

                    if (lvl >= 25) { coutdown2 = 10; }
                    trig2 = 0;
                }
                if (trig3 == 1)
                {
                    Instantiate(attacks[at3]);
                    if (lvl > 5) { Instantiate(attacks[at3]); }
                    if (lvl > 10) { Instantiate(attacks[at3]); }
                    if (lvl > 15) { Instantiate(attacks[at3]); }
                    if (lvl < 25)
                    {
                        coutdown3 = 250 - lvl * 10;
                        if (attacks[at3].gameObject.name == "Rock") { coutdown3 = 500 - lvl * 10; }
                        if (attacks[at3].gameObject.name == "Mirage") { coutdown3 = 10000; }
                    }
                    if (lvl >= 25) { coutdown3 = 10; }
                    trig3 = 0;
                }
            }


            if (coutdown1 > 0)
            {
                coutdown1 -= 1;
                // When ram[24] equals ram[28], each cooldown drains two per frame, halving it; an
                // odd one (a Storm's) stops at zero.
                if (ram[24] == ram[28] && coutdown1 > 0)
                {
                    coutdown1 -= 1;
                }
            }
            if (coutdown2 > 0)
            {
                coutdown2 -= 1;
                if (ram[24] == ram[28])
                {
                    coutdown2 -= 1;
                }
            }
            if (coutdown3 > 0)
            {
                coutdown3 -= 1;
                if (ram[24] == ram[28])
                {
                    coutdown3 -= 1;
                }
            }



            // Item 0 clears all cooldowns once; itemtimer, set to 1000 on use, then counts down
            // while no item 1 effect runs, and the item buttons come back at zero.
            if (itemtrig0 == true)
            {
                coutdown1 = 0;
                coutdown2 = 0;
                coutdown3 = 0;
                itemtrig0 = false;
            }
            if (itemtimer > 0 && itemtrig1 == false)
            {
                itemtimer--;
            }
            // Item 1 waits at 1300 until a slot is picked in OnGUI, since neither branch counts
            // itemtimer down while selected is 0.
            if (itemtrig1 == true && selected != 0)
            {

                // Six shots, every 50 frames from 1250 to 1000; each costs an eighth of current
                // hp, rounded down (hp 80 drops to 70, then 62), and makes the chosen slot fire on
                // the next frame whatever its cooldown.
                if (itemtimer == 1250 || itemtimer == 1200 || itemtimer == 1150 || itemtimer == 1100 || itemtimer == 1050 || itemtimer == 1000)
                {
                    hp = hp - hp / 8;
                    if (selected == 1) { coutdown1 = 0; trig1 = 1; }
                    if (selected == 2) { coutdown2 = 0; trig2 = 1; }
                    if (selected == 3) { coutdown3 = 0; trig3 = 1; }
                }
                if (itemtimer > 0)
                {
                    itemtimer--;
                }
                // Effect ends after the 1000 shot; the item buttons stay hidden until the rest of
                // itemtimer has counted down.
                if (itemtimer == 999) { itemtrig1 = false; selected = 0; }
            }
        }

        // An enemy's reward goes into the player's in-memory ram and only reaches disk when the
        // player's exit button saves.
        if (hp <= 0)
        {
            if (player == false)
            {
                anotherxp = int.Parse(player_slime.GetComponent<Battle_Slime>().ram[29]) + bonus_xp;
                player_slime.GetComponent<Battle_Slime>().ram[29] = anotherxp.ToString();
                print("пошла экспа" + anotherxp);

                if (boss)
                {
                    // Crystal counts are kept from ram[80] onward; boss_crystal 2 increments
                    // ram[82].
                    crys = int.Parse(player_slime.GetComponent<Battle_Slime>().ram[80+boss_crystal]) + 1;
                    player_slime.GetComponent<Battle_Slime>().ram[80 + boss_crystal] = crys.ToString();
                }
                
            }
            // The Cloud prefab is left at the slime's position before the slime is destroyed.
            Instantiate(Cloud, transform.position, transform.rotation);

            Destroy(gameObject);
        }
    }
    public Texture2D loading;
    public Texture2D exitpic;
    public Texture2D lvlpic;
    public GameObject Cloud;

    void OnGUI()
    {
        if (!player)
        {


            // Bar height is hp/basichp of 10 percent of the screen: a 1000-pixel screen, basichp
            // 100 and hp 50 give 50 pixels; the enemy's bar sits at the right edge.
            GUI.Box(new Rect(Screen.width - Screen.width * 0.1f, 0, Screen.width * 0.1f, (float)Screen.height / basichp * 0.1f * hp), string.Empty, inv);

            // The enemy's exit button loads scene ram[0] without saving ram.
            if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.1f), exitpic, inv))
            {
                GUI.Box(new Rect(0, 0, Screen.width * 1f, Screen.height * 1f), loading, inv);
                Application.LoadLevel(int.Parse(ram[0]));
            }

        }
        if (player)
        {

            GUI.Box(new Rect(0, 0, Screen.width * 0.1f, (float)Screen.height / basichp * 0.1f * hp), string.Empty, inv);

            // Level badge; its x offset is taken from the screen height.
            GUI.Box(new Rect(Screen.height * 0.2f, 0, Screen.width * 0.25f, Screen.height * 0.1f), lvlpic, inv);
            GUI.Box(new Rect(Screen.height * 0.2f, 0, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty + lvl, empt);

            // Attack buttons show only at cooldown zero; a click sets the trigger, which Update
            // fires on its next run.
            if (selecttrig == false)
            {
                if (coutdown1 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at1], inv))
                    {
                        trig1 = 1;
                    }


                if (coutdown2 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at2], inv))
                    {
                        trig2 = 1;
                    }
                if (coutdown3 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at3], inv))
                    {
                        trig3 = 1;
                    }
            }
            // After item 1 is used, the same buttons in the red style pick which slot the item
            // repeats instead of firing.
            if (selecttrig == true)
            {
                if (coutdown1 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at1], red))
                    {
                        selected = 1;
                        selecttrig = false;
                    }


                if (coutdown2 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at2], red))
                    {
                        selected = 2;
                        selecttrig = false;
                    }
                if (coutdown3 == 0)
                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height * 0.1f), attaks_texture[at3], red))
                    {
                        selected = 3;
                        selecttrig = false;
                    }

            }

            // Item buttons need a stock of at least one in ram[62] or ram[67] and itemtimer at
            // zero, so one item runs at a time; each use takes one from the stock.
            if (int.Parse(ram[62]) >= 1 && itemtimer == 0)
                if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), item_texture[0], inv))
                {
                    itemtrig0 = true;
                    ram[62] = (int.Parse(ram[62]) - 1).ToString();
                    itemtimer = 1000;
                }

            if (int.Parse(ram[67]) >= 1 && itemtimer == 0)
                if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), item_texture[1], inv))
                {
                    itemtrig1 = true;
                    selecttrig = true;
                    ram[67] = (int.Parse(ram[67]) - 1).ToString();
                    // 1300 leaves 50 frames before the first shot at 1250 once a slot is chosen.
                    itemtimer = 1300;
                }


            if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.1f), exitpic, inv))
            {

                // All 128 slots are written back, with stock, experience and crystals changed in
                // battle, before scene ram[0] loads.
                StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/all.ram");

                for (ii = 0; ii < 128; ii++)
                {
                    sw.WriteLine(ram[ii]);
                }

                sw.Close();

                GUI.Box(new Rect(0, 0, Screen.width * 1f, Screen.height * 1f), loading, inv);
                Application.LoadLevel(int.Parse(ram[0]));
            }

        }
    }
    /// <summary>
    /// Applies the first-contact effect of an attack, told apart by the "(Clone)" suffix Unity puts
    /// on instantiated names; Heart sets coutdown1 to 800. Most harmful hits are skipped while
    /// goodtime is above zero, and many only set badtime, leaving the damage to OnCollisionStay2D.
    /// All effects share one badtime, so a new hit restarts the running one.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        print("aaaaaaa");


        // Only objects tagged Attack_p are handled here; OnCollisionStay2D goes by name alone.
        if (col.gameObject.tag == "Attack_p")
        {

            //heal
            if (col.gameObject.name == "Heart(Clone)") { coutdown1 = 800; Destroy(col.gameObject); }

            if (col.gameObject.name == "Shock(Clone)")
            {
                // Shock ignores goodtime; def 20 gives (200 - 0) / 2 = 100 damage, and each def
                // point above 20 saves half a point.
                hp = hp - (200 - (def - 20)) / 2;

                Destroy(col.gameObject);
            }
            // Mirage drops hp to 1 but sets goodtime to 10000, blocking the harmful hits below
            // until OnCollisionStay2D counts it down.
            if (col.gameObject.name == "Mirage(Clone)") { goodtime = 10000; hp = 1; }


            if (col.gameObject.name == "Heal(Clone)")
                if (goodtime == 0)
                {

                    // Healing applies up to 80 percent of basichp: basichp 150 gives a cap of 120.
                    if (hp <= basichp * 80 / 100) { hp = hp + 40; }

                    Destroy(col.gameObject);
                }



            //bad
            if (col.gameObject.name == "Distorction(Clone)")
                if (goodtime == 0)
                {


                    // Distorction only arms a 20-frame delay; OnCollisionStay2D then removes def
                    // and 30 hp.
                    badtime = 20;

                }

            if (col.gameObject.name == "Blue_pearl(Clone)")
                if (goodtime == 0)
                {


                    // Blue_pearl hits for 50 at once and is not destroyed here.
                    hp = hp - 50;

                }

            if (col.gameObject.name == "Emerald(Clone)")
                if (goodtime == 0)
                {
                    hp = hp - 10;
                    def = 0;
                    Destroy(col.gameObject);
                }

            if (col.gameObject.name == "Storm(Clone)")
                if (goodtime == 0)
                {


                    // Storm lasts 100 contact frames in OnCollisionStay2D, scrambling coutdown1
                    // and wearing def down.
                    badtime = 100;
                }

            if (col.gameObject.name == "Rock(Clone)")
                if (goodtime == 0)
                {


                    // Rock's 30-frame delay ends in OnCollisionStay2D with (150 - (def - 20)) / 2
                    // damage.
                    badtime = 30;
                }

            if (col.gameObject.name == "Glass(Clone)")
                if (goodtime == 0)
                {


                    badtime = 25;
                }

            if (col.gameObject.name == "Sand_wave(Clone)")
                if (goodtime == 0)
                {


                    badtime = 20;

                }


            if (col.gameObject.name == "Cut(Clone)")
                if (goodtime == 0)
                {
                    // With def 20 a Cut deals (100 - 10) / 2 = 45.
                    hp = hp - (100 - (def - 10)) / 2;

                    // Any positive def loses half of what it has above 4; def 20 becomes 12.
                    if (def > 0) { def = def - (def - 4) / 2; }
                    Destroy(col.gameObject);
                }

            if (col.gameObject.name == "Asteroid(Clone)")
                if (goodtime == 0)
                {
                    // With def 20 an Asteroid deals 75.
                    hp = hp - (150 - (def - 20)) / 2;

                    Destroy(col.gameObject);
                }
            if (col.gameObject.name == "Acid(Clone)")
                if (goodtime == 0)
                {

                    // Acid's 100 frames hurt in OnCollisionStay2D on every 20th tick.
                    badtime = 100;
                }

            if (col.gameObject.name == "Void(Clone)")
                if (goodtime == 0)
                {

                    // Void drains 1 hp per contact frame for 100 frames.
                    badtime = 100;
                }

            if (col.gameObject.name == "Acid_green(Clone)")
                if (goodtime == 0)
                {

                    // Starting at 80, Acid_green's 15-damage ticks fall at 80, 60, 40 and 20, 60
                    // in all.
                    badtime = 80;
                }


            //def
            if (col.gameObject.name == "Shield(Clone)") { goodtime = 400; }
            // Grass heals 1 hp per contact frame for 35 frames, up to basichp.
            if (col.gameObject.name == "Grass(Clone)") { goodtime = 35; }
            if (col.gameObject.name == "Ice(Clone)")
                if (goodtime == 0)
                {

                    // Ice freezes this slime for 400 contact frames.
                    badtime = 400;
                }
            // Pearler answers with this slime's own attack spawned at x 1.65 and resets coutdown1
            // to 150; a boss reuses its last picked index.
            if (col.gameObject.name == "Pearler(Clone)")
            {
                coutdown1 = 150;

                pos.x = 1.65f;

                if (boss == false)
                {
                    Instantiate(attacks[int.Parse(ram[1])], pos, Quaternion.identity);
                }


                if (boss == true)
                {


                    Instantiate(attacks[random], pos, Quaternion.identity);
                }

                Destroy(col.gameObject);
            }


            //broke
            if (col.gameObject.name == "Acid(Clone)" || col.gameObject.name == "Asteroid(Clone)" || col.gameObject.name == "Cut(Clone)" || col.gameObject.name == "Ice(Clone)" || col.gameObject.name == "Acid_green(Clone)" || col.gameObject.name == "Glass(Clone)" || col.gameObject.name == "Pearler(Clone)")
                if (goodtime != 0)
                {
                    // While goodtime is above zero these attacks are destroyed on contact instead
                    // of acting.
                    Destroy(col.gameObject);
                }

        }


    }


    /// <summary>
    /// Runs each physics step while an attack touches this slime, counting badtime or goodtime down
    /// by one per call and applying delayed or repeated effects; the clone is destroyed when its
    /// counter runs out.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {


        if (col.gameObject.name == "Heal(Clone)")
            if (goodtime == 0)
            {



                // A Heal blocked on entry by goodtime applies here once goodtime is zero.
                if (hp <= basichp * 80 / 100) { hp = hp + 40; }

                Destroy(col.gameObject);
            }


        if (col.gameObject.name == "Distorction(Clone)")
        {

            // The delay runs down only while the clone touches; at zero the hit lands once and the
            // clone goes.
            if (badtime > 0) { badtime--; }

            if (badtime == 0)
            {
                def = 0;
                hp = hp - 30;
                Destroy(col.gameObject);
            }
        }


        if (col.gameObject.name == "Rock(Clone)")
        {

            if (badtime > 0) { badtime--; }

            if (badtime == 0)
            {
                hp = hp - (150 - (def - 20)) / 2;

                Destroy(col.gameObject);
            }
        }



        if (col.gameObject.name == "Glass(Clone)")
        {

            if (badtime > 0) { badtime--; }

            if (badtime == 0)
            {
                // With def 20 Glass deals 55.
                hp = hp - (110 - (def - 20)) / 2;

                Destroy(col.gameObject);
            }
        }

        if (col.gameObject.name == "Sand_wave(Clone)")
        {

            if (badtime > 0) { badtime--; }

            if (badtime == 0)
            {
                hp -= 50;

                Destroy(col.gameObject);
            }
        }


        if (col.gameObject.name == "Acid_green(Clone)")
        {


            if (badtime > 0)
            {
                if (badtime == 100 || badtime == 80 || badtime == 60 || badtime == 40 || badtime == 20) { hp = hp - 15; }

                badtime--;
            }


            if (badtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }

        if (col.gameObject.name == "Acid(Clone)")
        {


            if (badtime > 0)
            {
                // Acid set to 100 ticks five times for 5 each, 25 in all.
                if (badtime == 100 || badtime == 80 || badtime == 60 || badtime == 40 || badtime == 20) { hp = hp - 5; }

                badtime--;
            }


            if (badtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }

        if (col.gameObject.name == "Void(Clone)")
        {


            if (badtime > 0)
            {
                // Void shrinks 0.01 per frame, 1.0 over its 100 frames, while taking 1 hp each;
                // the two-argument Vector3 has z 0.
                col.gameObject.transform.localScale = new Vector3(col.gameObject.transform.localScale.x - 0.01f, col.gameObject.transform.localScale.y - 0.01f);
                hp--;
                badtime--;
            }


            if (badtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }






        if (col.gameObject.name == "Shield(Clone)")
        {


            // Shield's 400 frames of goodtime run down only while it touches.
            if (goodtime > 0)
            {

                goodtime--;
            }


            if (goodtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }

        if (col.gameObject.name == "Grass(Clone)")
        {
            if (goodtime > 0)
            {
                // Healing stops at basichp but the countdown goes on.
                if (hp < basichp) { hp = hp + 1; }

                goodtime--;
            }

            if (goodtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }



        if (col.gameObject.name == "Mirage(Clone)")
        {


            if (goodtime > 0)
            {

                goodtime--;
            }


            if (goodtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }

        if (col.gameObject.name == "Ice(Clone)")
        {

            // freeze stays 1 until Ice's badtime reaches zero and the clone is destroyed.
            freeze = 1;


            if (badtime > 0)
            {


                badtime--;
            }


            if (badtime <= 0)
            {
                Destroy(col.gameObject);
                freeze = 0;
            }
        }




        if (col.gameObject.name == "Storm(Clone)")
        {

            if (badtime > 0)
            {
                // Each frame coutdown1 becomes a random 0 to 399 and def loses one, down to 0.
                coutdown1 = Random.Range(0, 400);

                if (def > 0) { def = def - 1; }

                badtime--;
            }


            if (badtime <= 0)
            {
                Destroy(col.gameObject);
            }
        }


    }


    /// <summary>
    /// Set by the item 0 button and cleared by Update in the frame it clears the cooldowns.
    /// </summary>
    bool itemtrig0;
    /// <summary>
    /// True while item 1's repeated shots are pending or running.
    /// </summary>
    bool itemtrig1;
    bool itemtrig2;

    /// <summary>
    /// True between using item 1 and picking a slot.
    /// </summary>
    bool selecttrig;
    /// <summary>
    /// Frames until the item buttons return: 1000 after item 0, 1300 after item 1.
    /// </summary>
    int itemtimer;
    /// <summary>
    /// Slot 1 to 3 chosen for item 1; 0 means none.
    /// </summary>
    int selected;

    /// <summary>
    /// Frames until each button's attack can fire again; for an enemy, coutdown1 is its attack
    /// timer, the one Heart, Pearler and Storm change.
    /// </summary>
    int coutdown1;
    int coutdown2;
    int coutdown3;

    /// <summary>
    /// Set to 1 by an OnGUI click or by item 1; Update fires the slot and clears it.
    /// </summary>
    int trig1;
    int trig2;
    int trig3;

}
