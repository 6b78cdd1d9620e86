/*
 * Holds the definition of a key on a user table: its name, the owning table, a uniqueness flag and
 * the ordered field names it covers.
 */
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class UDOTableKey : IUDOTableKey
    {
        private string _keyName;
        private string _tableName;
        private global::CylaLia.BaseLayer.DI.BoYesNoEnum _unique;
        private List<string> _fields;

        public string Keyname
        {
            get => _keyName;
            set => _keyName = value;
        }

        public string TableName
        {
            get => _tableName;
            set => _tableName = value;
        }

        public global::CylaLia.BaseLayer.DI.BoYesNoEnum Unique
        {
            get => _unique;
            set => _unique = value;
        }

        public List<string> Fields
        {
            get => _fields;
            set => _fields = value;
        }

        public UDOTableKey()
        {
            // Starts with an empty list so callers can add fields without a null check.
            _fields = new List<string>();
        }

        public UDOTableKey(string keyName, string tableName, params string[] fields)
        {
            Keyname = keyName;
            TableName = tableName;
            // Copies the params array into a new list, so later changes to the caller's array
            // don't reach the key; a null array throws. Unique keeps its default value here.
            _fields = new List<string>(fields);
        }
    }
}
