/*
 * Read-only plugin settings: identity, initiation and UI flags, lifecycle status, route prefix,
 * and a per-company activation check.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public interface IPluginConfig
  {
    string Id { get; }

    bool Initiated { get; }

    bool HasUI { get; }

    PluginStatus Status { get; }

    bool IsCompanyActivated(string companyId);
    string RoutePrefix { get; }
  }
}
