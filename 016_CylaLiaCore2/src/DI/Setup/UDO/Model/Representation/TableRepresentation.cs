using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model.Representation
{
    /// <summary>
    /// Database Table representation. 
    /// </summary>
    public class TableRepresentation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRepresentation"/> class.
        /// </summary>
        public TableRepresentation()
        {
            // Both lists are created here so a new instance always starts with empty, non-null
            // Fields and Keys; callers can add to them without a null check. The setters are
            // public, so a caller can still assign null later.
            Fields = new List<FieldRepresentation>();
            // Keys starts empty for the same reason as Fields: a table built without any user keys
            // still exposes a usable list, and code that iterates Keys sees zero entries rather
            // than failing on null.
            Keys = new List<UserKeyRepresentation>();
        }

        /// <summary>
        /// The unique alphanumeric identifier of the table. The maximum length of the table name is 12 characters.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// The table's description.
        /// </summary>
        public string Descr { get; set; }

        /// <summary>
        /// Unique numeric identifier. Value must be greater than zero. You can leave this property uninitialized to have it set by the UDO wizard.
        /// </summary>
        public int TableNum { get; set; }

        /// <summary>
        /// Internal identifier of a user-defined object, which is either a OUDO, or OUTB. The property is not used if the <see cref="TableRepresentation"/> is a master table of an user-defined object.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// Holds the internal identifier of a user-defined object, which is automatically created during an extend action when creating an UDO.
        /// </summary>
        public string UsedInObj { get; set; }

        /// <summary>
        /// The flag to mark table as log
        /// </summary>
        public string LogTable { get; set; }

        /// <summary>
        /// Indicates whether the table is archivable.
        /// </summary>
        public bool Archivable { get; set; }

        /// <summary>
        /// List of database table fields of the user-defined table. Should not contain the following fields: 	Code,	Name,	IName,	Archived,	UpdDate,	UpdTime,	LogInst,	Canceled,	DocDate,	DocTime, DocEntry
        /// </summary>
        public List<FieldRepresentation> Fields { get; set; }

        /// <summary>
        /// List of user keys of the table.
        /// </summary>
        public List<UserKeyRepresentation> Keys { get; set; }
    }
}
