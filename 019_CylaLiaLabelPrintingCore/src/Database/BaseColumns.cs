/*
 * Pairs a column name with the reflected property that supplies its value.
 */
using System.Reflection;

namespace CylaLia.LabelPrinting.Core.Database
{
    public class BaseColumns
    {
        public string ColumnName { get; set; }
        public PropertyInfo Property { get; set; }
    }
}
