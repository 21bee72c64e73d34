/*
 * Covers the flying ship and what it reaches. That includes movement, the map, landing and going
 * home, and planet menus that trade credits for standing. It also covers convoys between planets,
 * the final gate and the boss fight. Credits sit in slot 39, and planets 0 and 1 read their
 * standings from slots 125 and 126. Planet() builds a planet menu and Dock() opens it.
 */
using UnityEngine;
using Xunit;

public class SpaceTests : Game
{
    /// <summary>
    /// The three-entry arrays back the mainpic, warpic and tradepic buttons that the tests click by
    /// index.
    /// </summary>
    static talk Planet(int id)
    {
        talk planet = Add<talk>("planet_" + id);
        planet.id = id;
        planet.mainpic = new Texture[3];
        planet.warpic = new Texture[3];
        planet.tradepic = new Texture[3];
        return planet;
    }

    // Opens a planet's menu the way the ship does: by touching it.
    static void Dock(talk planet, Spaceship ship)
    {
        Engine.Frame();
        Touch(planet, ship);
        Engine.Frame();
    }

    [Fact]
    public void TheShipTurnsThrustsShowsTheMapAndLandsOnAPlanet()
    {
        // Slot 39 holds the 777 credits that are drawn; slots 2 and 3 are cleared when the ship
        // lands.
        WriteSave(0, 1, 2, 5, 3, 6, 39, 777);
        Spaceship ship = Flyer();
        Engine.Frame();
        Assert.Contains(Engine.Drawn, c => c.Content == "777");
        Engine.Hold("left", 1, 10);
        // A z of 0.0872 is a 10-degree turn; thrusting while turned left carries the ship up and
        // towards negative x.
        Assert.Equal(0.0872f, ship.transform.rotation.z, 3);
        Engine.Hold("up", 1, 20);
        Assert.True(ship.transform.position.y > 1.5f && ship.transform.position.x < 0f);
        Click("mappic");
        Assert.Contains(Engine.Drawn, c => c.Content == "minimapcam");
        Click("mappic");
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "minimapcam");

