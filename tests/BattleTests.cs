/*
 * Drives the battle scene, the bottle-shooting scene and the synth machine. Each test writes an
 * all.ram save first, then builds prefabs and components, runs frames, and asserts on component
 * fields, drawn controls and saved slots. Battle() spawns the two slimes through spawners and
 * keeps the clones in hero and foe, so those fields are only set once it has run.
 */
using UnityEngine;
using Xunit;

public class BattleTests : Game
{
    /// <summary>
    /// These hold the spawned clones, not the prefabs; the tests read and set hp, ram and flags on
    /// them.
    /// </summary>
    Battle_Slime hero;
    Battle_Slime foe;

    // The battle scene: the player's slime spawned from slot 24, the enemy's from slot 1.
    void Battle()
    {
        GameObject cloud = Prefab("Cloud");
        GameObject heroPrefab = Prefab("hero", "Player");
        Battle_Slime player = heroPrefab.AddComponent<Battle_Slime>();
        player.player = true;
        player.hp = 100;
        player.attacks[0] = Prefab("Cut", "Attack_p");
        player.attacks[1] = Prefab("Rock", "Attack_p");
        player.attacks[2] = Prefab("Shock", "Attack_p");
        player.Cloud = cloud;
        GameObject enemyPrefab = Prefab("enemy");
        Battle_Slime enemy = enemyPrefab.AddComponent<Battle_Slime>();
        enemy.hp = 40;
        enemy.bonus_xp = 50;
        enemy.attacks[6] = player.attacks[1];
        enemy.Cloud = cloud;
        // Every save used with Battle() writes 2 to slot 24, matching home's slimes[2], and 6 to
        // slot 1, matching the wild spawner's slimes[6].
        slimespawner home = Add<slimespawner>("home");
        home.player = true;
        home.slimes[2] = heroPrefab;
        Add<slimespawner>("wild").slimes[6] = enemyPrefab;
        // Three frames let both spawners instantiate their slimes; the lookups below then find the
        // clones by their "(Clone)" names.
        Engine.Run(3);
        hero = Named("hero(Clone)").GetComponent<Battle_Slime>();
        foe = Named("enemy(Clone)").GetComponent<Battle_Slime>();
    }

    [Fact]
    public void AnAttackHitsTheEnemyItsDefeatPaysBonusXpAndExitSavesAndLoadsSlot0()
    {
        // Slot 0 holds 1, the level the exit button loads. Slot 29 holds 400, which the defeat
        // raises by the enemy's bonus_xp of 50 to 450.
        WriteSave(0, 1, 1, 6, 24, 2, 25, 0, 26, 1, 27, 2, 29, 400);
        Engine.Load(2);
        Battle();
        Assert.Equal(48, foe.hp);
        Click("attaks_texture[0]");
        Engine.Frame();
        // The Cut clone spawned by attack button 0 collides with the enemy. One frame later the
        // enemy clone is gone and a Cloud clone exists.
        Touch(foe, Named("Cut(Clone)"));
        Engine.Frame();
        Assert.Null(Named("enemy(Clone)"));
        Assert.NotNull(Named("Cloud(Clone)"));
        Assert.Equal("450", hero.ram[29]);

        Click("exitpic");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("450", Save[29]);
    }

