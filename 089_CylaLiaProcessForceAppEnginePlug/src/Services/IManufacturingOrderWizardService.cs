using CylaLia.ProcessForce.API.Services;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    /// <summary>
    /// A progress service is stored under a key so that later calls can find it.
    /// </summary>
    public interface IManufacturingOrderWizardService
    {
        void SetProgressServiceToCache(string key, IProgressService progressService);
    }
}
