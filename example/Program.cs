// The start: boots the game and plays it through as a player would, printing each screen's buttons
// and what the scripts log.
using System;
using System.Linq;
using UnityEngine;

Scenes.Use();
Host.Load("Intro");
Step("Start");
Step("Start");
Host.Run(1);

var player = GameObject.Find("Player");
foreach (var enemy in new[] { GameObject.Find("Enemy1"), GameObject.Find("Enemy2") }) {
    while (enemy) {
        Console.WriteLine("Ramming " + enemy.name);
        Host.Trigger(enemy, player);
        Host.Trigger(player, enemy);
        Host.Run(1);
    }
}
Host.Run(1);
Step("Level Complete");
Step("Go To Store");
Step("Fast $2500");
Step("Main Menu");
Step("Quit");
Console.WriteLine(Host.HasQuit ? "Quit." : "Still running.");

// Shows the screen as its scene draws it, then clicks the button.
static void Step(string button)
{
    Host.Run(1);
    Console.WriteLine("[" + Application.loadedLevelName + "] " +
        string.Join(" | ", Host.Buttons.Select(b => b.enabled ? b.text : "(" + b.text + ")")));
    Console.WriteLine("> " + button);
    Host.Click(button);
}
