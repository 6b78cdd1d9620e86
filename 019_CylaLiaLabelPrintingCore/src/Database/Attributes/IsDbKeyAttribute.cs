/*
 * Marker attribute whose presence on a property makes BaseTR count that property as a key column.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Database.Attributes
{
    public class IsDbKeyAttribute : Attribute
    {
        public bool IsKey { get; set; } = false;

        public IsDbKeyAttribute(bool iskey= false)
        {
            IsKey = iskey;
        }

    }
}
