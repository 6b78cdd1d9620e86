/*
 * Base for a group of settings: subclasses supply the values and a sort order, defaulting to 100.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public abstract class SettingsDefinition
    {
        public abstract List<SettingValueBase> GetSettings();

        public virtual int Order => 100;
    }
}
