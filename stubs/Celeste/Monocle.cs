// Stand-in for the engine Monocle; draws are recorded in MTexture.Drawn.
using Microsoft.Xna.Framework;

namespace Monocle;

public class Component {
    /// <summary>
    /// Monocle keeps Active and Visible; this stub drops both.
    /// </summary>
    public Component(bool active, bool visible) { }
}

public class Entity {
    public Vector2 Position;
    public Scene Scene;
    readonly List<Component> components = new();

    public void Add(Component component) => components.Add(component);
    public T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public virtual void Added(Scene scene) => Scene = scene;
}

public class Scene {
    public Tracker Tracker = new();

    /// <summary>
    /// Monocle defers adding and Added to its next list update; here both happen at once.
    /// </summary>
    public void Add(Entity entity) {
        Tracker.Add(entity);
        entity.Added(this);
    }
}

public class Tracker : List<Entity> {
    public T GetEntity<T>() where T : Entity => this.OfType<T>().FirstOrDefault();
}

public class MTexture(string path) {
    public static List<(string, Vector2)> Drawn = new();
    public void DrawCentered(Vector2 position) => Drawn.Add((path, position));
}

// PNG files below a folder, by path without ".png".
public class Atlas(string folder) {
    public MTexture this[string path] =>
        File.Exists($"{folder}/{path}.png") ? new(path) : throw new FileNotFoundException(path);
}

public class Sprite(Entity entity, string path) {
    public bool Visible = true;
    public Color Color = Color.White;
    public int CurrentAnimationFrame;
    public Vector2 RenderPosition => entity.Position;

    public void Render() {
        if (Visible) new MTexture(path + CurrentAnimationFrame).DrawCentered(RenderPosition);
    }
}

public class ParticleType {
    public Color Color, Color2;
}

public static class Calc {
    public static Color HexToColor(string hex) {
        int rgb = Convert.ToInt32(hex, 16);
        return new(rgb >> 16 & 255, rgb >> 8 & 255, rgb & 255);
    }
}