    [Fact]
    public void CooldownsShrinkWithLevelRockDoublesThemAndItemZeroClearsThem()
    {
        // Slot 62 holds 1, the count that item 0 spends down to 0.
        WriteSave(1, 6, 24, 2, 25, 0, 26, 1, 27, 2, 29, 400, 62, 1);
        Battle();
        Click("attaks_texture[0]");
        Click("attaks_texture[1]");
        // Counting the frame each Click runs, 230 frames have passed since attack 0 was clicked
        // and its button is still hidden. The next frame draws it, while attack 1's button stays
        // hidden.
        Engine.Run(228);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "attaks_texture[0]");
        Engine.Frame();
        Assert.Contains(Engine.Drawn, c => c.Content == "attaks_texture[0]");
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "attaks_texture[1]");

        // Item 0 brings attack 1's button back on the next frame, removes its own button and
        // writes 0 to slot 62.
        Click("item_texture[0]");
        Engine.Frame();
        Assert.Contains(Engine.Drawn, c => c.Content == "attaks_texture[1]");
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "item_texture[0]");
        Assert.Equal("0", hero.ram[62]);
    }

    [Fact]
    public void AStormsOddCooldownRunsOutUnderTheDoubleDrain()
    {
        WriteSave(1, 6, 24, 2, 25, 0, 26, 1, 27, 2, 28, 2);
        Battle();
        GameObject storm = new GameObject("Storm(Clone)") { tag = "Attack_p" };
        Touch(hero, storm);
        Random.InitState(1); // the Storm sets coutdown1 to 99
        // The Storm is delivered through OnCollisionStay2D, not OnCollisionEnter2D; 51 frames
        // later attack 0's button is drawn again.
        Engine.Send("OnCollisionStay2D", hero.gameObject, storm);
        Engine.Run(51);
        Assert.Contains(Engine.Drawn, c => c.Content == "attaks_texture[0]");
    }

    [Fact]
    public void ItemOneFiresTheChosenAttackSixTimesEachCostingAnEighthOfHp()
    {
        WriteSave(1, 6, 24, 2, 25, 0, 26, 1, 27, 2, 29, 1500, 62, 1, 67, 1);
        Battle();
        Assert.Equal(132, hero.hp);
        Click("item_texture[1]");
        Click("attaks_texture[2]");
        // Taking an eighth of the current hp six times, rounded down each time, gives 132 → 116 →
        // 102 → 90 → 79 → 70 → 62.
        Engine.Run(400);
        Assert.Equal(62, hero.hp);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "item_texture[0]");
    }

    [Fact]
    public void ABossDefeatAddsItsCrystalToThePlayer()
    {
        // Slot 85 starts at 2; defeating a boss with boss_crystal 5 raises it to 3.
        WriteSave(1, 6, 24, 2, 85, 2);
        Battle();
        foe.boss = true;
        foe.boss_crystal = 5;
        foe.hp = 0;
        Engine.Frame();
        Assert.Equal("3", hero.ram[85]);
    }

    [Fact]
    public void HitsActByAttackName()
    {
        WriteSave(1, 6, 24, 2);
        Battle();
        foe.hp = 300;
        foe.basichp = 150;
        foe.def = 20;
        GameObject shock = new GameObject("Shock(Clone)") { tag = "Attack_p" };
        GameObject cut = new GameObject("Cut(Clone)") { tag = "Attack_p" };
        GameObject shield = new GameObject("Shield(Clone)") { tag = "Attack_p" };
        GameObject heal = new GameObject("Heal(Clone)") { tag = "Attack_p" };
        // From 300 hp, Shock takes 100. Cut then takes 45 and lowers def from 20 to 12. Heal does
        // nothing at 155, which is above basichp 150, but adds 40 at 80. After Shield, a Cut
        // leaves hp at 120.
        Touch(foe, shock);
        Assert.Equal(200, foe.hp);
        Touch(foe, cut);
        Assert.Equal(155, foe.hp);
        Assert.Equal(12, foe.def);
        Touch(foe, heal);
        Assert.Equal(155, foe.hp);
        foe.hp = 80;
        Touch(foe, heal);
        Assert.Equal(120, foe.hp);
        Touch(foe, shield);
        Touch(foe, new GameObject("Cut(Clone)") { tag = "Attack_p" });
        Assert.Equal(120, foe.hp);
    }

    [Fact]
    public void ShotBottlesHitSlimesAndCaughtBottlesAreSavedOnExit()
    {
        // Slot 0 holds 2, the level the exit loads, and slot 4 holds 5, which the caught bottle
        // raises to 6.
        WriteSave(0, 2, 4, 5);
        Engine.Load(3);
        GameObject shot = Prefab("shot", "bottls");
        shot.AddComponent<bottle_uiii>();
        bottle_pew gun = Add<bottle_pew>("gun");
        gun.bottle = shot;
        slime target = Add<slime>("slimey", "slime");
        target.bottle = Prefab("green_bottle");
        target.life = 3;
        Engine.Frame();
        // The up button spawns a shot clone from the gun's bottle prefab, and the button is not
        // drawn on the following frame.
        Click("up");
        Engine.Frame();
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "up");
        Enter(target, Named("shot(Clone)"));
        Engine.Frame();
        Assert.Null(Named("shot(Clone)"));
        // A green_bottle clone exists after the hit; entering the gun with it is what raises slot
        // 4 at exit.
        Enter(gun, Named("green_bottle(Clone)"));
        Click("exitpic");
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("6", Save[4]);
    }

    [Fact]
    public void ASlimeKilledByHitsWritesItsHitsToSlot4()
    {
        WriteSave(4, 5);
        slime target = Add<slime>("slimey", "slime");
        target.bottle = Prefab("green_bottle");
        target.life = 2;
        Engine.Frame();
        // Two hits, five frames apart, kill a slime with life 2 and raise slot 4 from 5 to 7.
        Enter(target, new GameObject("shot1") { tag = "bottls" });
        Engine.Run(5);
        Enter(target, new GameObject("shot2") { tag = "bottls" });
        Engine.Frame();
        Assert.Null(Named("slimey"));
        Assert.Equal("7", Save[4]);
    }

    [Fact]
    public void SynthSpendsTenOfATypeForItsGeneAndExitWritesItBack()
    {
        // Spending ten each from slot 4 (25) and slot 9 (12) leaves 15 and 2, and sets slots 40
        // and 45 to 1.
        WriteSave(4, 25, 9, 12);
        control_pers player = Walker();
        synth machine = Add<synth>("Synth_mashine");
        Engine.Run(2);
        Touch(machine, player);
        Engine.Frame();
        // The first page's fourth row shows type 0.
        Click("25");
        // The buttons show how many are still to spend, so the loop clicks "10" down to "1".
        for (int left = 10; left > 0; left--) Click(left.ToString());
        Click("rightbutton");
        Click("12");
        for (int left = 10; left > 0; left--) Click(left.ToString());
        Click("exitpic", 2);
        Assert.Equal("15", player.ram[4]);
        Assert.Equal("1", player.ram[40]);
        Assert.Equal("0", player.ram[43]);
        Assert.Equal("2", player.ram[9]);
        Assert.Equal("1", player.ram[45]);
    }
}
