/*
 * Abstract base for settings loaded per company with a token; RefreshSettings reloads them through
 * the subclass's GetSettings and ignores its success flag.
 */
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Configuration
{
    [Log(AttributePriority = 50)]
    public abstract class CompanyBasedSettings
    {
        public bool AutoRefresh { get; protected set; }
        public TimeSpan RefreshInterval { get; protected set; }

        internal DateTime lastRefresh { get; set; }

        /// <summary>
        /// Each subclass loads and stores its own values from the token here.
        /// </summary>
        protected abstract bool GetSettings(string Token);

        internal void RefreshSettings(string Token)
        {
            GetSettings(Token);
        }
    }
}
