/*
 * Recolours each dash-refill crystal after the game draws it, using the hair colour last seen on
 * the player at one or two dashes. Load attaches two hooks: one gives every refill entering a
 * scene an OutlineManager, the other runs the original render, draws that outline on top unless
 * ColourOutline is set, then records hair colours and tints the sprite and, optionally, its
 * particles.
 */
using System;
using Monocle;
using Microsoft.Xna.Framework;

namespace Celeste.Mod.HairColouredRefills;

public class HairColouredRefillsModule : EverestModule {
    public static HairColouredRefillsModule Instance { get; private set; }

    // If you don't have any saved settings, you can remove this, as well as the corresponding properties at the bottom.
    public override Type SettingsType => typeof(HairColouredRefillsModuleSettings);
    /// <summary>
    /// The cast holds because SettingsType names this class.
    /// </summary>
    public static HairColouredRefillsModuleSettings Settings => (HairColouredRefillsModuleSettings) Instance._Settings;

    public HairColouredRefillsModule()
    {
        Instance = this;
    }

    public override void Load() {
        On.Celeste.Refill.Added += RefillAddOutline;
        On.Celeste.Refill.Render += RefillRenderOverride;
    }

    public override void Unload() {
        // Removes exactly the handlers Load added, so none outlive the module.
        On.Celeste.Refill.Added -= RefillAddOutline;
        On.Celeste.Refill.Render -= RefillRenderOverride;
    }

    // Components are variables that are referenced on entities
    public class OutlineManager : Component {

        // When calling this constructor, pass the value "false" for active and visible
        public OutlineManager() : base(false, false) { }
        /// <summary>
        /// Reassigned on every render from the current animation frame.
        /// </summary>
        public MTexture texture;
    }

    // This is called whenever a new refill is put into the scene
    public static void RefillAddOutline(On.Celeste.Refill.orig_Added orig, Refill self, Scene scene) {

        orig(self, scene); // Always call this first when running a hook to correctly call original methods

        self.Add(new OutlineManager()); // Initiate outline component
    }

    // This function is called every frame a refill is in the scene
    public static void RefillRenderOverride(On.Celeste.Refill.orig_Render orig, Refill self) {
        orig(self); // Always call this first when running a hook to correctly call original methods

        // Null for a refill that missed the Added hook, so no outline is drawn for it.
        OutlineManager outline = self.Get<OutlineManager>(); // Get outline from refill
        if (outline != null) {
            // The path follows refill kind and frame; for example, a two-dash refill on frame 3
            // gives "objects/refillTwo/outline3".
            outline.texture = GFX.Game[$"objects/refill{(self.twoDashes ? "Two" : "")}/outline{self.sprite.CurrentAnimationFrame}"];
            
            // render outline over refill
            if (self.sprite.Visible && !Settings.ColourOutline) {
                // Drawn after orig so it lies over the crystal.
                outline.texture.DrawCentered(self.sprite.RenderPosition);
            }
        }

        // Colour refill based on player hair colour
        Player player = self.Scene.Tracker.GetEntity<Player>();
        // With no tracked player nothing is recoloured and the sprite keeps its last colour.
        if (player != null) {

            // Remember the hair colour for each dash count
            if (player.Dashes == 1) {
                Settings.dashOne = player.Hair.Color;
            }
            if (player.Dashes == 2) {
                Settings.dashTwo = player.Hair.Color;
            }

            // While the hair flash runs, colours are still recorded above but not applied.
            if(player.hairFlashTimer <= 0) {
                if (self.twoDashes) {
                    // Null until the player has been seen with two dashes, so a fixed default
                    // stands in.
                    Color colour = (Settings.dashTwo ?? Calc.HexToColor("ff6def"));
                    self.sprite.Color = colour;

                    if (Settings.ColourParticles) {
                        // Giving both colour slots one value keeps particles a single colour.
                        self.p_glow.Color = self.p_glow.Color2 = colour;
                        self.p_regen.Color = self.p_regen.Color2 = colour;
                        self.p_shatter.Color = self.p_shatter.Color2 = colour;
                    }
                } else {
                    Color colour = (Settings.dashOne ?? Calc.HexToColor("AC3232"));
                    self.sprite.Color = colour;

                    if (Settings.ColourParticles) {
                        self.p_glow.Color = self.p_glow.Color2 = colour;
                        self.p_regen.Color = self.p_regen.Color2 = colour;
                        self.p_shatter.Color = self.p_shatter.Color2 = colour;
                    }
                }
            }
        }
    }
}
