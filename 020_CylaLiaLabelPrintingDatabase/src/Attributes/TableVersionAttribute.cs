using System;

namespace CylaLia.LabelPrinting.Database.Attributes
{
    /// <summary>
    /// The schema version of a service table definition: the date it was set, the version and the name of the
    /// table's version column in CT_LP_CONFIGURATION.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableVersionAttribute : Attribute
    {
        public string Date { get; }
        public double Version { get; }
        public string Name { get; }

        public TableVersionAttribute(string date, double version, string name)
        {
            Date = date;
            Version = version;
            Name = name;
        }
    }
}
