/*
 * Pairs a column name with a .NET Type for that column.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class ColumnInformation
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }
}
