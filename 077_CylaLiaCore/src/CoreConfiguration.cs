/*
 * Gathers static configuration for the core library: a shared data directory path, version numbers
 * grouped by release, a menu configuration id, a translation stream hook and event log names. The
 * nested classes only group values and hold no logic. TranslationPathInvoker stays null until some
 * code assigns it.
 */
using System;
using System.IO;

namespace CylaLia.Core
{
    public class CoreConfiguration
    {
        /// <summary>
        /// Each read builds the path under the machine-wide common application data folder and
        /// creates the directory if it is missing, so callers can write into it at once.
        /// </summary>
        public static string PFApplicationSpecificDataPath
        {
            get
            {
                string directory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia\\ProcessForce");
                // CreateDirectory also creates any missing parent folder, so both levels of the
                // relative path exist after the first read.
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                return directory;
            }
        }

        [Obsolete("Since 9.3 PL10 please use CylaLia.ProcessForce.API.ProcessForceVersionSettings instead this class.")]
        public class PF93
        {
            /// <summary>
            /// Versions are stored as doubles, so callers compare them numerically.
            /// </summary>
            public const double PL11 = 3.9;
            public const double PL10 = 3.8515;
            public const double PL09 = 3.8221;
            public const double PL08R2 = 3.753;
            public const double PL08 = 3.751;
            public const double PL07 = 3.7;
            public const double PL06 = 3.65;
            public const double PL05 = 3.61;
            public const double PL04 = 3.551;
            public const double PL03 = 3.5;
        }

        [Obsolete("Since 9.3 PL10 please use CylaLia.ProcessForce.API.ProcessForceVersionSettings instead this class.")]
        public class PF92
        {
            public const double PL12 = 3.4;
            public const double PL11R3 = 3.3589;
            public const double PL11R2 = 3.358;
            public const double PL11 = 3.3521;
            public const double PL10R7 = 3.355;
            public const double PL10R6 = 3.3102;
            public const double PL10R5 = 3.3061;
            public const double PL10R4 = 3.30535;
            public const double PL10R3 = 3.30534;
            public const double PL10 = 3.30532;
            public const double PL09 = 3.2501;
            public const double PL08 = 3.2026;
            public const double PL07 = 3.15;
            public const double PL06 = 3.1;
            public const double PL05 = 3.091;
            public const double PL04 = 3;
        }

        [Obsolete("Since 9.3 PL10 please use CylaLia.ProcessForce.API.ProcessForceVersionSettings instead this class.")]
        public class PF91
        {
            public const double PL13HF2 = 2.31;
            public const double PL13 = 2.3;
            public const double PL12 = 2.2;
            public const double PL11HF = 2.1915;
            public const double PL11 = 2.1913;
        }

        public class MenuConfigurator
        {
            public static string MenuConfigurationId = "CT_PF_25";
        }

        [Obsolete("Since 9.3 PL10 please use CylaLia.ProcessForce.API.ProcessForceVersionSettings instead this class.")]
        public class DatabaseSetup
        {
            /// <summary>
            /// This is a static field, not a constant, so it starts at PF93.PL10 but any code can
            /// reassign it at runtime.
            /// </summary>
            public static double DatabaseVersion = PF93.PL10;
        }

        public class Translations
        {
            /// <summary>
            /// This is null by default, so it must be assigned before anything invokes it.
            /// </summary>
            public static CylaLia.Core.Translations.TranslationStreamDelegate TranslationPathInvoker;
        }

        public class ExceptaionHandler
        {
            /// <summary>
            /// These are mutable static fields, so other code can replace the names before they are
            /// read.
            /// </summary>
            public static string SourceName = "CylaLia Core";
            public static string LogName = "Core";
        }
    }
}
