// Stand-in for Everest's module and settings bases.
namespace Celeste.Mod;

public abstract class EverestModule {
    public EverestModuleSettings _Settings;
    public abstract Type SettingsType { get; }
    public abstract void Load();
    public abstract void Unload();
}

public class EverestModuleSettings { }

public class SettingNameAttribute(string name) : Attribute {
    public string Name = name;
}
