// The start: builds the menu scene, then reads lines from standard input. "key=value" sets a PlayerPrefs
// key, in place of the game's other scenes; a gerenciar_menu method name presses that button. After each
// line it runs about 0.2 s of frames and prints what the screen shows.
using System;
using UnityEngine;

var scene = new MenuScene();
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0) continue;
    var equals = line.IndexOf('=');
    if (equals > 0)
    {
        var key = line.Substring(0, equals).Trim();
        var value = line.Substring(equals + 1).Trim();
        if (int.TryParse(value, out var number)) PlayerPrefs.SetInt(key, number);
        else PlayerPrefs.SetString(key, value);
    }
    else if (!scene.Press(line))
    {
        Console.WriteLine($"unknown: {line}");
        continue;
    }
    MenuScene.Play(0.2f);
    Console.WriteLine("> " + line);
    Console.WriteLine(scene.Screen());
}
