/*
 * Runs one planet's diplomacy: it mirrors the player's standing with it, launches trade or army
 * units on a timer, and draws a dialog that changes that standing. The standing lives in the
 * player's Spaceship ram string array at slot 125 + id, parsed with int.Parse and written back as
 * text, so Update, OnGUI and arriving caravans all work on the same values. A collision with the
 * player sets trig, which opens the dialog; category picks its page. A homeworld skips the timer
 * and shows one button that sets letshome.
 */
using UnityEngine;

public class talk : MonoBehaviour
{
    /// <summary>
    /// rep is refreshed from ram[125 + id] in Update, so OnGUI sees the last Update's value, not
    /// the writes it makes itself this frame.
    /// </summary>
    public int rep = 0,id;
    public GameObject player;
    public GUIStyle inv;
    public Texture npc_pic;
    public bool trig,homeworld;
    public GameObject attackunit;
    public GameObject tradeunit;
    public GameObject spawnedunit;
    bool tradetrig;
    bool attacktrig;
    int target,time;
    /// <summary>
    /// category is the dialog page: "main", "war", "trade" or "diplomate".
    /// </summary>
    string category;
    public Texture[] mainpic;
    public Texture[] warpic;
    public Texture[] tradepic;
    public Texture[] diplomatepic = new Texture[3];
    public Texture NukePic;
    public Texture exitpic;
    public Texture uppic;
    public Texture planetpic;


