namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    /// <summary>
    /// The settings of one plug-in (its keys start with the plug-in's id); resolved from the container of the
    /// plug-in's controllers and jobs.
    /// </summary>
    public interface IPluginConfiguration : IConfiguration
    {
    }
}
