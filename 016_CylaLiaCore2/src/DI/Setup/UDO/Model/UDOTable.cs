/*
 * Describes one user-defined table for setup: its fields, find columns, keys, optional child
 * tables, registration details, and flags that callers set. Every constructor stores its
 * arguments, then prepends fixed fields to the caller's field list in place, depending on the
 * table type. Master data lines and document lines tables get a LineNum numeric field. Master data
 * and document header tables get CTVersion and CTDBVersion. The Has methods let consumers test
 * which optional parts are present.
 */
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// PostSharp's Log aspect adds logging to the members of this class using the "detailed"
    /// profile.
    /// </summary>
    [Log("detailed")]
    public class UDOTable : IUDOTable
    {
     #region Propeties

        /// <summary>
        /// No constructor sets Authorizations, ReportType, the Can flags, ManageSeries or
        /// ArchiveTableName, so they stay null or at the enum default until a caller assigns them.
        /// </summary>
        public AuthorizationUDO Authorizations { get; set; }

        public ReportTypeUDO ReportType { get; set; }

        public List<IUDOField> UDOFields { get; set; }

        public List<IUDOFindColumn> UDOFindColumns { get; set; }

        public List<IUDOTableKey> Keys { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public BoUTBTableType Type { get; set; }

        /// <summary>
        /// Null unless a constructor taking childTables was used; HasChildTables tests only for
        /// that null.
        /// </summary>
        public List<IUDOTable> ChildTables { get; set; }

        /// <summary>
        /// Set only by the two constructors that take registeredUDOName and registeredUDOCode; null
        /// otherwise.
        /// </summary>
        public string RegisteredUDOName { get; set; }

        public string RegisteredUDOCode { get; set; }

        public BoYesNoEnum CanCancel { get; set; }

        public BoYesNoEnum CanArchive { get; set; }

        public BoYesNoEnum CanClose { get; set; }

        public BoYesNoEnum CanCreateDefaultForm { get; set; }

        public BoYesNoEnum CanDelete { get; set; }

        public BoYesNoEnum CanFind { get; set; }

        public BoYesNoEnum CanLog { get; set; }

        public BoYesNoEnum CanYearTransfer { get; set; }

        public BoYesNoEnum ManageSeries { get; set; }

        public string ArchiveTableName { get; set; }


     #endregion

     #region Constructor

        /// <summary>
        /// Keys starts as a new empty list and ChildTables stays null. The udoFields list is stored
        /// by reference, not copied, so the prepends below change the caller's own list. Passing
        /// the same list to two header tables would add the fixed fields twice, and a null list
        /// throws once a prepend runs.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, string name, string description, BoUTBTableType type)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = new List<IUDOFindColumn>();
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Keys = new List<IUDOTableKey>();

            // CTDBVersion is prepended before CTVersion, so for a header table a field list [A, B]
            // ends as [CTVersion, CTDBVersion, A, B]. The boolean results are ignored.
            InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }

        /// <summary>
        /// Same as the first constructor, but the given keys list is stored as is; a null keys
        /// argument makes HasKeys throw.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, string name, string description, BoUTBTableType type, List<IUDOTableKey> keys)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = new List<IUDOFindColumn>();
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Keys = keys;

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }

        /// <summary>
        /// UDOFindColumns comes from the caller here, which is the only way it can start out null.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Keys = new List<IUDOTableKey>();

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();

        }
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTableKey> keys)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Keys = keys;

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }
        /// <summary>
        /// Child tables are stored as given and not altered here; each child got its own prepended
        /// fields when it was constructed.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.ChildTables = childTables;
            this.Keys = new List<IUDOTableKey>();

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }

        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, List<IUDOTableKey> keys)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.ChildTables = childTables;
            this.Keys = keys;

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }
        /// <summary>
        /// Only this constructor and the next one set RegisteredUDOName and RegisteredUDOCode.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, string registeredUDOName, string registeredUDOCode)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.ChildTables = childTables;
            this.RegisteredUDOCode = registeredUDOCode;
            this.RegisteredUDOName = registeredUDOName;
            this.Keys = new List<IUDOTableKey>();

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }

        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, string registeredUDOName, string registeredUDOCode, List<IUDOTableKey> keys)
        {
            this.UDOFields = udoFields;
            this.UDOFindColumns = udoFindColumns;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.ChildTables = childTables;
            this.RegisteredUDOCode = registeredUDOCode;
            this.RegisteredUDOName = registeredUDOName;
            this.Keys = keys;

            this.InitLineNumforChilds();
            this.AddCylaLiaDbVersionField();
            this.AddCylaLiaVersionField();
        }

     #endregion

     #region Methods
        /// <summary>
        /// For master data lines and document lines tables, rebuilds UDOFields with a numeric
        /// LineNum field (edit size 10, default "0") at index 0. For example, [A, B] becomes
        /// [LineNum, A, B]. Other table types leave the list untouched, so no table gets both
        /// LineNum and the version fields.
        /// </summary>
        private void InitLineNumforChilds()
        {
            if (this.Type == BoUTBTableType.bott_MasterDataLines || this.Type == BoUTBTableType.bott_DocumentLines)
            {
                IUDOField lineField = new UDOTableField();
                lineField.SetDescription("LineNum");
                lineField.SetEditSize(10);
                lineField.SetName("LineNum");
                lineField.SetType(BoFieldTypes.db_Numeric);
                lineField.DefaultValue = "0";
                // The snapshot must be taken before Clear, otherwise AddRange would have nothing
                // to restore after the new field is added.
                var oldUdoFields = new IUDOField[UDOFields.Count];
                UDOFields.CopyTo(oldUdoFields);
                UDOFields.Clear();
                UDOFields.Add(lineField);
                UDOFields.AddRange(oldUdoFields);
            }
        }

        /// <summary>
        /// Prepends the 50-character alpha field CTVersion for master data and document header
        /// tables and returns true. Any other type changes nothing and returns false. Because it
        /// runs last in every constructor, CTVersion ends at index 0.
        /// </summary>
        private bool AddCylaLiaVersionField()
        {
            if (this.Type == BoUTBTableType.bott_MasterData || this.Type == BoUTBTableType.bott_Document)
            {
                IUDOField ctVertsionField = new UDOTableField();
                ctVertsionField.SetName("CTVersion");
                ctVertsionField.SetDescription("CylaLia Version");
                ctVertsionField.SetType(BoFieldTypes.db_Alpha);
                ctVertsionField.SetEditSize(50);

                var oldUdoFields = new IUDOField[UDOFields.Count];
                UDOFields.CopyTo(oldUdoFields);

                UDOFields.Clear();
                UDOFields.Add(ctVertsionField);
                UDOFields.AddRange(oldUdoFields);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Prepends the 50-character alpha field CTDBVersion for master data and document header
        /// tables. It must run before AddCylaLiaVersionField to keep CTVersion first.
        /// </summary>
        private bool AddCylaLiaDbVersionField()
        {
            if (this.Type == BoUTBTableType.bott_MasterData || this.Type == BoUTBTableType.bott_Document)
            {
                IUDOField ctDbVertsionField = new UDOTableField();
                ctDbVertsionField.SetName("CTDBVersion");
                ctDbVertsionField.SetDescription("CylaLia Database Version");
                ctDbVertsionField.SetType(BoFieldTypes.db_Alpha);
                ctDbVertsionField.SetEditSize(50);

                var oldUdoFields = new IUDOField[UDOFields.Count];
                UDOFields.CopyTo(oldUdoFields);

                UDOFields.Clear();
                UDOFields.Add(ctDbVertsionField);
                UDOFields.AddRange(oldUdoFields);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True whenever ChildTables is non-null, even if the list is empty.
        /// </summary>
        public bool HasChildTables()
        {
            return (ChildTables != null) ? true : false;
        }

        /// <summary>
        /// Constructors without a find-column argument create an empty list, so this returns true
        /// for them as well. It is false only when null was passed in or assigned later.
        /// </summary>
        public bool HasFindColumns()
        {
            return (UDOFindColumns != null) ? true : false;
        }

        /// <summary>
        /// Unlike the other checks this tests the count, so it returns false for the empty list the
        /// keyless constructors create, and it throws if Keys is null.
        /// </summary>
        public bool HasKeys()
        {
            return (Keys.Count > 0) ? true : false;
        }

     #endregion

    }
}
