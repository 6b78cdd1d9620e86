namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    /// <summary>
    /// The host's general settings ("General:…").
    /// </summary>
    public interface IConfigurationManager : IConfiguration
    {
    }
}
