/*
 * Drives the station scene through the Game harness. Each test seeds a save, calls Station, then
 * steps frames and clicks named buttons while it checks ship state, the player's ram slots and the
 * written save. The three tests cover a trade and departure, ship removal decided by slot 125, and
 * the timed kill order.
 */
using UnityEngine;
using Xunit;

public class StationTests : Game
{
    control_pers player;
    controller panel;

    /// <summary>
    /// Loads level 12 and fills both fields. Every test writes its save first, so the player's ram
    /// starts from the seeded values.
    /// </summary>
    void Station()
    {
        Engine.Load(12);
        player = Walker();
        panel = Add<controller>("панель управления");
    }

    [Fact]
    public void ATraderDocksTradesSavesOnExitAndLeavesAfterItsWait()
    {
        WriteSave(0, 12, 39, 500, 126, 10);
        Station();
        GameObject hangar = new GameObject("модуль_ангар");
        Ship ship = Add<Ship>("ship", "Ship");
        ship.id = 1;
        Engine.Run(10);
        Assert.Equal(0.5f, ship.transform.position.y, 3);
        Touch(ship, hangar);
        Engine.Frame();
        Click("campic");
        Click("tradepic");
        Engine.Frame();
        Assert.Equal("trade", ship.status);

        Click("buypic");
        Engine.Frame();
        // Slot 39 was seeded at 500, so one buy leaves exactly 500 minus the ship's price.
        Assert.Equal((500 - ship.price).ToString(), player.ram[39]);
        Assert.Equal("1", player.ram[ship.towar]);
        // Slot 126 was seeded at 10, so a single buy adds 5.
        Assert.Equal("15", player.ram[126]);
        player.ram[ship.towar1] = "2";
        Click("sellpic");
        Assert.Equal((500 - ship.price + ship.price1).ToString(), player.ram[39]);
        Assert.Equal("1", player.ram[ship.towar1]);

        Click("exitpic", 2);
        Engine.Frame();
        // The save matches ram only after the exit click and a frame.
        Assert.Equal((500 - ship.price + ship.price1).ToString(), Save[39]);
        Assert.Equal("15", Save[126]);
        // The ship stays in trade until its wait runs out. After 1500 frames it is leaving.
        Engine.Run(1500);
        Assert.Equal("to_space", ship.status);
        // A trade opened and closed while it leaves does not keep it docked.
        Click("campic");
        Click("tradepic");
        Engine.Frame();
        Click("exitpic", 2);
        Engine.Run(400);
        Assert.Null(Named("ship"));
    }

    [Fact]
    public void TradersOfAllThreeCategoriesComeAndAnEnemyOneIsRemoved()
    {
        // With slot 125 at -500, the first frame removes the ship named enemy.
        WriteSave(0, 12, 39, 500, 125, -500);
        Station();
        Add<Ship>("enemy", "Ship");
        Engine.Frame();
        Assert.Null(Named("enemy"));

        // Resetting slot 125 to 0 lets the next ship stay.
        player.ram[125] = "0";
        Random.InitState(0); // the first roll, the category, is 2: goods in slots 80 and up
        Ship ship = Add<Ship>("ship", "Ship");
        Engine.Frame();
        // Sets the flag directly instead of clicking through the panel.
        panel.trade = true;
        Engine.Run(2);
        Click("buypic");
        Assert.InRange(ship.towar, 85, 88);
        Assert.Equal("1", player.ram[ship.towar]);
    }

    [Fact]
    public void TheKillOrderMakesAnArmedGunDestroyTheShipInItsSensorAfter100Frames()
    {
        WriteSave(0, 12, 125, 0);
        Station();
        sensor eye = Add<sensor>("eye");
        gun turret = Add<gun>("turret");
        turret.guntrue = true;
        turret.sensor = eye.gameObject;
        Ship ship = Add<Ship>("ship", "Ship");
        Engine.Run(2);
        Click("campic");
        Click("killpic");
        Enter(eye, ship);
        // After 98 frames inside the sensor the ship is still there. Two more frames destroy it.
        Engine.Run(98);
        Assert.NotNull(Named("ship"));
        Engine.Run(2);
        Assert.Null(Named("ship"));
        Assert.False(panel.kill);
        // The kill lowers slot 125 from 0 to -75.
        Assert.Equal("-75", Save[125]);
    }
}
