// The host's part: builds the scene, runs its first frame, then plays the commands typed on
// standard input, one a line, and prints the HUD texts that changed after each.
using System;
using System.Linq;
using UnityEngine;

var scene = RevolverScene.Build();
Engine.RunFrame();
var shown = scene.Hud.Select(text => text.text).ToArray();
for (string line; !Engine.HasQuit && (line = Console.ReadLine()) != null;)
{
    scene.Type(line);
    var hud = scene.Hud;
    for (int i = 0; i < hud.Length; i++)
        if (hud[i].text != shown[i])
        {
            shown[i] = hud[i].text;
            Console.WriteLine("HUD " + shown[i].Replace("\n", ""));
        }
}
