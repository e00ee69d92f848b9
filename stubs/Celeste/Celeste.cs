// Stand-in for the game Celeste; a refill runs its On.Celeste hooks.
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste;

public class Player : Entity {
    public int Dashes;
    public float hairFlashTimer;
    public PlayerHair Hair = new();
}

public class PlayerHair {
    public Color Color;
}

public static class GFX {
    public static Atlas Game;
}

public class Refill : Entity {
    public const int IdleFrames = 5;
    public Sprite sprite;
    public bool twoDashes;
    public ParticleType p_glow = new(), p_regen = new(), p_shatter = new();

    public Refill(Vector2 position, bool twoDashes) {
        Position = position;
        this.twoDashes = twoDashes;
        // Unlike the game, this sprite is not added as a component, so Get<Sprite>() returns null.
        sprite = new(this, $"objects/refill{(twoDashes ? "Two" : "")}/idle");
    }

    public override void Added(Scene scene) =>
        (On.Celeste.Refill.Added ?? ((orig, self, s) => orig(self, s)))((self, s) => base.Added(s), this, scene);

    public void Render() =>
        (On.Celeste.Refill.Render ?? ((orig, self) => orig(self)))(self => self.sprite.Render(), this);
}
