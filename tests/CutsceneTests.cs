/*
 * Runs the cutscene with thirteen copies of one actor and checks, by frame counts, when it ends.
 * Slot 37 picks the cutscene and slot 0 holds the level loaded after it.
 */
using UnityEngine;
using Xunit;

public class CutsceneTests : Game
{
    static cutscene Scene()
    {
        cutscene scene = Add<cutscene>("scene");
        GameObject actor = Prefab("actor");
        for (int i = 0; i < 13; i++) scene.allobjects[i] = actor;
        return scene;
    }

    [Fact]
    public void CutsceneTwoPlaysItsActorsThenLoadsSlot0()
    {
        // Three actors are out by frame 250, and level 1 loads on frame 401, not before.
        WriteSave(0, 1, 37, 2);
        Scene();
        Engine.Run(250);
        Assert.Equal(3, Engine.Scene.FindAll(o => o.name == "actor(Clone)").Count);
        Engine.Run(150);
        Assert.DoesNotContain("level 1", Engine.Log);
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CutsceneThreeWaitsForTheExitButtonAfterFrame3200()
    {
        WriteSave(0, 9, 37, 3);
        cutscene scene = Scene();
        Engine.Run(3199);
        Assert.DoesNotContain(Engine.Drawn, c => c.Content == "exitpic");
        Engine.Run(200);
        Assert.Empty(Engine.Log.FindAll(l => l.StartsWith("level")));
        Click("exitpic");
        Engine.Frame();
        Assert.Equal(9, Application.loadedLevel);
    }
}
