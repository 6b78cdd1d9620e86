/*
 * Probes which CylaLia.Core assembly is available, to decide whether the ProcessForce API is
 * present and at what level. BeforeLogOn builds a status string from two GAC checks against fixed
 * assembly names. APIVersion turns the loaded assembly's file version into a level from -1 to 2,
 * which ConnectionFactory uses to pick a DLL.
 */
using NLog;
using System;
using System.Reflection;

namespace CylaLia.Connection
{
    public class Validation
    {
        public const string AssebleDateCylaliaCore_91 = "CylaLia.Core, Version=1.13.0.106, Culture=neutral, PublicKeyToken=481e6d68a5467cbe";
        public const string AssebleDateCylaliaCore_92 = "CylaLia.Core, Version=1.92.0.0, Culture=neutral, PublicKeyToken=481e6d68a5467cbe";
        public string BeforeLogOn()
        {
            // Returns OK when either API build is in the GAC. Otherwise the message names the
            // process bitness, x64 or x32.
            if (IsPF91ApiInstalled)
            {
                return "OK";
            }
            if (IsPF92ApiInstalled)
            {
                return "OK";
            }
            return string.Format("CT ProcessForce API {0} is missing.", (Environment.Is64BitProcess ? "x64" : "x32"));
        }
        public bool IsPF91ApiInstalled
        {
            get
            {
                try
                {
                    // Reflection-only load by full name. It is true only when the assembly
                    // resolved from the GAC, and any load failure counts as not installed.
                    return Assembly.ReflectionOnlyLoad(AssebleDateCylaliaCore_91).GlobalAssemblyCache;
                }
                catch
                {
                    return false;
                }
            }
        }
        public bool IsPF92ApiInstalled
        {
            get
            {
                try
                {
                    return Assembly.ReflectionOnlyLoad(AssebleDateCylaliaCore_92).GlobalAssemblyCache;
                }
                catch
                {
                    return false;
                }
            }
        }
        public int APIVersion()
        {
            try
            {
                AssemblyFileVersionAttribute attribute = Assembly.Load("CylaLia.Core").GetCustomAttribute<AssemblyFileVersionAttribute>();
                string[] split = attribute.Version.Split('.');
                int major = int.Parse(split[1]);
                int minor = int.Parse(split[2]);
                // Level 2 starts at 93.8, so 94.5 gives 2;
                // 93.7 gives 1.
                if (major > 93 || (major == 93 && minor >= 8))
                {
                    return 2;
                }
                else if (major == 92 || major == 93)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception) { }
            // Returns -1 on any failure: the assembly cannot be loaded, it has no file-version
            // attribute, the version has fewer than three parts, or a part is not numeric.
            return -1;
        }
        private Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
