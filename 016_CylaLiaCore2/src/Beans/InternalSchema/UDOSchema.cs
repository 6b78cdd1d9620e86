using System.Collections.Generic;
using System.Diagnostics;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans.InternalSchema
{
    /// <summary>
    /// Holds Schema information about UDO
    /// </summary>
    public class UDOSchema
    {
        /// <summary>
        /// The backing fields are hidden from the debugger so that only the public properties
        /// appear when a schema is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string type;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string tableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string archiveTableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool logEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<FieldDescription> fields;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<string, List<FieldDescription>> childs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool canAprove;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<string, string> archives;

        /// <summary>
        /// UDOSchema constructor
        /// </summary>
        public UDOSchema()
        {
            // The constructor starts every collection empty, so a new schema reads as no fields,
            // no child tables and no archives rather than null; callers can add to them without a
            // null check.
            Fields = new List<FieldDescription>();
            Childs = new Dictionary<string, List<FieldDescription>>();
            Archives = new Dictionary<string, string>();
        }

        /// <summary>
        /// UDO Code
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code = value;
            }
        }

        /// <summary>
        /// UDO Name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// UDO Type bethwen header and head and line
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// UDO table name
        /// </summary>
        public string TableName
        {
            get
            {
                return tableName;
            }

            set
            {
                tableName = value;
            }
        }

        /// <summary>
        /// UDO Archive table name (this table is created, when archivization met)
        /// </summary>
        public string ArchiveTableName
        {
            get
            {
                return archiveTableName;
            }

            set
            {
                archiveTableName = value;
            }
        }

        /// <summary>
        /// True, if auto log is on
        /// </summary>
        public bool LogEnabled
        {
            get
            {
                return logEnabled;
            }

            set
            {
                logEnabled = value;
            }
        }

        /// <summary>
        /// List of UDO Fields
        /// </summary>
        public List<FieldDescription> Fields
        {
            get
            {
                return fields;
            }

            // The setter takes the list as given and does not copy it, so later changes to the
            // caller's list show up here; it also accepts null, which would undo the empty list
            // set by the constructor.
            set
            {
                fields = value;
            }
        }

        /// <summary>
        /// UDO childs: Tables and list of their fields
        /// </summary>
        public Dictionary<string, List<FieldDescription>> Childs
        {
            get
            {
                return childs;
            }

            // Keys are child table names and each value holds that table's fields. With the
            // default comparer the keys are case-sensitive, and adding a table name twice with Add
            // throws.
            set
            {
                childs = value;
            }
        }

        /// <summary>
        /// UDO can be aproved
        /// </summary>
        public bool CanAprove
        {
            get
            {
                return canAprove;
            }

            set
            {
                canAprove = value;
            }
        }


        /// <summary>
        /// Linked archives
        /// </summary>
        public Dictionary<string, string> Archives
        {
            get
            {
                return archives;
            }

            // As with the other collections, the setter keeps the caller's dictionary as is and
            // accepts null, so code reading Archives cannot rely on it being non-null after a set.
            set
            {
                archives = value;
            }
        }
    }
}
