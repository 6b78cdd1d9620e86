using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Tools;

namespace CrystalDriver
{
    /// <summary>
    /// Reads the connection string the service hands to the driver ("databaseName=…;serverName=…;userName=…;
    /// password=…", made by OdbcConnectionStrings.Build) into a dictionary; keys are matched ignoring case.
    /// </summary>
    public static class DictionaryBuilder
    {
        public static Dictionary<string, string> buildDictFromString(string connection)
        {
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in OdbcConnectionStrings.Parse(connection))
                dict[pair.Key] = pair.Value;
            return dict;
        }
    }
}
