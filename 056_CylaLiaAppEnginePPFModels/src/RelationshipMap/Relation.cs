/*
 * An edge of the relationship map, joining the entries named by KeyFrom and KeyTo.
 */
using System;

namespace CylaLia.AppEngine.PPF.Models.RelationshipMap
{
    public class Relation
    {
        public string Src { get; set; }

        public string Type { get; set; }

        public string KeyFrom { get; set; }

        public string KeyTo { get; set; }
    }
}
