/*
 * Builds an in-memory table description from SAP Business One (SAPbobsCOM) types, holding fields,
 * find columns, keys, child tables and yes/no flags. Every constructor stores its arguments and
 * then runs the same three steps in order. It prepends LineNum for line table types, then
 * PFDBVersion and then PFVersion for header table types. These steps change the caller's field
 * list in place. The Has methods then report which optional parts were supplied.
 */
using CylaLia.Core.DI.Setup.UDO.Model;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class UDOTable : IUDOTable
    {
        /// <summary>
        /// Authorizations, ReportType, ArchiveTableName and all the BoYesNoEnum flags are never set
        /// by any constructor. They keep their default values until a caller assigns them.
        /// </summary>
        public AuthorizationUDO Authorizations { get; set; }
        public ReportTypeUDO ReportType { get; set; }

        /// <summary>
        /// The udoFields list is stored by reference, not copied, so the fields the constructor
        /// prepends also appear in the list the caller passed in.
        /// </summary>
        public List<IUDOField> UDOFields { get; set; }
        public List<IUDOFindColumn> UDOFindColumns { get; set; }
        public List<IUDOTableKey> Keys { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }
        public BoUTBTableType Type { get; set; }
        /// <summary>
        /// This stays null unless a constructor taking childTables is used.
        /// </summary>
        public List<IUDOTable> ChildTables { get; set; }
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

        public string ArchiveTableName { get ; set; }

        /// <summary>
        /// With no keys argument, Keys becomes a new empty list so HasKeys can read its Count.
        /// UDOFindColumns and ChildTables stay null.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, string name, string description, BoUTBTableType type)
        {
            UDOFields = udoFields;
            Name = name;
            Description = description;
            Type = type;
            Keys = new List<IUDOTableKey>();

            // Order matters for header tables. Fields [A, B] on bott_Document become [PFDBVersion,
            // A, B] after the next call and [PFVersion, PFDBVersion, A, B] after the one after it.
            // On bott_DocumentLines the same input becomes [LineNum, A, B]. No type gets both
            // kinds of extra fields.
            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// Keys is kept exactly as passed. A null list here leaves HasKeys without a list to count.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, string name, string description, BoUTBTableType type, List<IUDOTableKey> keys)
        {
            UDOFields = udoFields;
            Name = name;
            Description = description;
            Type = type;
            Keys = keys;

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// Also stores find columns, so HasFindColumns is true for any non-null list, even an empty
        /// one.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            Keys = new List<IUDOTableKey>();

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTableKey> keys)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            Keys = keys;

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// Stores child tables, so HasChildTables is true for any non-null list, even an empty one.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            ChildTables = childTables;
            Keys = new List<IUDOTableKey>();

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, List<IUDOTableKey> keys)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            ChildTables = childTables;
            Keys = keys;

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// The registered name and code are stored as given. Nothing here checks them against Name
        /// or the child tables.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, string registeredUDOName, string registeredUDOCode)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            ChildTables = childTables;
            RegisteredUDOCode = registeredUDOCode;
            RegisteredUDOName = registeredUDOName;
            Keys = new List<IUDOTableKey>();

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// Every other overload is a subset of this one. Arguments it does not take stay null,
        /// except Keys, which defaults to an empty list.
        /// </summary>
        public UDOTable(List<IUDOField> udoFields, List<IUDOFindColumn> udoFindColumns, string name, string description, BoUTBTableType type, List<IUDOTable> childTables, string registeredUDOName, string registeredUDOCode, List<IUDOTableKey> keys)
        {
            UDOFields = udoFields;
            UDOFindColumns = udoFindColumns;
            Name = name;
            Description = description;
            Type = type;
            ChildTables = childTables;
            RegisteredUDOCode = registeredUDOCode;
            RegisteredUDOName = registeredUDOName;
            Keys = keys;

            InitLineNumforChilds();
            AddProcessForceDbVersionField();
            AddProcessForceVersionField();
        }

        /// <summary>
        /// Only bott_DocumentLines and bott_MasterDataLines get LineNum, as a numeric field with
        /// edit size 10 and default "0". For these types udoFields must be non-null, because its
        /// Count is read.
        /// </summary>
        private void InitLineNumforChilds()
        {
            if (this.Type == BoUTBTableType.bott_DocumentLines || this.Type == BoUTBTableType.bott_MasterDataLines)
            {
                IUDOField field = new UDOTableField();
                field.SetDescription("LineNum");
                field.SetEditSize(10);
                field.SetName("LineNum");
                field.SetType(BoFieldTypes.db_Numeric);
                field.DefaultValue = "0";

                // Copying the fields out, clearing the list and adding them back after the new
                // field puts it at index 0 and keeps the rest in order, which has the same effect
                // as Insert(0, field).
                IUDOField[] fields = new IUDOField[this.UDOFields.Count];
                this.UDOFields.CopyTo(fields);
                this.UDOFields.Clear();
                this.UDOFields.Add(field);
                this.UDOFields.AddRange(fields);

            }
        }

        /// <summary>
        /// Only bott_Document and bott_MasterData get PFVersion, an alpha field with edit size 50
        /// and no default. The returned flag tells whether it was added, but the constructors
        /// ignore it.
        /// </summary>
        private bool AddProcessForceVersionField()
        {
            if (this.Type == BoUTBTableType.bott_Document || this.Type == BoUTBTableType.bott_MasterData)
            {
                IUDOField field = new UDOTableField();
                field.SetName("PFVersion");
                field.SetDescription("ProcessForce Version");
                field.SetType(BoFieldTypes.db_Alpha);
                field.SetEditSize(50);

                IUDOField[] fields = new IUDOField[this.UDOFields.Count];
                this.UDOFields.CopyTo(fields);
                this.UDOFields.Clear();
                this.UDOFields.Add(field);
                this.UDOFields.AddRange(fields);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This runs before AddProcessForceVersionField in every constructor. Its field therefore
        /// ends up second, behind PFVersion.
        /// </summary>
        private bool AddProcessForceDbVersionField()
        {
            if (this.Type == BoUTBTableType.bott_Document || this.Type == BoUTBTableType.bott_MasterData)
            {
                IUDOField field = new UDOTableField();
                field.SetName("PFDBVersion");
                field.SetDescription("ProcessForce Database Version");
                field.SetType(BoFieldTypes.db_Alpha);
                field.SetEditSize(50);

                IUDOField[] fields = new IUDOField[this.UDOFields.Count];
                this.UDOFields.CopyTo(fields);
                this.UDOFields.Clear();
                this.UDOFields.Add(field);
                this.UDOFields.AddRange(fields);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tests only for null, so an empty child list still counts as having child tables.
        /// </summary>
        public bool HasChildTables()
        {
            if (ChildTables == null)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Tests only for null. Constructors without a find column argument leave the list null,
        /// which yields false.
        /// </summary>
        public bool HasFindColumns()
        {
            if (UDOFindColumns == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Reads Keys.Count directly, so Keys must be non-null. Constructors without a keys
        /// argument supply an empty list, which yields false.
        /// </summary>
        public bool HasKeys()
        {
            if(Keys.Count==0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
