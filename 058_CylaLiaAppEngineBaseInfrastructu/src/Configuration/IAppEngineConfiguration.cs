/*
 * Extends the key/value configuration contract with engine-wide values: version, installation key,
 * development-mode flags, translations path and a UI mapping.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public interface IAppEngineConfiguration : IConfiguration
    {
        Version Version { get; set; }
        string InstallationKey { get; set; }
        bool InDevMode { get; }
        bool InUIDevMode { get; }
        string TranslationsPath { get; }
        Dictionary<string, string> DevUIMapping { get; }
    }

}
