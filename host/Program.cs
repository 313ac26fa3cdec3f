// The stand-in Unity player: loads build scene 0, then runs one command a line from standard input,
// each followed by one frame of 1/30 s, until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Register();
PlayerLoop.Load(0);
string line;
while (!PlayerLoop.QuitCalled && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "" || line.StartsWith("#")) continue;
    string output = Commands.Run(line);
    if (output != "") Console.WriteLine(output);
    PlayerLoop.Frame(Commands.FrameSeconds);
}
