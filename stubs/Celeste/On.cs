// Stand-in for MonoMod's hooks on Celeste.Refill.
using Monocle;
using GameRefill = Celeste.Refill;

namespace On.Celeste;

public static class Refill {
    public delegate void orig_Added(GameRefill self, Scene scene);
    public delegate void hook_Added(orig_Added orig, GameRefill self, Scene scene);
    public delegate void orig_Render(GameRefill self);
    public delegate void hook_Render(orig_Render orig, GameRefill self);

    /// <summary>
    /// In MonoMod these are events; here, plain fields.
    /// </summary>
    public static hook_Added Added;
    public static hook_Render Render;
}
