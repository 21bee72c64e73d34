using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void DeleteThenPlayStartsANewGameKeepingSlot101()
    {
        WriteSave(0, 4, 101, 1, 5, 7, 39, 900, 127, 3);
        Add<menu>("menu");
        Engine.Frame();
        Click("delete");
        Click("delete");
        Engine.Frame();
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
}
