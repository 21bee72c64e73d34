/*
 * Exercises the walking player on a planet: turning and moving, saving, the inventory and help
 * panels, random encounters, boss spawns, the gene and crystal machines, the lab and station
 * modules. Each test writes all.ram, builds the player with Walker() plus the objects it touches,
 * and then checks loaded levels, drawn controls, ram and saved slots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlanetTests : Game
{
    [Fact]
    public void ArrowsTurnAndMoveSaveWritesTheSlotsAndExitSavesAndLoadsTheMenu()
    {
        WriteSave(0, 1, 5, 2, 41, 4, 25, 3, 29, 300, 61, 1);
        Engine.Load(1);
        control_pers player = Walker();
        Engine.Run(2);
        Assert.True(Engine.Hold("leftpic", 1, 4));
        // A quaternion z of 0.7071 is a 90-degree turn about z, and the camera turns the same
        // amount the other way.
        Assert.Equal(0.7071f, player.transform.rotation.z, 3);
        Assert.Equal(-0.7071f, player.cam.transform.rotation.z, 3);
        Assert.Equal(-0.1f, player.transform.position.x, 3);

        Click("savepic");
        Engine.Frame();
        string[] save = Save;
        // Saving writes the level 1 to slot 0, 0 to slot 1 and the position to slots 2 and 3,
        // keeping the other slots as given.
        Assert.Equal(new[] { "1", "0", player.transform.position.x.ToString(), player.transform.position.y.ToString() }, save.Take(4));
        Assert.Equal("2", save[5]);
        Assert.Equal("4", save[41]);
        Assert.Equal("3", save[25]);
        Assert.Equal("1", save[61]);

        // Away from a bike the save finishes, so the exit button gets back to the menu.
        Click("exitpic");
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ASaveOfAnotherLevelLoadsThatLevel()
    {
        WriteSave(0, 4);
        // Slot 0 says level 4, so the planet loads that level after one frame.
        Engine.Load(1);
        Walker();
        Engine.Frame();
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void InventoryTabsAndHelpPages()
    {
        WriteSave(81, 5, 63, 1);
        Walker();
        Engine.Run(2);
        Click("invpic");
        Assert.Contains(Engine.Drawn, c => c.Content == "5");
        Click("items[0]");
        Assert.Contains(Engine.Drawn, c => c.Content == "items[19]");
        Click("slums[0]");
        Click("hats[1]");
        Assert.Contains(Engine.Drawn, c => c.Kind == "Box" && c.Content == "hats[1]");
        Click("minimap");
        Assert.Contains(Engine.Drawn, c => c.Kind == "Box" && c.Content == "minimap");

        Click("helppic");
        Assert.Contains(Engine.Drawn, c => c.Content == "helps[0]");
        // From page 0, leftpic wraps round to helps[12].
        Click("leftpic");
        Assert.Contains(Engine.Drawn, c => c.Content == "helps[12]");
        Click("exitpic");
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "helps[12]");
    }

    [Fact]
    public void GrassOpensAnEncounterWindowWhoseButtonSavesAndLoadsLevel2()
    {
        WriteSave(0, 1);
        Engine.Load(1);
        control_pers player = Walker();
        GameObject grass = new GameObject("grass");
        grass.tag = "Grass";
        Engine.Run(2);
        // Seed 5 fixes the encounter so slimes[0] is there to click; picking it writes 1 to slot 1
        // and loads level 2.
        Random.InitState(5);
        Enter(player, grass);
        Engine.Frame();
        Click("slimes[0]");
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("1", Save[1]);
    }

    [Fact]
    public void EncounterWindowLasts400FramesAndItsItemButtonLoadsLevel3()
    {
        WriteSave(0, 1, 60, 1);
        Engine.Load(1);
        control_pers player = Walker();
        GameObject tree = new GameObject("tree");
        tree.tag = "Tree";
        Engine.Frame();
        Random.InitState(5);
        Enter(player, tree);
        // The encounter window is still drawn after 399 frames and gone after 401.
        Engine.Run(399);
        Assert.Contains(Engine.Drawn, c => c.Content == "slimes[2]");
        Engine.Run(2);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "slimes[2]");

        // Reseeding makes the second tree encounter draw the same window as the first.
        Random.InitState(5);
        Enter(player, tree);
        Engine.Frame();
        Click("items[0]");
        Engine.Frame();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ABossSpawnCountsOnlyAfterFrame200AndLoadsLevel3()
    {
        WriteSave(0, 1);
        Engine.Load(1);
        control_pers player = Walker();
        Boss_spawn boss = Add<Boss_spawn>("boss", "Boss_spawn");
        boss.bossid = 3;
        // A touch after 150 frames is ignored. One after 211 frames loads level 3 and leaves 23 in
        // slot 1 for bossid 3.
        Engine.Run(150);
        Touch(player, boss);
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(60);
        Touch(player, boss);
        Engine.Frame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("23", Save[1]);
    }

    [Fact]
    public void SynthGunPutsAGeneIntoASlotAndNukeGunShufflesTheSlots()
    {
        // Placing gene 3 in gen_tg[2] drops slot 43 from 2 to 1. After the nuke shuffle every
        // entry is still one of 5, 6, 3 and 8.
        WriteSave(43, 2, 24, 5, 25, 6, 26, 7, 27, 8, 28, 9);
        control_pers player = Walker();
        GameObject synthGun = new GameObject("Synth_gun");
        GameObject nukeGun = new GameObject("Nuke_gun");
        Engine.Run(2);
        Touch(player, synthGun);
        Engine.Frame();
        Click("gens[7]");
        Click("gens[3]");
        Click("exitpic");
        Assert.Equal(3, player.gen_tg[2]);

        Touch(player, nukeGun);
        Engine.Frame();
        Click("nuke_gun_button");
        Assert.All(player.gen_tg, gene => Assert.Contains(gene, new[] { 5, 6, 3, 8 }));
        // The gene spent in the gun panel stays spent through the shuffle.
        Click("savepic");
        Engine.Frame();
        Assert.Equal("1", Save[43]);
        // Whatever the shuffle put in gen_tg[2] is what slot 26 receives.
        Assert.Equal(player.gen_tg[2].ToString(), Save[26]);
    }

    [Fact]
    public void CrystalSynthFeedsTheSlimesShownAndAddsACrystal()
    {
        WriteSave(4, 1, 5, 1, 6, 1, 7, 1, 10, 1, 15, 1, 20, 1);
        control_pers player = Walker();
        GameObject machine = new GameObject("Crystal_synth");
        Engine.Run(2);
        Random.InitState(1); // the feed steps show and take slots 5, 10, 15 and 20
        Touch(player, machine);
        Engine.Frame();
        // Choosing crystals[2] makes the finished crystal land in slot 82.
        Click("crystals[2]");
        for (int i = 0; i < 4; i++)
        {
            // Each click at (400, 150), with the frame after it, makes one feed step.
            Engine.ClickAt(400, 150);
            Engine.Frame();
        }
        Click("savepic");
        Engine.Frame();
        string[] save = Save;
        Assert.Equal("1", save[82]);
        Assert.Equal(new[] { "1", "0", "1", "1" }, save.Skip(4).Take(4));
        Assert.Equal(new[] { "0", "0", "0" }, new[] { save[10], save[15], save[20] });
    }

    [Fact]
    public void LabStepsSpendTheBandsCrystalAndAt100SaveSlot0AndLoadLevel6()
    {
        // Slot 0 holds 5, slots 80 and 83 hold one crystal each, and slot 110 starts at 9.
        WriteSave(0, 5, 80, 1, 83, 1, 110, 9);
        Engine.Load(5);
        control_pers player = Walker();
        lab lab = Add<lab>("lab");
        Engine.Run(2);
        Touch(lab, player);
        Engine.Frame();
        Click("alltargetpic[0]");
        Engine.Frame();
        // The two steps on alltargetpic[3] raise slot 110 from 9 to 11 and spend the crystals in
        // slots 80 and 83.
        Click("alltargetpic[3]");
        Click("alltargetpic[3]");
        Assert.Equal(new[] { "11", "0", "0" }, new[] { player.ram[110], player.ram[80], player.ram[83] });

        // At 100 the progresspic[99] button is drawn; clicking it saves 6 to slot 0 and loads
        // level 6.
        player.ram[110] = "100";
        Engine.Frame();
        Click("progresspic[99]");
        Engine.Frame();
        Assert.Equal(6, Application.loadedLevel);
        Assert.Equal("6", Save[0]);
        Assert.Equal("100", Save[110]);
    }

    /// <summary>
    /// Builds a buy_module under the station with price 300 and the hangar prefab. Its id picks the
    /// save slot: 31 for id 1, 32 for id 2.
    /// </summary>
    static buy_module Spot(int id, GameObject station)
    {
        buy_module spot = Add<buy_module>("spot");
        spot.transform.parent = station.transform;
        spot.id = id;
        spot.price = 300;
        spot.building = Prefab("hangar");
        return spot;
    }

    [Fact]
    public void BuyingAModuleWithEnoughCreditsBuildsItAndSavesItsSlot()
    {
        WriteSave(39, 500);
        control_pers player = Walker();
        GameObject station = new GameObject("station");
        buy_module spot = Spot(2, station);
        Engine.Run(2);
        Touch(spot, player);
        Engine.Frame();
        // The price button takes 300 of the 500 credits in slot 39, sets slot 32 and builds the
        // hangar as a child of the station.
        Click("300");
        Engine.Frame();
        Assert.Equal("200", Save[39]);
        Assert.Equal("1", Save[32]);
        Assert.Equal(station.transform, Named("hangar(Clone)").transform.parent);
    }

    [Fact]
    public void AModuleNeedsTheCreditsAndABoughtOneIsBuiltAtStart()
    {
        WriteSave(39, 299, 31, 1);
        control_pers player = Walker();
        GameObject station = new GameObject("station");
        buy_module poor = Spot(2, station);
        Spot(1, station);
        // Only spot 1, already marked bought in slot 31, builds its hangar at start.
        Engine.Run(2);
        Assert.Single(Engine.Scene, o => o.name == "hangar(Clone)");
        Touch(poor, player);
        Engine.Frame();
        // 299 credits are one short, so the click changes neither slot 39 nor slot 32.
        Click("300");
        Assert.Equal("299", player.ram[39]);
        Assert.Equal("0", player.ram[32]);
    }
}