        // Setting toplanet to 1 makes the next frame write 9 to slot 0, clear slots 1 to 3 and
        // load level 9.
        ship.toplanet = 1;
        Engine.Frame();
        Assert.Equal(9, Application.loadedLevel);
        Assert.Equal(new[] { "9", "0", "0", "0" }, new[] { Save[0], Save[1], Save[2], Save[3] });
    }

    [Fact]
    public void GoingHomeLoadsLevel1AndSavetocutsceneLoadsLevel7()
    {
        WriteSave(0, 9, 37, 2);
        // letshome saves 1 to slot 0 and loads level 1; savetocutscene loads level 7 with slot 37
        // still 2.
        Flyer().letshome = true;
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("1", Save[0]);
        Flyer().savetocutscene = true;
        Engine.Frame();
        Assert.Equal(7, Application.loadedLevel);
        Assert.Equal("2", Save[37]);
    }

    [Fact]
    public void StandingShowsInItsColourAndBuyingTo1000ChargesThePriceShown()
    {
        WriteSave(39, 2000, 126, 600);
        Spaceship ship = Flyer();
        talk planet = Planet(1);
        Dock(planet, ship);
        // Standing 600 is drawn green, while 0 is yellow and -800 red in the tests below.
        Engine.Control standing = Engine.Drawn.Find(c => c.Content == "600");
        Assert.Equal(new Color(0, 1, 0, 1), standing.Color);
        Click("mainpic[1]");
        Assert.Contains(Engine.Drawn, c => c.Content == "1400");
        // Raising 600 to 1000 costs the 1400 shown, leaving 600 of the 2000 credits.
        Click("tradepic[2]");
        Assert.Equal("1000", ship.ram[126]);
        Assert.Equal("600", ship.ram[39]);
    }

    [Fact]
    public void WarTradeAndDiplomacyButtonsChangeStandingAndCredits()
    {
        WriteSave(39, 150, 125, 0);
        Spaceship ship = Flyer();
        Dock(Planet(0), ship);
        Assert.Equal(new Color(1, 1, 0, 1), Engine.Drawn.Find(c => c.Content == "0").Color);
        Click("mainpic[0]");
        // From 0, war takes standing to -40. A trade adds 50 for 100 credits, leaving 50 of 150,
        // and a second trade leaves standing at 10. Diplomacy then adds 50, reaching 60.
        Click("warpic[0]");
        Assert.Equal("-40", ship.ram[125]);
        Click("uppic");
        Click("mainpic[1]");
        Click("tradepic[0]");
        Assert.Equal(new[] { "10", "50" }, new[] { ship.ram[125], ship.ram[39] });
        Click("tradepic[0]");
        Assert.Equal("10", ship.ram[125]);
        Click("uppic");
        Click("mainpic[2]");
        Click("diplomatepic[1]");
        Assert.Equal("60", ship.ram[125]);
    }

    [Fact]
    public void WarSucceedsByTheThreePlanetsStandingsAndTheNukeGoesToTheCutscene()
    {
        WriteSave(64, 1, 125, -800, 126, 4000, 127, 0);
        Spaceship ship = Flyer();
        Dock(Planet(0), ship);
        Assert.Equal(new Color(1, 0, 0, 1), Engine.Drawn.Find(c => c.Content == "-800").Color);
        Click("mainpic[0]");
        // warpic[2] takes planet 0 from -800 to -1000.
        Click("warpic[2]");
        Assert.Equal("-1000", ship.ram[125]);

        ship.ram[125] = "-600";
        Engine.Frame();
        Click("mainpic[0]");
        // At -600 the nuke loads level 7 and saves 6 to slot 0, 0 to slot 37, -4000 to slot 125
        // and 0 to slot 64.
        Click("NukePic");
        Engine.Frame();
        Assert.Equal(7, Application.loadedLevel);
        Assert.Equal(new[] { "6", "0", "-4000", "0" }, new[] { Save[0], Save[37], Save[125], Save[64] });
    }

    [Fact]
    public void LandingAndTheHomeworldButton()
    {
        WriteSave(127, -100);
        Spaceship ship = Flyer();
        Dock(Planet(2), ship);
        // Planet 2's planetpic loads level 10; the homeworld's npc_pic loads level 1.
        Click("planetpic");
        Engine.Frame();
        Assert.Equal(10, Application.loadedLevel);

        ship = Flyer();
        talk home = Planet(3);
        home.homeworld = true;
        Dock(home, ship);
        Click("npc_pic");
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ConvoysGoOnATimerTradeOnlyWithin100AndWarBetweenOppositeStandings()
    {
        WriteSave(125, 600, 126, 300);
        Spaceship ship = Flyer();
        talk planet = Planet(1);
        planet.tradeunit = Prefab("trader");
        planet.tradeunit.AddComponent<caravan>();
        planet.attackunit = Prefab("army");
        planet.attackunit.AddComponent<caravan>();
        // With this seed the target is planet 0 each time. Standings of 600 against 300 send
        // nothing, 350 against 300 send a trader, and -300 against 300 send an army, each within
        // 2200 frames.
        Random.InitState(1); // the target drawn is planet 0
        Engine.Run(2200);
        Assert.Null(Named("trader(Clone)"));

        ship.ram[125] = "350";
        Random.InitState(1);
        Engine.Run(2200);
        Assert.Equal(0, Named("trader(Clone)").GetComponent<caravan>().targetid);

        ship.ram[125] = "-300";
        Random.InitState(1);
        Engine.Run(2200);
        Assert.NotNull(Named("army(Clone)"));
    }

    [Fact]
    public void AConvoyHeadsForItsTargetFliesAndItsArrivalChangesStanding()
    {
        WriteSave(125, 10, 38, 5);
        Spaceship ship = Flyer();
        caravan convoy = Add<caravan>("convoy");
        convoy.targetid = 1;
        caravan army = Add<caravan>("army");
        army.army = true;
        talk own = Planet(0);
        talk home = Planet(3);
        home.homeworld = true;
        Engine.Run(10);
        Assert.Equal(0.4617f, convoy.transform.rotation.z, 3);
        Assert.Equal(-0.819f, convoy.transform.position.x, 3);
        Assert.Equal(0.574f, convoy.transform.position.y, 3);

        // Touching planet 0 leaves the convoy in place. Reaching the homeworld raises slot 125
        // from 10 to 13 and slot 38 from 5 to 15, and the army reaching planet 2 lowers slot 125
        // to 12.
        Enter(convoy, own);
        Assert.NotNull(Named("convoy"));
        Enter(convoy, home);
        Assert.Equal(new[] { "13", "15" }, new[] { ship.ram[125], ship.ram[38] });
        Enter(army, Planet(2));
        Assert.Equal("12", ship.ram[125]);
        Engine.Frame();
        Assert.Null(Named("convoy"));
    }

    [Fact]
    public void TheFinalGateNeedsAllTwentyCrystals()
    {
        // Slots 80 to 98 hold 1, which is nineteen crystals, so the gate does nothing until slot
        // 99 is set too.
        WriteSave(0, 1, 80, 1, 81, 1, 82, 1, 83, 1, 84, 1, 85, 1, 86, 1, 87, 1, 88, 1, 89, 1,
            90, 1, 91, 1, 92, 1, 93, 1, 94, 1, 95, 1, 96, 1, 97, 1, 98, 1);
        Spaceship ship = Flyer();
        final_boss_spawner gate = Add<final_boss_spawner>("gate");
        Engine.Frame();
        Touch(gate, ship);
        Engine.Frame();
        Click("thispic");
        Engine.Run(2);
        Assert.Equal("1", ship.ram[0]);

        ship.ram[99] = "1";
        Touch(gate, ship);
        Engine.Frame();
        Click("thispic");
        Engine.Run(2);
        Assert.Equal(7, Application.loadedLevel);
        // With all twenty crystals the gate saves 11 to slot 0 and 1 to slot 37, then loads level
        // 7.
        Assert.Equal(new[] { "11", "1" }, new[] { Save[0], Save[37] });
    }

    [Fact]
    public void TheBossCyclesAttacksWithAlarmsTakesNukesAndItsDeathSavesSlot101()
    {
        WriteSave(0, 11, 101, 1);
        Blue_star boss = Add<Blue_star>("boss");
        boss.hp = 20;
        boss.attacks = new GameObject[10];
        boss.attacks[0] = Prefab("can_damage");
        for (int i = 0; i < 10; i++)
        {
            boss.alarms[i] = Prefab("alarm");
            if (i > 0) boss.attacks[i] = Prefab("plasma_left");
        }
        boss_battle_ship hero = Add<boss_battle_ship>("hero");
        hero.hp = 30;
        hero.nuke = Prefab("Nuke_bomb");
        // After 201 frames the boss sits at y -5.2; 148 frames later it is at 0 and an alarm clone
        // exists.
        Engine.Run(201);
        Assert.Equal(-5.2f, boss.transform.position.y, 3);
        Enter(hero, Named("can_damage(Clone)"));
        Engine.Frame();
        Click("nukepic");
        Engine.Frame();
        Enter(boss, Named("Nuke_bomb(Clone)"));
        // One nuke bomb takes 10 of the boss's 20 hp.
        Assert.Equal(10, boss.hp);
        Engine.Run(148);
        Assert.NotNull(Named("alarm(Clone)"));
        Assert.Equal(0f, boss.transform.position.y, 3);

        // The second bomb kills it, loading level 7 with 1 in slot 0, 3 in slot 37 and slot 101
        // raised from 1 to 2.
        Enter(boss, new GameObject("Nuke_bomb(Clone)"));
        Engine.Frame();
        Assert.Equal(7, Application.loadedLevel);
        Assert.Equal(new[] { "1", "3", "2" }, new[] { Save[0], Save[37], Save[101] });
    }

    [Fact]
    public void TheShipTakesDamageAndItsDeathLoadsLevel10After60Frames()
    {
        boss_battle_ship hero = Add<boss_battle_ship>("hero");
        hero.hp = 15;
        Engine.Frame();
        Touch(hero, new GameObject("plasma_left(Clone)"));
        // A plasma hit takes 7 to 10 of the 15 hp.
        Assert.InRange(hero.hp, 5, 8);
        Engine.Hold("right", 1, 5);
        Assert.Equal(0.5f, hero.transform.position.x, 3);
        Touch(hero, new GameObject("blue_ray_left(Clone)"));
        // The blue ray finishes the ship; the level stays 0 for 59 frames and switches to 10 on
        // the 60th.
        Engine.Run(59);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Frame();
        Assert.Equal(10, Application.loadedLevel);
    }
}
