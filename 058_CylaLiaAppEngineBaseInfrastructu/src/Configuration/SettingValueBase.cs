namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    /// <summary>
    /// A setting value as a SettingsDefinition lists it.
    /// </summary>
    public abstract class SettingValueBase
    {
        public string Key { get; set; }
    }
}
