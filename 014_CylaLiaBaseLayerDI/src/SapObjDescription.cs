/*
 * Describes an object by its BoObjectTypes value, its table name and the names of that table's
 * primary-key fields, all as settable properties.
 */
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    public class SapObjDescription
    {
        public BoObjectTypes ObjectType { get => objectType; set => objectType = value; }
        public string TableName { get => tableName; set => tableName = value; }
        public List<string> TablePrimaryKeyFields { get => tablePrimaryKeyFields; set => tablePrimaryKeyFields = value; }

        private BoObjectTypes objectType;
        private string tableName;
        /// <summary>
        /// Stays null until assigned, and the setter keeps the caller's own list.
        /// </summary>
        private List<string> tablePrimaryKeyFields;
    }
}
