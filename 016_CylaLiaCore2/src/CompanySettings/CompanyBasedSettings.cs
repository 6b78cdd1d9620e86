/*
 * Base for token-loaded settings: subclasses implement GetSettings, which RefreshSettings calls
 * with the caller's token.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.CompanySettings
{
    [Log]
    public abstract class CompanyBasedSettings
    {
        protected abstract bool GetSettings(string Token);

        internal DateTime lastRefresh { get; set; }

        public bool AutoRefresh { get; protected set; }

        public TimeSpan RefreshInterval { get; protected set; }

        internal void RefreshSettings(string Token)
        {
            // The bool from GetSettings is discarded, so RefreshSettings callers get no success
            // result.
            GetSettings(Token);
        }
    }
}
