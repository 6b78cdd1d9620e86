/*
 * Abstract base for custom setup steps, each holding a settable Token string.
 */
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.ProgressBars;

namespace CylaLia.Core.DI.Setup.Actions
{
    public abstract class SetupCustomAction
    {
        public string Token { get; set; }
        /// <summary>
        /// progressBar defaults to null, so overrides must handle having no progress bar.
        /// </summary>
        public abstract Result Run(ProgressBarManager progressBar = null);
    }
}
