// The example's start: loads the title scene, then takes the player's clicks as typed commands, one
// a line, and prints the screen after each. End of input or Application.Quit ends it.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

bool quitting = false;
Application.quitting += () => quitting = true;
Scenes.Register();
SceneManager.LoadScene("Scenes/TitleScreen");
Console.WriteLine(Scenes.Current.Show());
string line;
while (!quitting && (line = Console.ReadLine()) != null)
{
    if (!Scenes.Current.Press(line.Trim()))
    {
        Console.WriteLine("commands: " + Scenes.Current.Commands);
        continue;
    }
    if (quitting)
    {
        break;
    }
    Console.WriteLine(Scenes.Current.Show());
    // A press that starts the pause between questions: the clock moves on past it.
    if (Engine.NextWait is float wait)
    {
        Engine.Advance(wait);
        Console.WriteLine("later:");
        Console.WriteLine(Scenes.Current.Show());
    }
}
