using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CylaLia.Tools.Desktop.Tools
{
    /// <summary>
    /// ThreadAgnostic tells NLog the output does not depend on the logging thread.
    /// </summary>
    [LayoutRenderer("asmver")]
    [ThreadAgnostic]
    class AssemblyVersionLayoutRenderer : LayoutRenderer
    {
        private string _ClientVersion;
        /// <summary>
        /// Gets name and version of the entry assembly.
        /// </summary>
        private string GetAssemblyVersion()
        {
            // The text is built on first use and cached; an empty cached value would trigger a
            // rebuild.
            if (string.IsNullOrEmpty(_ClientVersion))
            {
                var assembly = Assembly.GetEntryAssembly();
                _ClientVersion = $"{ assembly.GetName().Name} v{assembly.GetName().Version}";

            }
            return _ClientVersion;
        }

        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            builder.Append(GetAssemblyVersion());
        }
    }
}
