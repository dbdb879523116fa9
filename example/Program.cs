// The start, in the host's part: it hands the engine the scenes, opens the splash screen and then
// feeds the game the commands typed on standard input, one a line, until its end.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Install();
Console.WriteLine(Commands.Help);
SceneManager.LoadScene("Splash");
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null) Commands.Run(line);
