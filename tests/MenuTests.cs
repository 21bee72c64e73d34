/*
 * Checks the start menu and the title screen. The menu reads all.ram on its first frame, and its
 * delete button asks before wiping. Play either continues at the level in slot 0 or writes a fresh
 * 128-slot save and loads level 7. Slot 101 survives the wipe.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void DeleteThenPlayStartsANewGameKeepingSlot101()
    {
        // After the wipe only slot 101 keeps its value, 1 here. The new game then sets slot 0 to 1
        // and slot 37 to 2.
        WriteSave(0, 4, 101, 1, 5, 7, 39, 900, 127, 3);
        Add<menu>("menu");
        Engine.Frame();
        // The first click opens the foxwhat confirmation; the second, on a control still drawn as
        // delete, wipes the save.
        Click("delete");
        Click("delete");
        Engine.Frame();
        Assert.Equal(new[] { "0", "0", "1" }, new[] { Save[0], Save[5], Save[101] });
        Click("play");

        string[] save = Save;
        Assert.Equal(128, save.Length);
        for (int i = 0; i < 128; i++)
        {
            string expected = i == 0 ? "1" : i == 37 ? "2" : i == 101 ? "1" : "0";
            Assert.Equal(expected, save[i]);
        }
        Assert.Equal(7, Application.loadedLevel);
        Assert.Contains("level 7", Engine.Log);
    }

    [Fact]
    public void OnANewMachinePlayWritesSlot101AsZero()
    {
        Add<menu>("menu");
        Engine.Frame();
        // With no all.ram the read fails and a FileNotFoundException line is logged, yet play
        // still writes a full save.
        Assert.Contains(Engine.Log, line => line.StartsWith("FileNotFoundException"));
        Click("play");

        Assert.Equal(128, Save.Length);
        Assert.Equal("0", Save[101]);
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void ContinueLoadsTheSavedLevelAndExitQuits()
    {
        WriteSave(0, 4);
        Add<menu>("menu");
        Engine.Frame();
        Click("exitpic");
        Assert.Contains("quit", Engine.Log);
        Click("play");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void DeleteAsksFirstAndItsExitKeepsTheSave()
    {
        WriteSave(0, 4, 5, 7);
        Add<menu>("menu");
        Engine.Frame();
        Click("delete");
        Assert.Contains(Engine.Drawn, c => c.Content == "foxwhat");
        Click("exitpic");
        Engine.Frame();
        Assert.Equal("7", Save[5]);
        Click("play");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void TitleMenuButtonsAndCheckstop()
    {
        GameObject title = new GameObject("title");
        title.AddComponent<mainmenu>();
        title.AddComponent<checkstop>();
        Engine.Frame();
        Assert.Contains("This is a test", Engine.Log);
        Click("Go0");
        Assert.Equal(5, Application.loadedLevel);

        Add<mainmenu>("title");
        Engine.Frame();
        Click("Your slime");
        Assert.Equal(3, Application.loadedLevel);

        Add<mainmenu>("title");
        Engine.Frame();
        Click("Exit");
        Assert.Contains("quit", Engine.Log);
    }
}
