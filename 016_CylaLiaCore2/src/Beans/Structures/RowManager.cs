/*
 * Holds a map from integer keys to ChildBeans, which stays null until assigned.
 */
using System.Collections.Generic;

namespace CylaLia.Core2.Beans.Structures
{
    internal class RowManager
    {
        public Dictionary<int, ChildBeans> OriginalRows { get; set; }

        public RowManager()
        {
        }
    }
}
