/*
 * Checks HairColouredRefillsModule against the stubs: xUnit builds a fresh instance per test,
 * whose constructor creates settings, loads the module, sets the atlas under Root and adds both
 * refills, and Dispose unloads it. Frame sets the player's dashes and hair, renders both refills
 * and returns their sprite colours; draws are read from the static MTexture.Drawn.
 */
using System.Reflection;
using Celeste;
using Celeste.Mod;
using Celeste.Mod.HairColouredRefills;
using Microsoft.Xna.Framework;
using Monocle;
using Xunit;
using static Celeste.Mod.HairColouredRefills.HairColouredRefillsModule;

namespace Tests;

// Loads the module as Everest does; one class, so tests never share the static hooks.
public class RefillTests : IDisposable {
    /// <summary>
    /// Four levels up from the test run's working directory, where Graphics and Dialog are looked
    /// for.
    /// </summary>
    const string Root = "../../../../";
    readonly HairColouredRefillsModule module = new();
    readonly Scene scene = new();
    readonly Player player = new();
    readonly Refill one = new(new(8, 8), false), two = new(new(32, 8), true);

    public RefillTests() {
        module._Settings = (EverestModuleSettings) Activator.CreateInstance(module.SettingsType);
        module.Load();
        GFX.Game = new(Root + "Graphics/Atlases/Gameplay");
        // Refills are added after Load so the Added hook runs for them; no player is added yet.
        scene.Add(one);
        scene.Add(two);
        MTexture.Drawn.Clear();
    }

    public void Dispose() => module.Unload();

    (Color, Color) Frame(int dashes, Color hair) {
        player.Dashes = dashes;
        player.Hair.Color = hair;
        one.Render();
        two.Render();
        return (one.sprite.Color, two.sprite.Color);
    }

    [Fact]
    public void LoadOutlinesEachRefillAndUnloadLeavesThemAlone() {
        Assert.NotNull(one.Get<OutlineManager>());
        module.Unload();
        scene.Add(player);
        Assert.Equal((Color.White, Color.White), Frame(1, Color.Lime));
        Refill later = new(Vector2.Zero, false);
        scene.Add(later);
        Assert.Null(later.Get<OutlineManager>());
    }

    [Fact]
    public void OutlineOfKindAndFrameDrawnOverVisibleSprite() {
        two.sprite.CurrentAnimationFrame = 4;
        Frame(0, Color.Lime);
        Settings.ColourOutline = true;
        one.Render();
        Settings.ColourOutline = false;
        two.sprite.Visible = false;
        two.Render();
        // Frame draws idle and outline frames for one and two; with ColourOutline on, one draws
        // only idle0, and the hidden two draws nothing.
        Assert.Equal(new[] { "objects/refill/idle0", "objects/refill/outline0", "objects/refillTwo/idle4",
            "objects/refillTwo/outline4", "objects/refill/idle0" }, MTexture.Drawn.Select(draw => draw.Item1));
        Assert.Equal(two.Position, MTexture.Drawn[3].Item2);
    }

    [Fact]
    public void RefillAndParticlesTakeHairColourRememberedForItsKind() {
        Assert.Equal((Color.White, Color.White), Frame(1, Color.Lime));
        scene.Add(player);
        Color red = new(172, 50, 50), pink = new(255, 109, 239);
        Assert.Equal((red, pink), Frame(0, Color.Lime));
        // At one dash only the one-dash refill turns Lime; two keeps pink.
        Assert.Equal((Color.Lime, pink), Frame(1, Color.Lime));
        foreach (var refill in new[] { one, two })
            foreach (var particle in new[] { refill.p_glow, refill.p_regen, refill.p_shatter })
                Assert.Equal((refill.sprite.Color, refill.sprite.Color), (particle.Color, particle.Color2));

        Settings.ColourParticles = false;
        // With ColourParticles off, two takes Blue but its particles keep the pink set earlier.
        Assert.Equal((Color.Lime, Color.Blue), Frame(2, Color.Blue));
        Assert.Equal(pink, two.p_shatter.Color2);
        player.hairFlashTimer = 0.1f;
        // During a hair flash the sprites keep their colours, yet Settings.dashOne becomes Gold.
        Assert.Equal((Color.Lime, Color.Blue), Frame(1, Color.Gold));
        Assert.Equal(Color.Gold, Settings.dashOne);
    }

    [Fact]
    public void EachSettingNameHasItsDialogLine() {
        string dialog = File.ReadAllText(Root + "Dialog/English.txt");
        // GetCustomAttribute gives null for a property without SettingName, so such a property
        // fails with an exception here.
        foreach (var property in typeof(HairColouredRefillsModuleSettings).GetProperties())
            Assert.Contains(property.GetCustomAttribute<SettingNameAttribute>().Name + "= ", dialog);
    }
}
