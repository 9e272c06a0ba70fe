using System;
using System.IO;
using System.Linq;
using DefaultNamespace;
using UnityEngine;
using Xunit;

// Globaldata and the stand-in engine are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh scene, built as the example builds it, from a new game's shared state,
/// and reads what it printed.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly RevolverScene scene;

    protected Play()
    {
        Engine.Clear();
        Globaldata.Spieler1Leben = Globaldata.Spieler2Leben = Globaldata.Spieler3Leben = 5;
        Globaldata.Spieler1Money = Globaldata.Spieler2Money = Globaldata.Spieler3Money = 100;
        Globaldata.currentpos = null;
        Globaldata.atShop = false;
        Console.SetOut(output);
        scene = RevolverScene.Build();
        Engine.RunFrame();
    }

    public void Dispose() => Console.SetOut(console);

    protected Revolver Revolver => scene["Revolver"].GetComponent<Revolver>();
    protected Transform Camera => scene["PlayerCamera"].transform;
    protected string Output => output.ToString();
    protected int Cartridges => Revolver.Catridge.Count(loaded => loaded);

    /// <summary>
    /// Types each command as a player would; returns what they printed.
    /// </summary>
    protected string Type(params string[] lines)
    {
        var before = output.GetStringBuilder().Length;
        foreach (var line in lines)
            scene.Type(line);
        return output.ToString().Substring(before);
    }

    protected void StartGame() => Type("start", "wait 1");

    /// <summary>
    /// Sets the cylinder, from chamber 0 on.
    /// </summary>
    protected void Load(params bool[] chambers)
    {
        Revolver.Catridge = chambers;
        Revolver.currentChamber = 0;
        Revolver.isLoaded = true;
    }
}
