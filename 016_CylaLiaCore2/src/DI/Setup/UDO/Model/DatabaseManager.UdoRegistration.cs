/*
 * Creates and updates user-defined object registrations and unique table keys, using metadata
 * business objects fetched from Company. Register builds a new registration from an IUDOTable
 * definition, including its child tables and find columns, adds it, and then hands it to
 * SaveObjectStructure. Update goes through UpdateUDOObject, which loads the registration by its
 * code and falls back to Register when none exists. Otherwise it appends only the child tables and
 * find columns that are not yet present, then calls Update. SetPrimaryKeysForTable adds one unique
 * key named "Key" over the fields flagged as primary keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Fills the key's elements collection one line at a time: each call to Add closes the
        /// current line and opens the next. Only after that are the header properties set and the
        /// key added through HandleException.
        /// </summary>
        private void SetPrimaryKeysForTable(List<IUDOField> fields, string tableName)
        {
            var keys = (UserKeysMD)Company.GetBusinessObject(BoObjectTypes.oUserKeys);
            var table = keys.Elements;

            foreach (var field in fields)
                if (field.IsPrimaryKey())
                {
                    table.ColumnAlias = field.GetName();
                    table.Add();
                }

            keys.TableName = tableName;
            keys.KeyName = "Key";
            keys.Unique = BoYesNoEnum.tYES;

            // Each flagged column fills a line and then moves to a fresh one, so the key is added
            // when at least one column is flagged as primary; with none, no unique key is created.
            if (table.Count > 1)
                HandleException(keys.Add());

            Memory.ReleaseComObject(table);
            Memory.ReleaseComObject(keys);
        }

        /// <summary>
        /// Fills the header first, then the child table and find column lines, then the capability
        /// flags, and finally calls Add. bott_MasterData gives a master data object; any other
        /// tableType gives a document object.
        /// </summary>
        private void Register(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UserObjectsMD udoObject = (UserObjectsMD)Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            // Both collections are fetched before the try so the finally block can release them
            // whatever the outcome.
            var childTables = udoObject.ChildTables;
            var findColumns = udoObject.FindColumns;

            try
            {
                var tableName = udoTable.Name;

                udoObject.Code = udoTable.RegisteredUDOCode;
                udoObject.Name = udoTable.RegisteredUDOName;
                udoObject.TableName = tableName;
                udoObject.ObjectType = tableType.Equals(BoUTBTableType.bott_MasterData) ?
                    BoUDOObjType.boud_MasterData :
                    BoUDOObjType.boud_Document;

                // A log table is set only when an archive name is given; a null or empty name
                // leaves the property untouched.
                if (!string.IsNullOrEmpty(udoTable.ArchiveTableName))
                {
                    udoObject.LogTableName = udoTable.ArchiveTableName;
                }
                if (udoTable.HasChildTables())
                {
                    foreach (IUDOTable childTables_Loopitem in udoTable.ChildTables)
                    {
                        // Each child line is filled and then Add appends a new line, the same
                        // fill-then-add pattern the find columns use below.
                        childTables.TableName = childTables_Loopitem.Name;

                        if (!string.IsNullOrEmpty(childTables_Loopitem.ArchiveTableName))
                            childTables.LogTableName = childTables_Loopitem.ArchiveTableName;

                        childTables.Add();
                    }
                }

                if (udoTable.HasFindColumns())
                {
                    foreach (IUDOFindColumn eachColumn in udoTable.UDOFindColumns)
                    {
                        findColumns.ColumnAlias = eachColumn.GetColumnAlias();
                        findColumns.ColumnDescription = eachColumn.GetColumnDescription();
                        findColumns.Add();
                    }
                }

                udoObject.CanCancel = udoTable.CanCancel;
                udoObject.CanClose = udoTable.CanClose;
                udoObject.CanCreateDefaultForm = udoTable.CanCreateDefaultForm;
                udoObject.CanDelete = udoTable.CanDelete;
                udoObject.CanFind = udoTable.CanFind;
                udoObject.CanLog = udoTable.CanLog;
                udoObject.CanYearTransfer = udoTable.CanYearTransfer;
                udoObject.ManageSeries = udoTable.ManageSeries;


                HandleException(udoObject.Add());
                // SaveObjectStructure receives the object by reference only after its Add return
                // code has passed through HandleException.
                SaveObjectStructure(ref udoObject);
            }
            finally {
                // Released in finally, so a throw from HandleException or SaveObjectStructure
                // still reaches these calls.
                Memory.ReleaseComObject(findColumns);
                Memory.ReleaseComObject(childTables);
                Memory.ReleaseComObject(udoObject);
            }
        }

        /// <summary>
        /// When GetByKey finds nothing under RegisteredUDOCode, the object is registered using
        /// udoTable.Type. Otherwise only the name and the cancel, log, year transfer, delete and
        /// find flags are rewritten. Existing child tables and find columns are never removed; only
        /// missing ones are appended.
        /// </summary>
        private void UpdateUDOObject(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UserObjectsMD udoObject = (UserObjectsMD)Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            // Stays null until the existing-object branch fetches it, so the finally block
            // releases whatever was obtained.
            UserObjectMD_ChildTables childTables = null;
            UserObjectMD_FindColumns findColumns = null;
            try
            {
                if (!udoObject.GetByKey(udoTable.RegisteredUDOCode))
                {
                    Register(udoTable, udoTable.Type);
                }
                else
                {
                    udoObject.Name = udoTable.RegisteredUDOName;
                    udoObject.CanCancel = udoTable.CanCancel;
                    udoObject.CanLog = udoTable.CanLog;
                    udoObject.CanYearTransfer = udoTable.CanYearTransfer;
                    udoObject.CanDelete = udoTable.CanDelete;
                    udoObject.CanFind = udoTable.CanFind;

                    List<string> tablenames = new List<string>();
                    childTables = udoObject.ChildTables;

                    // Collects the names of the child tables already registered by visiting each
                    // line.
                    for (int i = 0; i < childTables.Count; i++)
                    {
                        childTables.SetCurrentLine(i);
                        tablenames.Add(childTables.TableName);
                    }

                    //Updating new ChildTables
                    var tables = udoTable.ChildTables.Where(t => !tablenames.Contains(t.Name));
                    foreach (var table in tables)
                    {
                        // Here Add comes before the fill, unlike in Register, so each new name
                        // goes onto a new line after the registered ones.
                        childTables.Add();
                        childTables.TableName = table.Name;
                        if (!string.IsNullOrEmpty(table.ArchiveTableName))
                            childTables.LogTableName = table.ArchiveTableName;
                    }
                    List<string> udoFindColumnAliases = new List<string>();
                    var adoColumnAliases = new List<string>();

                    // Configured aliases are gathered from the definition, skipping empty ones.
                    foreach (var col in udoTable.UDOFindColumns)
                    {
                        if (!string.IsNullOrEmpty(col.GetColumnAlias())) adoColumnAliases.Add(col.GetColumnAlias());
                    }

                    findColumns = udoObject.FindColumns;
                    for (int i = 0; i < findColumns.Count; i++)
                    {
                        findColumns.SetCurrentLine(i);
                        if (!string.IsNullOrEmpty(findColumns.ColumnAlias))
                            udoFindColumnAliases.Add(findColumns.ColumnAlias);
                    }

                    // These are the configured aliases not yet registered; for example, registered
                    // A and B with configured A and C leaves only C.
                    string[] newColumns = ((List<string>)adoColumnAliases).FindAll(p => !udoFindColumnAliases.Contains(p)).ToArray();

                    // Moves to the last registered line so the check below can see whether it
                    // already holds a column.
                    findColumns.SetCurrentLine((findColumns.Count - 1));

                    foreach (string newCol in newColumns)
                    {
                        var res = udoTable.UDOFindColumns.Where(p => p.GetColumnAlias() == newCol);

                        // An alias is added only when exactly one definition carries it, so an
                        // alias configured twice matches two definitions and is skipped.
                        if (res.Count() == 1)
                        {
                            // An occupied current line gets a new line first, and the trailing Add
                            // leaves an empty line current for the next alias. Tracing A, B plus
                            // C: the line holding B is occupied, so Add opens a line, C fills it,
                            // and Add opens another.
                            if (!string.IsNullOrEmpty(findColumns.ColumnAlias))
                                findColumns.Add();

                            findColumns.ColumnAlias = res.First().GetColumnAlias();
                            findColumns.ColumnDescription = res.First().GetColumnDescription();
                            findColumns.Add();
                        }
                    }

                    int ret = udoObject.Update();

                    // A non-zero result means the update failed; the company's last error for
                    // Token is reported together with the code and name.
                    if (ret != 0)
                    {
                        var msg = Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                        var exception = "Error in Update UDO {0} sap message {1}";
                        ExceptionHandler.RegisterError(string.Format(exception, udoTable.RegisteredUDOCode + ":" + udoTable.RegisteredUDOName, msg), true);
                    }
                }
            }
            finally {
                Memory.ReleaseComObject(childTables);
                Memory.ReleaseComObject(findColumns);
                Memory.ReleaseComObject(udoObject);
            }
        }

        /// <summary>
        /// Passes straight through to UpdateUDOObject, which chooses between registering and
        /// updating.
        /// </summary>
        private void Update(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UpdateUDOObject(udoTable, tableType);
        }
    }
}
