using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    /// <summary>
    /// The NLog configuration of the service or the manager, whose level is the variable logLevel
    /// (&lt;variable name="logLevel" value="Info"/&gt;, which the rules name as minlevel="${logLevel}").
    /// Configurations from before that setting have no such variable.
    /// </summary>
    public static class LogLevelFile
    {
        public const string FileName = "NLog.config";
        public const string ManagerFileName = "CylaLia.LabelPrinting.Manager.NLog.config";
        private const string Variable = "logLevel";

        /// <summary>The service's configuration in the directory.</summary>
        public static string PathBeside(string directory)
        {
            return Path.Combine(directory, FileName);
        }

        /// <summary>The manager's configuration when it is installed in the service's directory.</summary>
        public static string ManagerPathBeside(string directory)
        {
            return Path.Combine(directory, ManagerFileName);
        }

        /// <summary>
        /// The directory of the program a service's ImagePath starts (quoted or not, with or without arguments);
        /// null for none.
        /// </summary>
        public static string DirectoryOfImagePath(string imagePath)
        {
            if (string.IsNullOrWhiteSpace(imagePath))
                return null;
            string path = imagePath.Trim();
            if (path.StartsWith("\""))
            {
                int end = path.IndexOf('"', 1);
                path = end < 0 ? path.Substring(1) : path.Substring(1, end - 1);
            }
            else
            {
                int exe = path.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                if (exe >= 0)
                    path = path.Substring(0, exe + 4);
            }
            string directory = Path.GetDirectoryName(path);
            return string.IsNullOrEmpty(directory) ? null : directory;
        }

        /// <summary>The level the file sets, or null when it has no level setting.</summary>
        public static string Read(string path)
        {
            XElement variable = FindVariable(XDocument.Load(path));
            return variable == null ? null : (string)variable.Attribute("value");
        }

        /// <summary>Sets the file's level; a file without the setting is left as it is and false returned.</summary>
        public static bool Write(string path, string level)
        {
            XDocument document = XDocument.Load(path, LoadOptions.PreserveWhitespace);
            XElement variable = FindVariable(document);
            if (variable == null)
                return false;
            variable.SetAttributeValue("value", level);
            document.Save(path);
            return true;
        }

        private static XElement FindVariable(XDocument document)
        {
            return document.Descendants()
                .Where(e => e.Name.LocalName == "variable")
                .FirstOrDefault(e => string.Equals((string)e.Attribute("name"), Variable, StringComparison.OrdinalIgnoreCase));
        }
    }
}
