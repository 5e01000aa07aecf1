// Plays the game's part: makes the photo mode systems, then loads the mod and drives it as the game would.
using System;
using Game;
using Game.Rendering;
using Game.Rendering.CinematicCamera;
using Game.UI.InGame;
using PreservePhotoMode;

var renderSystem = new PhotoModeRenderSystem();
foreach (string name in args)
{
    renderSystem.photoModeProperties[name] = new PhotoModeProperty { setEnabled = on => Console.WriteLine($"{name} {(on ? "on" : "off")}") };
}
var uiSystem = new PhotoModeUISystem(renderSystem);
var mod = new Mod();

Console.WriteLine("Loading the mod");
mod.OnLoad(new UpdateSystem());
Console.WriteLine("Leaving photo mode");
uiSystem.Activate(false);
Console.WriteLine("Turning the render system off");
renderSystem.Enable(false);
Console.WriteLine("Unloading the mod");
mod.OnDispose();
Console.WriteLine("Leaving photo mode");
uiSystem.Activate(false);
