/*
 * Checks the walker-side pieces through the same frame-and-click harness: dialog NPCs by type
 * (text, trade, guard, multi-target travel, level travel, crafting), floor pickups, pads, patrol
 * guards, the destroy-all trigger, mounting and dismounting the bike, calling the bike, the exit
 * trigger, and space background objects. Each test seeds ram through WriteSave and then asserts on
 * ram slots, the written save, loaded level, positions, or which named objects exist. Npc and Talk
 * build and start a dialog the same way each time: one frame, a touch, then another frame.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Game
{
    /// <summary>
    /// Adds an NPC named npc plus its type, which is the name the asserts look up.
    /// </summary>
    static Npc_dialog Npc(int type)
    {
        Npc_dialog npc = Add<Npc_dialog>("npc" + type);
        npc.type = type;
        return npc;
    }

    /// <summary>
    /// The first frame lets the NPC start up before the touch. The second lets the dialog appear.
    /// </summary>
    static void Talk(Npc_dialog npc, control_pers player)
    {
        Engine.Frame();
        Touch(npc, player);
        Engine.Frame();
    }

    [Fact]
    public void DialogsShowTextTradeForAPrizeAndVanishOnTheirFlag()
    {
        // Seeds slot 39 at 5 and slot 85 at 7, the baselines for the trader below.
        WriteSave(39, 5, 85, 7);
        control_pers player = Walker();
        Npc_dialog text = Npc(1);
        Talk(text, player);
        Click("exitpic", 2);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "dialog");

        Npc_dialog trader = Npc(2);
        trader.data_pos = 85;
        trader.target = 5;
        trader.prize_pos = 70;
        trader.prize_target = 2;
        trader.nagrada = 10;
        trader.enddot = 3;
        Talk(trader, player);
        Click("target_picture");
        Engine.Frame();
        // Worked trace: slot 85 drops by target, 7−5=2. Slot 70 gets prize_target 2. Slot 39 gains
        // nagrada, 5+10=15.
        Assert.Equal(new[] { "2", "2", "15" }, new[] { player.ram[85], player.ram[70], player.ram[39] });
        Touch(trader, player);
        Engine.Run(2);
        Assert.Contains(Engine.Drawn, c => c.Content == "dialog");
        // Once slot 70 reaches enddot 3, touching the trader no longer brings up the dialog.
        player.ram[70] = "3";
        Engine.Run(2);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "dialog");

        Npc_dialog guard = Npc(3);
        guard.data_pos = 66;
        Engine.Frame();
        Assert.NotNull(Named("npc3"));
        // The guard NPC stays until slot data_pos holds 1. It is gone on the next frame.
        player.ram[66] = "1";
        Engine.Frame();
        Assert.Null(Named("npc3"));
    }

    [Fact]
    public void ATravelWithFiveTargetsSavesAndGoesToLevel4()
    {
        // Only slots 81 to 84 are set, so the fifth target, 85, is still missing.
        WriteSave(0, 1, 81, 1, 82, 1, 83, 1, 84, 1);
        Engine.Load(1);
        control_pers player = Walker();
        Npc_dialog npc = Npc(4);
        npc.targets = new[] { 0, 81, 82, 83, 84, 85 };
        Talk(npc, player);
        Click("target_picture");
        Engine.Frame();
        // With slot 85 unset, the click leaves the level unchanged.
        Assert.Equal(1, Application.loadedLevel);
        player.ram[85] = "1";
        Engine.Frame();
        Click("target_picture");
        Engine.Frame();
        Assert.Equal(4, Application.loadedLevel);
        // Travel writes the new level number into save slot 0 before loading it.
        Assert.Equal("4", Save[0]);
    }

    [Fact]
    public void ATravelToALevelSavesAndGoesThere()
    {
        WriteSave(0, 1);
        Engine.Load(1);
        control_pers player = Walker();
        Npc_dialog npc = Npc(5);
        npc.target = 9;
        Talk(npc, player);
        Click("target_picture");
        Engine.Frame();
        Assert.Equal(9, Application.loadedLevel);
        Assert.Equal("9", Save[0]);
    }

    [Fact]
    public void CraftingTakesOneOfEachOfThreeForOnePrize()
    {
        // Slot 82 holds 2, so crafting can leave it at 1, while 81 and 83 drop to 0.
        WriteSave(39, 5, 81, 1, 82, 2, 83, 1);
        control_pers player = Walker();
        Npc_dialog npc = Npc(6);
        npc.targets = new[] { 0, 81, 82, 83, 0, 0 };
        npc.prize_pos = 90;
        npc.nagrada = 4;
        Talk(npc, player);
        Click("target_picture");
        // Worked trace: one of each of 81, 82 and 83 is taken. Slot 90 gets 1, and slot 39 gains
        // nagrada, 5+4=9.
        Assert.Equal(new[] { "0", "1", "0", "1", "9" }, new[] { player.ram[81], player.ram[82], player.ram[83], player.ram[90], player.ram[39] });
        Touch(npc, player);
        Engine.Run(2);
        // Slots 81 and 83 are now 0, so a second craft gives nothing and slot 90 stays at 1.
        Click("target_picture");
        Assert.Equal("1", player.ram[90]);
    }

    [Fact]
    public void PickupsStepPadsAndGuardsActOnThePlayerAndDestroyAllRemovesWhatTouchesIt()
    {
        WriteSave(83, 2);
        control_pers player = Walker();
        item_on_zemlya gem = Add<item_on_zemlya>("gem");
        gem.id = 3;
        krug pad = Add<krug>("pad");
        pad.kuda = 3;
        krug odd = Add<krug>("odd");
        odd.kuda = 2;
        odd.nestandart = true;
        odd.aa = 7;
        patrol guard = Add<patrol>("guard");
        guard.type = 1;
        Destroy_all wall = Add<Destroy_all>("wall");
        Engine.Run(2);
        Touch(gem, player);
        Engine.Frame();
        // Picking up the gem with id 3 leaves crystal_count[3] at 3 and removes the gem.
        Assert.Equal(3, player.crystal_count[3]);
        Assert.Null(Named("gem"));
        Touch(pad, player);
        Touch(odd, player);
        // The position after both pads comes from the later one, odd, with nestandart and aa set.
        Assert.Equal(new Vector3(120, -7, 0), player.transform.position);
        Enter(guard, player);
        // A type 1 guard moves the player to this fixed spot.
        Assert.Equal(new Vector3(-26, 14.6f, -3), player.transform.position);
        player.transform.position = new Vector3(0, 0, 0);
        player.ram[66] = "1";
        // With slot 66 at 1 the guard leaves the player where it is.
        Enter(guard, player);
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Touch(wall, player);
        Engine.Frame();
        Assert.Null(Named("перс"));
    }

    [Fact]
    public void GettingOnAndOffTheBike()
    {
        WriteSave(0, 1, 85, 2);
        Engine.Load(1);
        GameObject walker = Engine.Prefab("перс");
        GameObject rider = Prefab("перс_", "Player");
        control_pers riding = rider.AddComponent<control_pers>();
        riding.venicle = true;
        riding.perc = walker;
        riding.empven = Prefab("Bike");
        // The rider gets arrays of 20 entries, which Walker would set up for the walker.
        riding.crystal_count = new int[20];
        riding.slime_count = new int[20];
        riding.gen_count = new int[20];
        riding.gens = new Texture2D[20];
        New_venicle bike = Add<New_venicle>("Bike");
        bike.spawnvenicle = rider;
        bike.transform.position = new Vector3(5, 5, 0);
        control_pers player = Walker();
        riding.cam = player.cam;
        Engine.Run(2);
        Touch(player, bike);
        Engine.Run(3);
        Assert.Null(Named("перс"));
        Assert.Null(Named("Bike"));
        GameObject mounted = Named("перс_(Clone)");
        // The mounted rider spawns where the bike stood, and both the walker and the bike are
        // removed.
        Assert.Equal(new Vector3(5, 5, 0), mounted.transform.position);
        item_on_zemlya crystal = Add<item_on_zemlya>("crystal");
        crystal.id = 5;
        Touch(crystal, mounted);
        mounted.transform.position = new Vector3(6, 7, 0);

        // The empty bike drops at the click; the rider saves, then the walker takes over.
        Click("exitpic");
        // The empty bike appears 4 units below the rider, at y 7−4=3, right at the click.
        Assert.Equal(new Vector3(6, 3, 0), Named("Bike(Clone)").transform.position);
        Assert.Null(Named("перс(Clone)"));
        Engine.Frame();
        // Slot 85 rose from 2 to 3 after the crystal pickup. Save slot 3 takes the rider's y of 7.
        Assert.Equal("3", Save[85]);
        Assert.Equal("7", Save[3]);
        Assert.NotNull(Named("перс(Clone)"));
        Assert.Null(Named("перс_(Clone)"));
    }

    [Fact]
    public void CallingTheBikeSavesThenSwapsTheWalkerForTheRider()
    {
        WriteSave(0, 1, 103, 1);
        Engine.Load(1);
        control_pers player = Walker();
        player.perc = Prefab("перс_");
        Engine.Run(2);
        player.transform.position = new Vector3(2, 4, 0);
        Click("veniclepic");
        // The rider is not spawned by the click itself; it appears a frame later, after the save.
        Assert.Null(Named("перс_(Clone)"));
        Engine.Frame();
        // Save slot 3 takes the walker's y of 4. The rider then spawns at the walker's position.
        Assert.Equal("4", Save[3]);
        Assert.Equal(new Vector3(2, 4, 0), Named("перс_(Clone)").transform.position);
        Assert.Null(Named("перс"));
    }

    [Fact]
    public void AnExitTriggerSpawnsItsObjectOnceThePlayerLeaves()
    {
        destroyhimeself spot = Add<destroyhimeself>("spot");
        spot.h = Prefab("Bike");
        spot.transform.position = new Vector3(2, 3, 0);
        GameObject player = new GameObject("перс");
        Engine.Frame();
        Engine.Send("OnTriggerExit2D", spot.gameObject, player);
        Engine.Frame();
        Assert.Null(Named("spot"));
        // The spot removes itself and spawns its object at its own position, with z set to 1.
        Assert.Equal(new Vector3(2, 3, 1), Named("Bike(Clone)").transform.position);
    }

    [Fact]
    public void SpaceBackgroundMeteorsEventsAndRunes()
    {
        GameObject station = new GameObject("station");
        GameObject dock = new GameObject("dock");
        dock.transform.parent = station.transform;
        GameObject player = new GameObject("player") { tag = "Player" };
        player.transform.parent = dock.transform;
        meteor rock = Add<meteor>("rock");
        moving_space tile = Add<moving_space>("tile");
        rungen runes = Add<rungen>("runes");
        for (int i = 0; i < 8; i++) runes.runes[i] = Prefab("rune" + i);
        random_event events = Add<random_event>("event");
        for (int i = 0; i < 10; i++) events.objects[i] = Prefab("event" + i);
        Engine.Frame();
        // Exactly one of the eight rune prefabs is spawned on the first frame.
        Assert.Single(Engine.Scene, o => o.name.StartsWith("rune") && o.name.EndsWith("(Clone)"));
        Touch(rock, new GameObject("станция_коллайдер 1"));
        // When the rock hits the station collider, the player is reparented from dock to station.
        Assert.Equal(station.transform, player.transform.parent);
        Engine.Run(99);
        Assert.Null(Named("rock"));
        Assert.Null(Named("tile"));
        Assert.Equal(0f, Named("tile(Clone)").transform.position.y, 3);
        Engine.Run(3000);
        // After 3000 more frames, at least one event prefab has been spawned.
        Assert.Contains(Engine.Scene, o => o.name.StartsWith("event") && o.name.EndsWith("(Clone)"));
    }
}
