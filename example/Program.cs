// Does Everest's part, then renders refills as the game does.
using System;
using Celeste;
using Celeste.Mod;
using Celeste.Mod.HairColouredRefills;
using Monocle;

// Settings are made from SettingsType and set before Load.
var module = new HairColouredRefillsModule();
var settings = module._Settings = (EverestModuleSettings) Activator.CreateInstance(module.SettingsType);
module.Load();
GFX.Game = new("Graphics/Atlases/Gameplay");
Scene scene = new();
Player player = new();
Refill[] refills = [new(new(16, 16), false), new(new(48, 16), true)];
scene.Add(player);
foreach (var refill in refills) scene.Add(refill);

int frame = 0;
// Each argument is "unload", a setting as Name=true, or a frame as dashes:hex, where any third
// part starts a hair flash: "2:FF6DEF:x" gives two dashes and a 0.1 flash timer.
foreach (string arg in args) {
    string[] part = arg.Split(':', '=');
    if (arg == "unload") {
        module.Unload();
    } else if (arg.Contains('=')) {
        // Name must match a settings property exactly; the value must parse as a bool.
        settings.GetType().GetProperty(part[0]).SetValue(settings, bool.Parse(part[1]));
    } else {
        player.Dashes = int.Parse(part[0]);
        player.Hair.Color = Calc.HexToColor(part[1]);
        player.hairFlashTimer = part.Length > 2 ? 0.1f : 0;
        // Drawn is static, so clearing it leaves only this frame's draws to print.
        MTexture.Drawn.Clear();
        Console.WriteLine($"frame {frame} ({arg}):");
        foreach (var refill in refills) {
            refill.sprite.CurrentAnimationFrame = frame % Refill.IdleFrames;
            refill.Render();
            Console.WriteLine($"  {(refill.twoDashes ? 2 : 1)}-dash sprite {refill.sprite.Color}, glow {refill.p_glow.Color}");
        }
        foreach (var draw in MTexture.Drawn) Console.WriteLine($"  drew {draw}");
        frame++;
    }
}
