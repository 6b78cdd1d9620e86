/*
 * Base for classes that list setting definitions for one configuration type. ConfigurationFactory
 * finds concrete subclasses, creates them with a parameterless constructor and registers what
 * GetSettings returns.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public abstract class SettingsCollection
    {

        public abstract Type ConfigurationType { get; }
        /// <summary>
        /// May return null or an empty list. ConfigurationFactory appends extracted nested
        /// definitions to the returned list.
        /// </summary>
        public abstract List<SettingDefinition> GetSettings();
    }
    public abstract class SettingsCollection<T> : SettingsCollection where T : IConfiguration
    {
        public override Type ConfigurationType => typeof(T);
    }


}
