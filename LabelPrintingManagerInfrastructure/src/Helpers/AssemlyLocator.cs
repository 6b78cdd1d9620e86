using System;
using System.IO;
using System.Reflection;

namespace CylaLia.LabelPrinting.Manager.Infrastructure.Helpers
{
    /// <summary>
    /// Where the manager's assemblies lie (the driver folder and the log settings are found beside it).
    /// </summary>
    public static class AssemlyLocator
    {
        public static string AssemblyDirectory
        {
            get
            {
                string path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                return Path.GetDirectoryName(path);
            }
        }
    }
}
