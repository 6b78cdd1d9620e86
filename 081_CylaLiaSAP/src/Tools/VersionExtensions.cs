/*
 * Reads an assembly's file version from its file on disk. The assembly is found either by its
 * simple name among those loaded in the current domain or by a type it contains, and the result is
 * a four-part Version.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace CylaLia.SAP.Tools
{
    public static class VersionExtensions
    {
        [Log]
        public static Version GetAssemblyFileVersion(string assemblyFullName)
        {
            // This matches on GetName().Name, the simple name, not the full display name; if no
            // loaded assembly matches, assembly is null and reading Location throws.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(p => p.GetName().Name == assemblyFullName);
            var fileName = assembly.Location;
            var versionInfo = FileVersionInfo.GetVersionInfo(fileName);
            var version = versionInfo.FileVersion;
            var result = new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
            return result;
        }

        [Log]
        public static Version GetAssemblyFileVersion<T>()
        {
            string fileName = typeof(T).Assembly.Location;
            var versionInfo = FileVersionInfo.GetVersionInfo(fileName);
            var version = versionInfo.FileVersion;
            var result = new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
            return result;
        }
    }
}
