using System;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.BaseLayer.DI;

namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    /// <summary>
    /// The session of an AppType Admin login (the administration controllers and services).
    /// </summary>
    public class AdministratorSession : Session
    {
        internal AdministratorSession(string id, string token, Company company, BoSuppLangs language, TimeSpan lifetime,
            IPluginCompanyInitializerFactory companyInitializers)
            : base(id, token, company, AppType.Admin, language, lifetime, companyInitializers)
        {
        }
    }
}
