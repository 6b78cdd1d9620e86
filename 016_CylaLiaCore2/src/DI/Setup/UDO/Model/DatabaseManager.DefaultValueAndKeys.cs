/*
 * Decides whether a UDO table's field default values or keys differ from what the database holds,
 * so callers can tell if an update is needed. Each check comes in two forms: one runs a
 * parameterised query against CUFD through QueryManager and Token, the other reads a
 * TableRepresentation already loaded in memory. The key checks hand each key to
 * CheckTableKeyUpdateNeed or its New form and add a line to the caller's log on the first
 * mismatch.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;
using System;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        private bool TableFieldDefaultValueChanged(string tableName, string fieldName, string newValue)
        {
            if (newValue != null)
            {
                var queryMngr = new QueryManager();
                queryMngr.SimpleTableName = "CUFD";
                queryMngr.SetSimpleResultFields("Dflt");
                queryMngr.SetSimpleWhereFields("TableID", "AliasID");
                // The stored TableID has a leading "@", so a table named "Items" is looked up as
                // "@Items".
                tableName = $"@{tableName}";
                var result = queryMngr.ExecuteSimpleParameters(Token, tableName, fieldName);
                // No matching row, or more than one, counts as unchanged; only a single row is
                // compared.
                if (result.RecordCount == 1)
                {
                    var dfltField = result.Fields.Item("Dflt");
                    var dflt = dfltField.Value;

                    if (!dflt.Equals(newValue))
                    {
                        // The result is released on both the early return and the fall-through
                        // path.
                        result.CleanMemory();
                        return true;
                    }
                }
                result.CleanMemory();
            }
            return false;
        }

        private bool TableFieldDefaultValueChangedNew(TableRepresentation dbTable, string tableName, string fieldName, string newValue)
        {
            if (newValue != null)
            {
                var fit = dbTable.Fields.FirstOrDefault(p => p.AliasID == fieldName);
                // A field that is missing from the loaded representation is treated as unchanged.
                if (fit == null)
                    return false;
                if (!fit.Dflt.Equals(newValue))
                    return true;
            }
            return false;
        }

        private bool CheckTableKeysUpdateNeed(IUDOTable table, ref StringBuilder logMessage)
        {
            if (table.HasKeys())
                foreach (IUDOTableKey key in table.Keys)
                {
                    // Any result other than "N" means the key needs an update. The loop stops at
                    // the first such key, so only that key is logged.
                    if (!CheckTableKeyUpdateNeed(key).Equals("N"))
                    {
                        logMessage.AppendLine(String.Format("- The \"{0}\" key needs to be updated in \"{1}\" table.", key.Keyname, table.Name));
                        return true;
                    }
                }
            return false;
        }

        private bool CheckTableKeysUpdateNeedNew(TableRepresentation dbtable, IUDOTable table, ref StringBuilder logMessage)
        {
            if (table.HasKeys())
                foreach (IUDOTableKey key in table.Keys)
                {

                    // Same rule as the query-based check, but each key is compared against the
                    // loaded dbtable.
                    if (!CheckTableKeyUpdateNeedNew(dbtable, key).Equals("N"))
                    {
                        logMessage.AppendLine(String.Format("- The \"{0}\" key needs to be updated in \"{1}\" table.", key.Keyname, table.Name));
                        return true;
                    }
                }
            return false;
        }
    }
}
