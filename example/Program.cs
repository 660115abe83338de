// The host: registers the game's scenes, loads MainMenu and plays typed commands until quit, the
// end of input, or Application.Quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MainMenu");
EngineLoop.Frame();
string line;
while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Commands.Run(line);
}
