/*
 * Works out which install or update steps a user-defined table needs and returns them as a list of
 * UpdateType values. Both entry methods first test whether the table exists. If it does not, they
 * return Install alone. Otherwise they run a series of independent checks, each adding its own
 * value, and add NoUpdate when none of them fires. One variant asks the company's user-table
 * metadata by key; the other looks the table up in DatabaseRepresentation and hands that entry to
 * its table, default-value and key checks.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;
using CylaLia.Core2.DI.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// logMessage is passed by reference to the table, default-value, key and UDO checks, so
        /// they all write into the caller's builder.
        /// </summary>
        public List<UpdateType> CheckInstallationNeed(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            var needUpdateType = new List<UpdateType>();
            UserTablesMD udtMd = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
            // A failed key lookup means the table is absent, so Install is returned alone and none
            // of the update checks run.
            if (!udtMd.GetByKey(udoTable.Name))
            {
                needUpdateType.Add(UpdateType.Install);
                return needUpdateType;
            }
            else
            {
                if (CheckTableUpdateNeed(udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateTable);
                if (TableFieldsDefaultValueChanged(udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateFieldsDefaultValue);
                if (CheckTableKeysUpdateNeed(udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateKeys);
                if (CheckUDOUpdateNeed(udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateUDO);
                if (CheckDocumentLayoutUpdateNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentLayoutUpdate);
                if (CheckDocumentLayoutInstallationNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentLayoutInstall);
                // Authorization install and update are mutually exclusive: the update check runs
                // only when install is not needed, so the list never holds both.
                if (CheckDocumentAuthorizationInstallationNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentAuthorizationInstall);
                else if (CheckDocumentAuthorizationUpdateNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentAuthorizationUpdate);
                // NoUpdate is added only when every check returned false, so the returned list is
                // never empty.
                if (needUpdateType.Count == 0)
                    needUpdateType.Add(UpdateType.NoUpdate);
                Memory.ReleaseComObject(udtMd);
                return needUpdateType;
            }
        }
        public List<UpdateType> CheckInstallationNeedNew(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            var needUpdateType = new List<UpdateType>();
            UserTablesMD udtMd = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
            // Tables are matched by exact equality of TableName with udoTable.Name, and a missing
            // match is treated as needing Install.
            TableRepresentation tableRepresentation = DatabaseRepresentation.Tables.FirstOrDefault(p => p.TableName == udoTable.Name);
            if (tableRepresentation == null)
            {
                needUpdateType.Add(UpdateType.Install);
                return needUpdateType;
            }
            else
            {
                // Only the table, default-value and key checks take the representation entry; the
                // document layout and authorization checks are the same ones the first variant
                // uses.
                if (CheckTableUpdateNeedNew(tableRepresentation, udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateTable);
                if (TableFieldsDefaultValueChangedNew(tableRepresentation, udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateFieldsDefaultValue);
                if (CheckTableKeysUpdateNeedNew(tableRepresentation, udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateKeys);
                if (CheckUDOUpdateNeedNew(udoTable, ref logMessage))
                    needUpdateType.Add(UpdateType.UpdateUDO);
                if (CheckDocumentLayoutUpdateNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentLayoutUpdate);
                if (CheckDocumentLayoutInstallationNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentLayoutInstall);
                if (CheckDocumentAuthorizationInstallationNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentAuthorizationInstall);
                else if (CheckDocumentAuthorizationUpdateNeed(udoTable))
                    needUpdateType.Add(UpdateType.DocumentAuthorizationUpdate);
                if (needUpdateType.Count == 0)
                    needUpdateType.Add(UpdateType.NoUpdate);
                Memory.ReleaseComObject(udtMd);
                return needUpdateType;
            }
        }

        /// <summary>
        /// Returns true when a configured layout is missing from the installed layouts for the
        /// table's form, or when a layout is flagged default but the report type has no default
        /// report. A missing report type, an empty form type or no matching RTYP row gives false.
        /// </summary>
        private bool CheckDocumentLayoutUpdateNeed(IUDOTable udoTable)
        {
            if (udoTable.ReportType == null)
                return false;
            if (string.IsNullOrEmpty(udoTable.ReportType.FormTypeEx))
                return false;
            try
            {
                string defaultReport = string.Empty;

                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "RTYP";
                queryManager.SetSimpleResultFields("CODE", "DEFLT_REP");
                queryManager.SetSimpleWhereFields("FRM_TYPE");
                // Only the first RTYP row matching FRM_TYPE is read.
                var recordSet = queryManager.ExecuteSimpleParameters(Token, udoTable.ReportType.FormTypeEx);
                if (recordSet.RecordCount == 0)
                {
                    recordSet.CleanMemory();
                    return false;
                }
                defaultReport = recordSet.Fields.Item("DEFLT_REP").Value;
                // Field 0 is CODE, the first result field set above, and it becomes the TypeCode
                // key for the RDOC lookup.
                string reportCode = recordSet.Fields.Item(0).Value;

                queryManager.SimpleTableName = "RDOC";
                queryManager.SetSimpleResultFields("DocName");
                queryManager.SetSimpleWhereFields("TypeCode");
                recordSet = queryManager.ExecuteSimpleParameters(Token, reportCode);
                List<string> names = new List<string>();
                while (!recordSet.EoF)
                {
                    names.Add(recordSet.Fields.Item(0).Value);
                    recordSet.MoveNext();
                }
                recordSet.CleanMemory();
                // Names are compared exactly. For example, with configured layouts A and B and
                // only A installed, B remains and the method returns true.
                var remainingLayouts = udoTable.ReportType.Layouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);
                bool ns = remainingLayouts.Count() != 0;
                if (ns)
                    return ns;

                // This is reached only when every layout is installed. For example, with one
                // layout flagged Default and an empty DEFLT_REP, it returns true so the default
                // can be set.
                if (udoTable.ReportType.Layouts.Any(p => p.Default) && string.IsNullOrEmpty(defaultReport))
                    return true;

                return false;
            }
            finally
            {
            }
        }
    }
}
