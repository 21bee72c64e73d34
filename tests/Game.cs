using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh data folder and an empty scene on the stand-in's frame loop.
/// </summary>
public abstract class Game : System.IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "slime-tests-" + System.Guid.NewGuid());

    protected Game()
    {
        Directory.CreateDirectory(data);
        Application.persistentDataPath = data;
        Engine.Output = null;
        Engine.Reset();
        Random.InitState(1);
    }

    public void Dispose() { Directory.Delete(data, true); }

    protected string[] Save { get { return File.ReadAllLines(Path.Combine(data, "all.ram")); } }

    // Writes all.ram with 128 slots of "0" but those given as slot, value pairs.
    protected void WriteSave(params object[] slots)
    {
        string[] lines = new string[128];
        for (int i = 0; i < 128; i++) lines[i] = "0";
        for (int i = 0; i < slots.Length; i += 2) lines[(int)slots[i]] = slots[i + 1].ToString();
        File.WriteAllLines(Path.Combine(data, "all.ram"), lines);
    }

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        return obj.AddComponent<T>();
    }

    // Clicks a control drawn last frame by its content and runs the frame that takes the click.
    protected static void Click(string content, int nth = 1)
    {
        Assert.True(Engine.Click(content, nth), "not drawn: " + content);
        Engine.Frame();
    }

    protected static void Touch(Component a, Component b) { Engine.Send("OnCollisionEnter2D", a.gameObject, b.gameObject); }
    protected static void Enter(Component a, Component b) { Engine.Send("OnTriggerEnter2D", a.gameObject, b.gameObject); }
}
