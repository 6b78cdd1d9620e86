/*
 * Finds a base directory. With a debugger attached, it walks up from the given path, or from the
 * working directory, to the first folder holding a .sln file and returns that folder with forward
 * slashes, or null if none is found. Without a debugger, it returns the working directory
 * unchanged and ignores the argument.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    internal static class EnvironmentHelper
    {
        internal static string GetCurrentDirectory(string currentPath = null)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {

                DirectoryInfo dirInfo = new DirectoryInfo(currentPath ?? Directory.GetCurrentDirectory());
                while (dirInfo != null)
                {
                    if (dirInfo.GetFiles("*.sln").Any()) break;

                    dirInfo = dirInfo.Parent;
                }


                if (dirInfo == null)
                    return null;
                else
                    return dirInfo.FullName.Replace("\\", "/");
            }
            else
            {
                return Directory.GetCurrentDirectory();
            }
        }


    }
}
