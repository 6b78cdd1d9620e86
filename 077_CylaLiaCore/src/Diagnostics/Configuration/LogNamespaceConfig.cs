/*
 * Holds a PostSharp log level paired with a namespace and a role string.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Diagnostics.Configuration
{
    public class LogNamespaceConfig
    {
        public LogLevel Level { get; set; }
        public string Namespace { get; set; }
        public string Role { get; set; }
    }
}
