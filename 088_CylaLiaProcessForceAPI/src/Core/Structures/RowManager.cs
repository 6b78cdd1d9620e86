/*
 * Exposes a settable map from integer keys to ChildBeans rows.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    class RowManager
    {
        public Dictionary<int , ChildBeans> OriginalRows { get; set; }
    }
}
