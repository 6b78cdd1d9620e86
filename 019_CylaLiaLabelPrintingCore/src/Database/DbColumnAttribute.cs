/*
 * An attribute carrying a single settable column name, supplied through its constructor.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Database
{
    public class DbColumnAttribute : Attribute
    {
        public string Name { get; set; }

        public DbColumnAttribute(string name)
        {
            Name = name;
        }
    }
}
