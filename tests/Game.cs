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

    // The walking player as a planet scene holds it: a camera, twenty of each count and picture.
    protected static control_pers Walker(string name = "перс")
    {
        control_pers player = Add<control_pers>(name, "Player");
        player.cam = new GameObject("cam");
        player.spd = 1;
        player.crystal_count = new int[20];
        player.slime_count = new int[20];
        player.gen_count = new int[20];
        player.crystals = new Texture2D[20];
        player.slimes = new Texture2D[20];
        player.gens = new Texture2D[20];
        player.items = new Texture2D[20];
        return player;
    }

    // The flying player; toplanet -1 is "not landing", as the scene sets it.
    protected static Spaceship Flyer()
    {
        Spaceship ship = Add<Spaceship>("ship", "Player");
        ship.toplanet = -1;
        return ship;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        return prefab;
    }

    protected static GameObject Named(string name) { return GameObject.Find(name); }

    protected static void Touch(Component a, Component b) { Engine.Send("OnCollisionEnter2D", a.gameObject, b.gameObject); }
    protected static void Enter(Component a, Component b) { Engine.Send("OnTriggerEnter2D", a.gameObject, b.gameObject); }
    protected static void Touch(Component a, GameObject b) { Engine.Send("OnCollisionEnter2D", a.gameObject, b); }
    protected static void Enter(Component a, GameObject b) { Engine.Send("OnTriggerEnter2D", a.gameObject, b); }
}