	void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        category = "main";
	}
	
	// Update is called once per frame
	void Update () {

        // At 1000 or more, or -1000 or less, any open page falls back to main, where the page
        // buttons are hidden for those values.
        if (rep >= 1000 || rep <= -1000) {
            category = "main";
        }

        if (homeworld == false)
        {



            rep = int.Parse(player.GetComponent<Spaceship>().ram[125 + id]);
      
            // The wait is counted in frames and grows with id: 2000 for id 0, 2200 for id 1, 2400
            // for id 2. The launch runs on the same frame the count reaches it.
            if (time < 2000 + (id*200))
            {
                time++;
            }
            if (time == 2000 + (id * 200))
            {
                // Integer Random.Range excludes its upper bound, so the roll is 0 to 2; a standing
                // of 750 or more adds 3 as a possible target.
                target = Random.Range(0, 3);
                if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) >= 750)
                {
                   target = Random.Range(0, 4);
                }
                print(target);
                if (target != id && target != 3 )
                {
                    
                    

                    // Trade needs the target at least 200 from zero and within 100 of this planet:
                    // own 300, target 350 passes and sends a trade unit.
                    if (int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) >= 200 || int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) <= -200 )
                    {
                        
                        // Trade goes only between planets whose standings are within 100.
                        if (int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) <= int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) + 100 && int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) >= int.Parse(player.GetComponent<Spaceship>().ram[125 + id] )-100)
                        {

                            spawnedunit = Instantiate(tradeunit, transform.position, transform.rotation);
                            // targetid is set right after Instantiate, before the new caravan's
                            // Start reads it to choose its destination and heading.
                            spawnedunit.GetComponent<caravan>().targetid = target;
                        }
                    }
                    // An attack goes out when the two standings have opposite signs and both are
                    // beyond 100.
                    if (int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) > 100 && int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) < -100 ||int.Parse(player.GetComponent<Spaceship>().ram[125 + target]) < -100 && int.Parse(player.GetComponent<Spaceship>().ram[125 + id] ) > 100)
                    { spawnedunit = Instantiate(attackunit, transform.position, transform.rotation);
                        // Own 150, target -250 launches an army. This and the trade launch never
                        // both fire, as trade needs the standings within 100 and attack needs them
                        // over 200 apart.
                        spawnedunit.GetComponent<caravan>().targetid = target;
                    }
               
                }
                // Target 3 is rolled only when this planet's standing was at least 750.
                if (target == 3)
                {
                    if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) >= 750)
                    {
                        spawnedunit = Instantiate(tradeunit, transform.position, transform.rotation);
                        spawnedunit.GetComponent<caravan>().targetid = target;
                    }
                    if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) <= 500)
                    {
                        spawnedunit = Instantiate(attackunit, transform.position, transform.rotation);
                        spawnedunit.GetComponent<caravan>().targetid = target;
                    }

                }
                // The counter resets after every roll, whether or not a unit was spawned,
                // including a roll of this planet's own id.
                time = 0;
            }


            
        }
    }

    void OnGUI()
    {
        if (trig == true)
        {

            if (homeworld == false)
            {
                GUI.Box(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 0.6f), npc_pic, inv);

                // inv is one shared style, so the colour set here (green at 500 or more, red at
                // -500 or less, yellow between) stays on it until the reset to white below.
                // Without that reset, the buttons would be drawn in it.
                if (rep >= 500) {
                    inv.normal.textColor = new Color(0, 1, 0, 1);
                }

                if (rep <= -500) {
                    inv.normal.textColor = new Color(1, 0, 0, 1);
                }
                if (rep < 500 && rep > -500)
                {
                    inv.normal.textColor = new Color(1, 1, 0, 1);
                }


                GUI.Box(new Rect(Screen.width * 0.4f, Screen.height * 0, Screen.width * 0.2f, Screen.height * 0.1f),"" +rep, inv);
                // From -999 to -500 a war icon sits beside the number; exactly -1000 shows
                // diplomatepic[2] instead, and lower values show neither.
                if (rep <= -500 && rep >-1000)
                {
                    GUI.Box(new Rect(Screen.width * 0.6f, Screen.height * 0, Screen.width * 0.2f, Screen.height * 0.1f), warpic[1], inv);
                }
                if (rep == -1000)
                {
                    GUI.Box(new Rect(Screen.width * 0.6f, Screen.height * 0, Screen.width * 0.2f, Screen.height * 0.1f), diplomatepic[2], inv);
                }

                inv.normal.textColor = new Color(1, 1, 1, 1);

                if (category == "main")
                {
                    if (rep > -1000 && rep < 1000)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), mainpic[0], inv))
                        {
                            category = "war";
                        }

                        if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), mainpic[1], inv))
                        {
                            category = "trade";
                        }

                        if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), mainpic[2], inv))
                        {
                            category = "diplomate";
                        }
                    }



                    // The planet button needs -100 or more, or below -1000 as after the nuke's
                    // -4000; at exactly -1000 it is hidden.
                    if (rep >= -100 || rep < -1000)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), planetpic, inv))
                        {
                            player.GetComponent<Spaceship>().toplanet = id;           
                        }
                    }
                }

                if (category == "war")
                {
                    if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), uppic, inv))
                    {
                        category = "main";
                    }



                    if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), warpic[0], inv))
                    {
                        player.GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[125 + id ]) - 40);

                    }

                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), warpic[1], inv))
                    {
                        // Sets -500 outright, which raises the standing if it was lower.
                        player.GetComponent<Spaceship>().ram[125 + id] = "" + -500;

                    }

                    if (rep <= -500 && int.Parse(player.GetComponent<Spaceship>().ram[64]) >= 1)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.4f, Screen.width * 0.5f, Screen.height * 0.1f), NukePic, inv))
                        {
                            // -4000 is below -1000, so afterwards Update keeps the page on main,
                            // the page buttons stay hidden and the planet button is offered.
                            player.GetComponent<Spaceship>().ram[125 + id] = "" + -4000;
                            player.GetComponent<Spaceship>().ram[64] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[64]) - 1);
                            player.GetComponent<Spaceship>().ram[37] = "0";
                            player.GetComponent<Spaceship>().ram[0] = "6";
                            player.GetComponent<Spaceship>().savetocutscene = true;
                            category = "main";
                        }

                    }

                    if (rep <= -800)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), warpic[2], inv))
                        {
                            // The success chance is the sum of the three planets' standings
                            // (ram[125] to ram[127]) minus rep, out of 3000.
                            if (Random.Range(0, 3000) <= (int.Parse(player.GetComponent<Spaceship>().ram[125]) + int.Parse(player.GetComponent<Spaceship>().ram[126]) + int.Parse(player.GetComponent<Spaceship>().ram[127])) - rep)
                            {
                                // Success sets exactly -1000, where Update forces main and the war
                                // icon gives way to diplomatepic[2].
                                player.GetComponent<Spaceship>().ram[125 + id] = "" + -1000;
                                category = "main";
                            }

                        }
                    }


                }

                if (category == "trade")
                {
                    if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), uppic, inv))
                    {
                        category = "main";
                    }

                    GUI.Box(new Rect(Screen.width * 0.25f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.1f), "" + 100, inv);
                    if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), tradepic[0], inv))
                    {
                        // Needs a standing of 500 or less and 100 in ram[39]: standing 480 with
                        // 250 becomes 530 with 150, after which this button does nothing.
                        if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) <= 500 && int.Parse(player.GetComponent<Spaceship>().ram[39]) >= 100)
                        {
                            player.GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[125 + id] ) + 50);
                            player.GetComponent<Spaceship>().ram[39] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[39]) - 100);
                        }

                    }

                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), tradepic[1], inv))
                    {
                        // At 500 or more this jumps the standing to 750 without touching ram[39];
                        // a standing above 750 drops back to 750.
                        if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) >= 500)
                        {
                            player.GetComponent<Spaceship>().ram[125 + id ] = "750";

                        }

                    }

                    // Shown by the fresh ram value, while the price uses rep from the last Update.
                    if (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) >= 500)
                    {
                        // The box shows the price charged below, 2000 - rep.
                        GUI.Box(new Rect(Screen.width * 0.75f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.1f), "" + (2000 - rep), inv);
                        if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), tradepic[2], inv))
                        {

                            // rep 750 makes the price 1250; with 1300 in ram[39] the press sets
                            // 1000 and leaves 50.
                            if (int.Parse(player.GetComponent<Spaceship>().ram[39]) >= 2000 - rep)
                            {
                                player.GetComponent<Spaceship>().ram[125 + id] = "1000";
                                player.GetComponent<Spaceship>().ram[39] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[39]) - (2000 - rep));
                            }

                        }
                    }
                }
                if (category == "diplomate")
                {
                    if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), uppic, inv))
                    {
                        category = "main";
                    }


                    if (rep >= 200 && rep < 400)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), diplomatepic[0], inv))
                        {

                            player.GetComponent<Spaceship>().ram[125 + id] = "" + 400;

                        }

                    }
                        
                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), diplomatepic[1], inv))
                    {
                        // Adds 50 with no condition or upper bound; once rep reaches 1000, Update
                        // sends the page back to main.
                        player.GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) +50);
                    }

                    if (rep <= -500)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), diplomatepic[2], inv))
                        {
                            // At -500 or less this adds 500, so -800 becomes -300.
                            player.GetComponent<Spaceship>().ram[125 + id] = "" + (int.Parse(player.GetComponent<Spaceship>().ram[125 + id]) + 500);

                        }
                    }

                }

                if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height * 0.1f), exitpic, inv))
                {
                    // Closing clears only trig; category is kept, so the next collision reopens
                    // the same page.
                    trig = false;
                }
            }
            if (homeworld == true)
            {
                if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 0.6f), npc_pic, inv))
                {
                    player.GetComponent<Spaceship>().letshome = true;
                }

            }


        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        print("гыгы");
        // Only the cached player object opens the dialog; other bodies just produce the log line.
        if (col.gameObject == player)
        {
            trig = true;

        }
    }



}
