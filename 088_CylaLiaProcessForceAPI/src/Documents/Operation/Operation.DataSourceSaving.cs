/*
 * Copies edited grid values from UI data tables into form data sources by matching key columns,
 * and gives the operation record helpers for lookup by operation code, new code generation and
 * copying machine timings onto tools. Table rows with no matching data source row are skipped
 * without error.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.Operation
{        
    partial class Operation : UDOBean, IUIOperation
    {
        /// <summary>
        /// For each table row, finds the first data source row whose trimmed U_PrpCode and parsed
        /// U_OprRscCode equal the row's U_PrpCode and U_RscOprCode. It then copies only the three
        /// condition columns into that row; the break leaves any later matching rows unchanged.
        /// </summary>
        void SaveToDbDataSource(DataTable datat, DBDataSource dbdatas)
        {
            for (var i = 0; i < datat.Rows.Count; i++)
            {
                int ix = Convert.ToInt32(datat.GetValue("U_RscOprCode", i));
                // Only the data source value is trimmed, so a table value of "P1 " will not match
                // a stored "P1".
                var prpCode = ((string)datat.GetValue("U_PrpCode", i));
                for (var ids = 0; ids < dbdatas.Size; ids++)
                {
                    var tempPrpCode = dbdatas.GetValue("U_PrpCode", ids).Trim();
                    int tempResOprCode=-1;
                    // When parsing fails, TryParse sets the value to 0, so a blank U_OprRscCode
                    // matches a table row whose U_RscOprCode is 0.
                    int.TryParse(dbdatas.GetValue("U_OprRscCode", ids), out tempResOprCode);
                    if (prpCode == tempPrpCode && tempResOprCode == ix)
                    {                      
                        dbdatas.SetValue("U_PrpConType", ids, datat.GetValue("U_PrpConType", i));
                        dbdatas.SetValue("U_PrpConValue", ids, datat.GetValue("U_PrpConValue", i));
                        dbdatas.SetValue("U_PrpConValueTo", ids, datat.GetValue("U_PrpConValueTo", i));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the Code whose U_OprCode equals oprCode and loads that record through GetByKey,
        /// returning GetByKey's result. Returns -1 when no row is found, without loading anything.
        /// </summary>
        public int GetByOprCode(string oprCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OOPR";
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            queryManager.SetSimpleWhereFields(new string[] { "U_OprCode" });
            using (var recordset = queryManager.ExecuteSimpleParameters(Token, oprCode))
            {
                var ret = recordset.RecordCount == 0 ? -1 : GetByKey((string)recordset.Fields.Item("Code").Value);
                return ret;
            }
        }
        /// <summary>
        /// Unlike SaveToDbDataSource, this copies every column and updates every data source row
        /// that matches. For example, with Keys {"U_RscCode"}, a table row holding "R1" is written
        /// to rows 2 and 5 if both store "R1".
        /// </summary>
        public static void CopyDataTableToDBDataSource(DataTable DT, DBDataSource ds, List<string> Keys)
        {
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                Dictionary<string, object> keyValues = new Dictionary<string, object>();
                foreach (var key in Keys)
                {
                    keyValues.Add(key, DT.GetValue(key, i));
                }
                for (int j = 0; j < ds.Size; j++)
                {
                    bool allKeysChecked = true;
                    foreach (KeyValuePair<string, object> kv in keyValues)
                    {
                        // Both sides are compared as strings, and only the data source side is
                        // trimmed.
                        if (ds.GetValue(kv.Key, j).ToString().Trim() != kv.Value.ToString())
                        {
                            allKeysChecked = false;
                            break;
                        }
                    }
                    if (allKeysChecked)
                    {
                        for (int col = 0; col < DT.Columns.Count; col++)
                        {
                            // A table column that the data source lacks makes SetValue throw; the
                            // empty catch skips that column so the rest of the row is still
                            // copied.
                            try
                            {
                                string colName = DT.Columns.Item(col).Name;
                                string value = DT.GetValue(col, i).ToString().Trim();
                                ds.SetValue(colName, j, value);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
        
        private string GenerateCode()
        {
            return new CodeGenerator(TableName).GenerateCode(Token);
        }

        /// <summary>
        /// For each tool resource, takes the first resource whose U_RscCode equals the tool's
        /// U_MachineCode and copies its queue, setup, run and stock times and rates, plus its cycle
        /// settings, onto the tool. A tool with no matching machine keeps its own values.
        /// </summary>
        private void UpdateToolsProperties()
        {
            using (var enumerator =
                OperationResources.Where(r => r.U_RscType == ResourceType.Tool).GetEnumerator())
                while (enumerator.MoveNext())
                {
                    IOperationResources tool = enumerator.Current;
                    IOperationResources machine = OperationResources.Where(rsc => rsc.U_RscCode == tool.U_MachineCode).FirstOrDefault();
                    if (machine != null && !string.IsNullOrEmpty(machine.U_RscCode))
                    {
                        tool.U_QueueTime = machine.U_QueueTime;
                        tool.U_QueueRate = machine.U_QueueRate;

                        tool.U_SetupTime = machine.U_SetupTime;
                        tool.U_SetupRate = machine.U_SetupRate;

                        tool.U_RunTime = machine.U_RunTime;
                        tool.U_RunRate = machine.U_RunRate;

                        tool.U_StockTime = machine.U_StockTime;
                        tool.U_StockRate = machine.U_StockRate;

                        tool.U_HasCycles = machine.U_HasCycles;
                        tool.U_CycleCap = machine.U_CycleCap;

                    }
                }
        }
    }
}
