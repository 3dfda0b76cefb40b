using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start's scene on a fresh save folder, driven by the start's commands as a player gives them;
/// what the physics and animation engine would send (contacts, velocities, states) is sent by hand.
/// Disposing fails the test when the game logged an exception.
/// </summary>
public sealed class Game : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public readonly string SaveFolder;
    public readonly AddingBox Manager;

    /// <param name="save">Edits the save file the game will read, when given.</param>
    public Game(Action<PersonalData> save = null)
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(SaveFolder);
        Host.Reset();
        Host.PersistentDataPath = SaveFolder;
        ForgetSingletons();
        if (save != null)
        {
            PersonalData data = new PersonalData();
            save(data);
            PersonalManager.Instance.SaveData(data);
            ForgetSingletons();
        }
        Manager = GameScene.Build().GetComponent<AddingBox>();
    }

    public void Dispose()
    {
        try
        {
            Directory.Delete(SaveFolder, true);
        }
        catch (IOException)
        {
        }
        Assert.Empty(Host.Exceptions);
    }

    // The game's singletons and the store plugin's listeners outlive a scene; a new game starts without them.
    public static void ForgetSingletons()
    {
        typeof(PersonalManager).GetField("instance", Any).SetValue(null, null);
        typeof(Singleton<IAPManager>).GetField("instance", Any).SetValue(null, null);
        foreach (FieldInfo f in typeof(OwnPlugin.IAP).GetFields(Any).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
        {
            f.SetValue(null, null);
        }
    }

    /// <summary>Runs the start's commands; returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Commands.Execute(command, output);
        }
        return output.ToString();
    }

    /// <summary>Skips the intro with a tap and waits for the menu.</summary>
    public Game ToMenu()
    {
        Run("wait 3", "tap 240 400", "wait 2");
        Assert.Equal(0, State);
        return this;
    }

    /// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
    public void Until(Func<bool> condition, float seconds = 20f, string what = "condition")
    {
        for (int frames = (int)(seconds * 60); !condition(); frames--)
        {
            Assert.True(frames > 0, "timed out waiting for " + what);
            Host.Frame();
        }
    }

    public IReadOnlyList<Host.GUIItem> Drawn => Host.Drawn;

    public bool Shows(string text) => Drawn.Any(i => i.Text == text);

    public Host.GUIItem Item(string style, int index = 0) => Drawn.Where(i => i.Style == style).ElementAt(index);

    /// <summary>Taps the middle of the index-th item drawn with the style.</summary>
    public void Tap(string style, int index = 0)
    {
        Rect r = Item(style, index).Rect;
        Run(FormattableString.Invariant($"tap {r.x + r.width / 2} {r.y + r.height / 2}"));
    }

    public int State => Manager.State;

    public T Get<T>(string field) => (T)typeof(AddingBox).GetField(field, Any).GetValue(Manager);

    public void Set(string field, object value) => typeof(AddingBox).GetField(field, Any).SetValue(Manager, value);

    public object Call(string method, params object[] args)
    {
        return typeof(AddingBox).GetMethods(Any).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Manager, args);
    }

    /// <summary>The save file as it stands on disk.</summary>
    public PersonalData Saved => ((PersonalManager)Activator.CreateInstance(typeof(PersonalManager), true)).data;

    // A run, from the menu: the octopus and its rows of boxes.

    public GameObject Player => Get<GameObject>("takoGameplay");

    public Animator PlayerAnimator => Player.GetComponent<Animator>();

    public int StateChar => PlayerAnimator.GetInteger("stateChar");

    /// <summary>Play from the menu, through the countdown, until the first row of boxes stands (no tutorial).</summary>
    public void Play()
    {
        Set("showTutorial", false);
        Tap("Button Play");
        Until(() => State == 2 && !Get<bool>("notCreated"), 20f, "the first row");
    }

    /// <summary>The row the octopus stands under now: its six boxes by column (gaps parked off screen).</summary>
    public GameObject[] Row => Enumerable.Range(0, 6).Select(i => Get<GameObject[,]>("gameObjects")[Get<int>("ctPembuat"), i]).ToArray();

    /// <summary>The octopus touches the falling empty box: it jumps, rises to the top, and lands on the row.</summary>
    public void Jump(GameObject emptyBox = null)
    {
        Host.Trigger2D(emptyBox ?? Get<GameObject>("boxKosong"), Player);
        Until(() => Player.GetComponent<Rigidbody2D>().velocity.y > 0, 1f, "the push");
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -1f);
        Until(() => StateChar == 3, 1f, "the fall");
        Host.Trigger2D(Row.First(b => b.transform.position.x > -3.05f).transform.Find("Atas").gameObject, Player);
    }

    /// <summary>A box of the row falls on the octopus, and its flattened animation plays.</summary>
    public void Die()
    {
        Host.Trigger2D(Row.First(b => b.transform.position.x > -3.05f).transform.Find("Bawah").gameObject, Player);
        PlayerAnimator.Play("GepengKanan");
    }
}
