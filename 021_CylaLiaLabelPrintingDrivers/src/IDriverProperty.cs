using System;
using System.Collections;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// One setting of a driver: its name, a description for the manager, the value and its type,
    /// and for a choice the items to choose from.
    /// </summary>
    public interface IDriverProperty
    {
        string ParameterName { get; set; }
        string Description { get; set; }
        /// <summary>
        /// dynamic: drivers hold text or numbers here and their callers use it as either (the
        /// gateway driver passes it on as a string, the service casts it to decimal or int).
        /// </summary>
        dynamic Value { get; set; }
        Type ValueType { get; set; }
        /// <summary>
        /// Items of a choice, e.g. a List of KeyValuePair&lt;string, string&gt;; null otherwise.
        /// </summary>
        IEnumerable ItemSourceValue { get; set; }
    }
}
