/*
 * Holds the last hair colour seen at one and two dashes, plus the outline and particle toggles.
 */
using Microsoft.Xna.Framework;

namespace Celeste.Mod.HairColouredRefills;

public class HairColouredRefillsModuleSettings : EverestModuleSettings {

    public Color? dashOne;
    public Color? dashTwo;

    [SettingName("MODSETTING_COLOUROUTLINE")]
    public bool ColourOutline { get; set; } = false;

    [SettingName("MODSETTING_COLOURPARTICLES")]
    public bool ColourParticles { get; set; } = true;
}
