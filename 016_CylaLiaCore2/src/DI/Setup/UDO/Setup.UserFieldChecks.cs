/*
 * Works out which user-defined fields must be created or changed before setup goes on. Both checks
 * walk UserfFields. One compares each field with an in-memory model of the stored user fields, and
 * the other queries the CUFD table once per field. Missing fields go to UserfFieldsToInstall with
 * a log line, and fields needing changes go to UserfFieldsToUpdate after taking the stored
 * FieldID. Each check returns true when either shared list holds items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        #region DBCheck implementation

        [Log]
        private bool CheckForUserFieldsToInstallNew(ref StringBuilder logMessage)
        {
            var dataModel = Model.DatabaseManager.DatabaseRepresentation.SAPUserFields;

            foreach (var item in UserfFields)
            {
                var fieldname = item.GetName();

                var dbField = dataModel.FirstOrDefault(x => x.TableID == item.GetTableName() && x.AliasID == fieldname);
                if (dbField == null)
                {
                    UserfFieldsToInstall.Add(item);
                    logMessage.AppendLine($"- \"U_{item.GetName()}\" field needs to be added to \"{item.GetTableName()}\" table.");
                }
                else
                {
                    // Set to true when any declared valid value is missing from the stored field.
                    // In that case the values already stored are removed from ValidValuesMD, so
                    // only the missing ones stay for the update. Example: declared {A, B} and
                    // stored {A} gives true, and A is removed while B is kept.
                    var ignoreValidValues = false;
                    var toRemove = new List<string>();
                    foreach (var validValue in item.ValidValuesMD)
                    {
                        if (!dbField.ValidValues.Any(vKey => validValue.Key.Equals(vKey.FldValue)))
                            ignoreValidValues = true;
                        else toRemove.Add(validValue.Key);
                    }
                    if (ignoreValidValues)
                    {
                        foreach (var remove in toRemove)
                            item.ValidValuesMD.Remove(remove);
                    }

                    // Only alphanumeric ("A") fields are compared by size. A stored EditSize of 10
                    // against a declared 20 queues an update, while a stored 30 against 20 does
                    // not.
                    if ((dbField.TypeID == "A" && dbField.EditSize < item.GetEditSize()) || ignoreValidValues)
                    {
                        item.FieldID = dbField.FieldID;
                        UserfFieldsToUpdate.Add(item);
                    }
                    // The item's mandatory flag and the stored NotNull flag are both turned into
                    // "Y"/"N" so they can be compared directly.
                    var mandatoryToCompare = item.Mandatory == BoYesNoEnum.tYES ? "Y" : "N";
                    var notnull = dbField.NotNull ? "Y" : "N";

                    // The !ignoreValidValues guard keeps a field that is already queued for valid
                    // values from being added a second time for the mandatory mismatch.
                    if (notnull != mandatoryToCompare && !ignoreValidValues)
                    {
                        item.FieldID = dbField.FieldID;
                        UserfFieldsToUpdate.Add(item);
                    }
                }
            }

            return UserfFieldsToInstall.Count != 0 || UserfFieldsToUpdate.Count != 0;
        }

        [Log]
        private bool CheckForUserFieldsToInstall(ref StringBuilder logMessage)
        {
            var oQueryUserFieldsTable = new QueryManager();
            oQueryUserFieldsTable.SimpleTableName = "CUFD";
            oQueryUserFieldsTable.SetSimpleResultFields(new string[] { "TableID", "EditSize", "TypeID", "FieldID", "NotNull" });
            oQueryUserFieldsTable.SetSimpleWhereFields(new string[] { "TableID", "AliasID" });

            foreach (var item in UserfFields)
            {
                var fieldsName = item.GetName();
                // The table name and alias are passed in the same order as the where fields were
                // set, so each query matches one field on one table.
                var dataTable = oQueryUserFieldsTable.ExecuteSimpleParameters(Token, item.GetTableName(), fieldsName);
                if (dataTable.RecordCount == 0)
                {
                    UserfFieldsToInstall.Add(item);
                    logMessage.AppendLine($"- \"U_{item.GetName()}\" field needs to be added to \"{item.GetTableName()}\" table.");
                }
                else
                {
                    // Unlike the model-based check, this path does not compare valid values, only
                    // size and the mandatory flag.
                    if ((dataTable.Fields.Item("TypeID").Value == "A" && dataTable.Fields.Item("EditSize").Value < item.GetEditSize()))
                    {
                        item.FieldID = (int)dataTable.Fields.Item("FieldID").Value;
                        UserfFieldsToUpdate.Add(item);
                    }
                    var mandatoryToCompare = item.Mandatory == BoYesNoEnum.tYES ? "Y" : "N";
                    string qNotNull = (string)dataTable.Fields.Item("NotNull").Value;
                    if (qNotNull != mandatoryToCompare)
                    {
                        item.FieldID = (int)dataTable.Fields.Item("FieldID").Value;
                        UserfFieldsToUpdate.Add(item);
                    }
                }
            }

            // The null-conditional call skips cleanup when the query manager holds no record set.
            oQueryUserFieldsTable.RecordSet?.CleanMemory();
            return UserfFieldsToInstall.Count != 0 || UserfFieldsToUpdate.Count != 0;
        }

        [Log]
        private bool IsUpdateRequiredForTable(ref UserTablesMD userTable, string tableName)
        {
            // GetByKey returns false when the table is not found, so an update is reported only
            // for a missing table.
            if (!userTable.GetByKey(tableName))
                return true;
            return false;
        }

        #endregion DBCheck implementation
    }
}
