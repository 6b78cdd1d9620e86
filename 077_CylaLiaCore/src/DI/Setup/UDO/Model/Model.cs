/*
 * Holds plain data for user-defined object setup: a find column's alias and description, and a
 * table key's name, table, uniqueness flag and field list. Both types only store and return what
 * callers set, with no checks or conversions.
 */
using System.Collections.Generic;
using SAPbobsCOM;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class UDOFindColumn : IUDOFindColumn
    {
        private string ColumnAlias;
        private string ColumnDescription;

        public void SetColumnAlias(string columnAlias)
        {
            ColumnAlias = columnAlias;
        }

        public string GetColumnAlias()
        {
            return ColumnAlias;
        }

        public void SetColumnDescription(string columnDescription)
        {
            ColumnDescription = columnDescription;
        }

        public string GetColumnDescription()
        {
            return ColumnDescription;
        }
    }

    public class UDOTableKey : IUDOTableKey
    {
        private string _keyName;
        private string _tableName;
        private BoYesNoEnum _unique;
        /// <summary>
        /// Each constructor gives this a list, but the Fields setter can replace it with any list,
        /// including null.
        /// </summary>
        private List<string> _fields;

        public string Keyname
        {
            get { return _keyName; }
            set { _keyName = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public BoYesNoEnum Unique
        {
            get { return _unique; }
            set { _unique = value; }
        }

        public List<string> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Starts with an empty field list so callers can add fields without a null check.
        /// </summary>
        public UDOTableKey()
        {
            _fields = new List<string>();
        }

        /// <summary>
        /// Copies the array into a new list, so later changes to the array don't reach the key, and
        /// a null array makes the List constructor throw. Unique isn't set here and keeps the
        /// enum's default value.
        /// </summary>
        public UDOTableKey(string keyName, string tableName, string[] fields)
        {
            Keyname = keyName;
            TableName = tableName;
            _fields = new List<string>(fields);
        }
    }
}
