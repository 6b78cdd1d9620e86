/*
 * Groups a table's own properties with its FieldRepresentation and UserKeyRepresentation lists.
 * Both lists are created empty here, so a new instance can be filled with Add without null checks.
 */
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model.Representation
{
    public class TableRepresentation
    {
        public TableRepresentation()
        {
            Fields = new List<FieldRepresentation>();
            Keys = new List<UserKeyRepresentation>();
        }
        public string TableName { get; set; }
        public string Descr { get; set; }
        public int TableNum { get; set; }
        public string ObjectType { get; set; }
        public string UsedInObj { get; set; }
        public string LogTable { get; set; }
        public bool Archivable { get; set; }
        public List<FieldRepresentation> Fields { get; set; }
        public List<UserKeyRepresentation> Keys { get; set; }
    }
}
