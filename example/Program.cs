// The start: plays the engine's part for the game's scripts through one run of the game, from the
// splash to two races, and prints after each step what the player would see.
using System;
using System.Linq;
using UnityEngine;
using static Scenes;

// Install must come first: with no sceneLoader set, LoadLevel only clears the objects and builds
// nothing.
Install();
Application.LoadLevel(0);
// A new level's scripts get Awake, Start and Update only on the next frame, so each load is
// followed by one before any label is read.
Frames(1);
Show("splash");
Click("Splash");
Frames(1);
Show("garage, first run", "Money");
ShowGarage();
// With no money yet, the shop test shows that this click leaves Confirm off and buys nothing.
Click("Shop2");
Show($"car 2 asked for at ${CarPrices[1]}", "Money");

Click("Track1");
Frames(1);
Show("track 1", "Countdown");
ShowCar();
Countdown();
string[] order = { "AI-1", "AI-2", "Player", "AI-3", "AI-4", "AI-5" };
// On lap 4 the loop stops right after the player's passes, so AI-1 and AI-2 pass the start flag
// and DetectAI four times and AI-3 to AI-5 three times. The player's fourth valid start-flag pass
// ends the race.
for (int lap = 1; ; lap++)
{
    foreach (var car in order)
    {
        Pass(car, "StartFlag");
        Pass(car, "DetectAI");
        if (lap == 4 && car == "Player") break;
    }
    if (lap == 4) break;
    Frames(1);
    Show($"lap {lap}: the cars cross the start flag", "Lap", "Place");
    Pass("AI-1", "AI Detector");
    Pass("AI-2", "AI Detector");
    Frames(1);
    Show("AI-1 and AI-2 pass a position detector", "Place");
    Pass("Player", "Detector");
    // Spawn lets the player's Detector count again next lap; until then it counts only once.
    Pass("Player", "Spawn");
    foreach (var car in order.Skip(3)) Pass(car, "AI Detector");
    foreach (var car in order) Pass(car, "CheckPoint");
    Frames(1);
    Show("the player and the others pass it, then the checkpoint", "Place");
}
// The result shows after the win sound's 0.4 second wait; lblPlacement starts a frame later.
Frames(2, 0.25f);
Frames(1);
Show("race over: AI-1 and AI-2 finished first", "Placement", "Prize");
// By that trace DetectAI has counted AI-1 and AI-2, so this prints 2.
Console.WriteLine($"   cars ahead seen by DetectAI: {Get<DetectAI>("DetectAI").CarsAhead}, engine script on: {Get<CarControleScript>("Player").enabled}");
Click("Back");
Show("back");
Click("Quit");
Frames(1);
Show("quit to the garage", "Money");
ShowGarage();

// Third place paid 300, which covers the price of 250, so this time Confirm opens and Yes leaves
// 50.
Click("Shop2");
Show("car 2 asked for", "Money");
Click("Yes");
Frames(1);
Show("car 2 bought", "Money");
ShowGarage();

Click("Track2");
Frames(1);
Show("track 2");
ShowCar();
Countdown();
Click("Pause");
Show("paused");
Click("Restart");
Show("restarted");
Frames(1);
Show("the countdown again", "Countdown");

// The test expects the 50000 triangles of a 100 by 500 grid as 21666, 21666 and 6668.
var meshes = Triangles.GetMeshes(100, 500);
Console.WriteLine($"-- screen effect, 100 by 500: {meshes.Length} meshes of {string.Join(", ", meshes.Select(m => m.triangles.Length / 3))} triangles");

static void Show(string step, params string[] labels)
{
    Console.WriteLine($"-- {step}: level {Application.loadedLevel}, time scale {Time.timeScale}, money saved {PlayerPrefs.GetInt("Money")}");
    foreach (var name in labels) Console.WriteLine($"   {name} label: \"{Get<UILabel>(name).text}\"");
    var panels = Engine.objects.Where(o => o.name.StartsWith("Panel") || o.name == "Confirm").Select(o => o.name + (o.active ? " on" : " off"));
    if (panels.Any()) Console.WriteLine("   panels: " + string.Join(", ", panels));
}

static void ShowGarage()
{
    var shown = Enumerable.Range(1, 6).Where(car => Obj("Car" + car).transform.localPosition.x == -9.5f);
    var marker = Obj("Marker").transform.localPosition;
    var tags = Enumerable.Range(2, 5).Where(car => Obj("Price" + car).active);
    Console.WriteLine($"   selected car {PlayerPrefs.GetInt("Selected")}, model shown: car {string.Join(", ", shown)}, marker at ({marker.x}, {marker.y}), price tags of cars {string.Join(", ", tags)}");
}

static void ShowCar()
{
    var engine = Get<CarControleScript>("Player");
    var chassis = Enumerable.Range(1, 6).Where(car => Obj("Chassis" + car).active);
    Console.WriteLine($"   chassis {string.Join(", ", chassis)}, top speed {engine.topSpeed}, gears {string.Join(", ", engine.gearRatio)}");
}

static void Countdown()
{
    var label = Get<UILabel>("Countdown");
    var shown = label.text;
    // Plays half-second frames until countDown turns the playing panel on, printing each new label
    // text: 2, 1, Go! and then empty, as the countdown test expects.
    while (!Obj("Panel - Playing UI").active)
    {
        Frames(1);
        if (label.text != shown) Show("countdown", "Countdown");
        shown = label.text;
    }
}
