/*
 * Decides whether a user-defined object (UDO) and its user table differ from what the database
 * holds, and appends one line per difference to a StringBuilder shared with the caller.
 * CheckUDOUpdateNeedNew compares a table's declared UDO settings with the matching entry in
 * DatabaseRepresentation.UdoObjects and stops at the first mismatch. CheckTableUpdateNeed queries
 * CUFD for each declared field and keeps checking after a mismatch, so it logs every differing
 * field. Both return true when an update is needed, and the caller reads the accumulated log
 * afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns true and logs one reason as soon as any UDO property, child table list or find
        /// column list differs from the stored representation; returns false when registration is
        /// not called for or everything matches.
        /// </summary>
        private bool CheckUDOUpdateNeedNew(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            var table = udoTable;
            var objType = table.Type;

            // When CallRegisterUDO returns false for this table type, the table has no UDO to
            // compare, so no update is reported and nothing is logged.
            if (!CallRegisterUDO(objType))
            {
                return false;
            }

            // The stored UDO is looked up by RegisteredUDOCode; no match means the UDO is not
            // installed at all.
            var repUDO = DatabaseRepresentation.UdoObjects.FirstOrDefault(p => p.Code == table.RegisteredUDOCode);

            if (repUDO == null)
            {
                logMessage.AppendLine(string.Format("- \"{0}\" UDO object must be installed.", table.RegisteredUDOName));
                return true;
            }

            // Each flag check turns the declared tYES/tNO value into a bool before comparing it
            // with the stored bool, so only the first differing flag is logged in one call.
            if (repUDO.CanCancel != (table.CanCancel.Equals(BoYesNoEnum.tYES)))
            {
                logMessage.AppendLine(string.Format("- \"CanCancel\" property must be updated for \"{0}\" UDO object.", table.RegisteredUDOName));
                return true;
            }

            if (table.CanDelete.Equals(BoYesNoEnum.tYES) != repUDO.CanDelete)
            {
                logMessage.AppendLine(string.Format("- \"CanDelete\" property must be updated for \"{0}\" UDO object.", table.RegisteredUDOName));
                return true;
            }

            if (table.CanFind.Equals(BoYesNoEnum.tYES) != repUDO.CanFind)
            {
                logMessage.AppendLine(string.Format("- \"CanFind\" property must be updated for \"{0}\" UDO object.", table.RegisteredUDOName));
                return true;
            }

            if (table.CanLog.Equals(BoYesNoEnum.tYES) != repUDO.CanLog)
            {
                logMessage.AppendLine(string.Format("- \"CanLog\" property must be updated for \"{0}\" UDO object.", table.RegisteredUDOName));
                return true;
            }

            // Names are compared case-insensitively under the invariant culture, so "Orders" and
            // "ORDERS" count as equal.
            if (string.Compare(table.Name, repUDO.TableName, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                logMessage.AppendLine(string.Format("- The name of \"{0}\" UDO object must be updated.", table.RegisteredUDOName));
                return true;
            }

            if (string.Compare(table.RegisteredUDOName, repUDO.Name, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                logMessage.AppendLine(string.Format("- The registered name of \"{0}\" UDO object must be updated.", table.RegisteredUDOName));
                return true;
            }

            // Only bott_Document tables expect a document UDO; every other table type expects
            // master data.
            BoUDOObjType expectedUDOType = table.Type.Equals(BoUTBTableType.bott_Document) ? BoUDOObjType.boud_Document : BoUDOObjType.boud_MasterData;
            // A stored type of "1" counts as master data (boud_MasterData = 1); any other value,
            // including null, counts as document.
            BoUDOObjType actualUDOType = repUDO.Type == "1" ? BoUDOObjType.boud_MasterData : BoUDOObjType.boud_Document;

            if (expectedUDOType != actualUDOType)
            {
                logMessage.AppendLine(string.Format("- The type of \"{0}\" UDO object must be updated.", table.RegisteredUDOName));
                return true;
            }

            List<string> currChild = new List<string>();
            List<string> repChild = new List<string>();


            #region Child tables

            // Child tables are compared by table name only.
            repChild = repUDO.Childs.Select(p => p.TableName).ToList();

            foreach (var child in table.ChildTables)
            {
                currChild.Add(child.Name);
            }

            // This check only catches more declared children than stored ones; for example, 3
            // declared against 2 stored returns true here, while fewer declared children go on to
            // CheckUpdateNeed.
            if (currChild.Count > repChild.Count)
            {
                logMessage.AppendLine(string.Format("- The number of childs is different for \"{0}\" UDO object.", table.RegisteredUDOName));

                return true;
            }

            if (CheckUpdateNeed(currChild, repChild))
            {
                logMessage.AppendLine(string.Format("- The childs of \"{0}\" UDO object must be updated.", table.RegisteredUDOName));
                return true;
            }
            #endregion

            #region Find columns

            // The same two lists are reused for find column aliases, and the log messages repeat
            // the child-table wording.
            currChild = new List<string>();
            repChild = new List<string>();

            repChild = repUDO.FindColumns.Select(p => p.ColAlias).ToList();

            // A null UDOFindColumns is treated as no find columns.
            if (table.UDOFindColumns != null)
            {
                foreach (var udoColumn in table.UDOFindColumns)
                {
                    currChild.Add(udoColumn.GetColumnAlias());
                }
            }

            if (currChild.Count > repChild.Count)
            {
                logMessage.AppendLine(string.Format("- The number of childs is different for \"{0}\" UDO object.", table.RegisteredUDOName));

                return true;
            }

            if (CheckUpdateNeed(currChild, repChild))
            {
                logMessage.AppendLine(string.Format("- The childs of \"{0}\" UDO object must be updated.", table.RegisteredUDOName));
                return true;
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Returns true when at least one declared field is missing from the table or differs in
        /// size or mandatory setting, logging each problem found.
        /// </summary>
        private bool CheckTableUpdateNeed(IUDOTable table, ref StringBuilder logMessage)
        {
            List<string> recorList = new List<string>();

            QueryManager qm = null;

            try
            {

                qm = new QueryManager();
                // CUFD is queried once per field, filtered by table id and field alias, and
                // returns the stored type, sizes and NotNull flag.
                qm.SimpleTableName = "CUFD";
                qm.SetSimpleResultFields("TypeID", "EditSize", "SizeID", "FieldID", "NotNull");
                qm.SetSimpleWhereFields("TableID", "AliasID");

                foreach (var columnDescription in table.UDOFields)
                {

                    var columnName = columnDescription.GetName();

                    // The table id is passed as the table name with an "@" prefix, and the field
                    // alias is taken from GetName.
                    var recordSet = qm.ExecuteSimpleParameters(Token, "@" + table.Name, columnName);

                    // No row means the field does not exist yet; it is logged as missing and its
                    // other checks are skipped.
                    if (recordSet.RecordCount == 0)
                    {
                        recorList.Add(columnName);

                        logMessage.AppendLine(string.Format("- \"{0}\" field needs to be added to the \"{1}\" table.", columnName, table.Name));

                        continue;
                    }

                    // For alpha fields, only a stored EditSize smaller than the declared size
                    // triggers an update; a larger stored size is accepted.
                    if (columnDescription.GetType() == BoFieldTypes.db_Alpha)
                    {
                        int editsize = recordSet.Fields.Item("EditSize").Value;

                        if (editsize < columnDescription.GetEditSize())
                        {
                            recorList.Add(columnName);

                            logMessage.AppendLine(string.Format("- The size of \"{0}\" field needs to be updated in \"{1}\" table.", columnName, table.Name));
                        }
                    }


                    if (columnDescription.GetType() == BoFieldTypes.db_Numeric)
                    {
                        int sizeId = recordSet.Fields.Item("SizeID").Value;
                        // The declared numeric size maps to a required SizeID: up to 6 needs 6,
                        // anything larger needs 11. For example, a declared size of 8 requires 11,
                        // so a stored 6 is logged.
                        int SizeID = columnDescription.GetEditSize() <= 6 ? 6 : 11;
                        if (sizeId < SizeID)
                        {
                            recorList.Add(columnName);

                            logMessage.AppendLine(string.Format("- The size of \"{0}\" field needs to be updated in \"{1}\" table.", columnName, table.Name));
                        }
                    }



                    // The mandatory flag is checked for every existing field regardless of type,
                    // as "Y" or "N" against the stored NotNull value.
                    string notNull = columnDescription.Mandatory == BoYesNoEnum.tYES ? "Y" : "N";

                    string notNul2 = recordSet.Fields.Item("NotNull").Value;

                    if (notNul2 != notNull)
                    {
                        // A field can be added to recorList more than once; only the list's count
                        // affects the result.
                        recorList.Add(columnName);

                        logMessage.AppendLine(string.Format("- Mandatory settings of \"{0}\" field needs to be updated in \"{1}\" table.", columnName, table.Name));
                    }


                }

                qm.RecordSet.CleanMemory();

                // Any missing or mismatched field makes the result true.
                return recorList.Count > 0;

            }
            finally
            {
            }

        }


    }
}
