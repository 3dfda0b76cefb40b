// The start: lays out the game's scene (or, given OpenIABTestNokia, the billing test scene) and runs
// it at 60 frames a second on the commands of standard input, until the input ends or the game quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string saves = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
        if (string.IsNullOrEmpty(saves))
        {
            saves = Path.Combine(Directory.GetCurrentDirectory(), "save");
        }
        Directory.CreateDirectory(saves);
        Host.Reset();
        Host.PersistentDataPath = saves;
        if (args.Length > 0 && args[0] == "OpenIABTestNokia")
        {
            BillingScene.Build();
        }
        else
        {
            GameScene.Build();
        }
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Commands.Execute(line, Console.Out);
        }
        return 0;
    }
}
