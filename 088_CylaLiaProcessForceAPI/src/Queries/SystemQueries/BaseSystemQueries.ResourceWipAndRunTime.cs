/*
 * Looks up resource WIP accounts, resource-line costs and resources with zero run time by loading
 * named SQL text from QueryResourceManager into a fresh QueryManager, binding parameters and
 * executing it under the caller's token. Most methods hand the resulting CTRecordset back to the
 * caller, who then owns it. GetResourceWIPAcct first reads item and warehouse from GetMorInfo, and
 * IsThereAnyResourceWithRunTimeZeroAtSpecMor reduces its result to a bool.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using System;

using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {

        public CTRecordset GetResourceWIPAcct(string Token, int BaseEntry, int BaseLine, string RscCode)
        {

            string ItemCode;
            string Warehouse;
            // The header recordset is disposed at the end of this block, so only the two copied
            // field values outlive it. GetMorInfo must run before the query because item and
            // warehouse are not parameters of this method.
            using (CTRecordset cTRecordset = GetMorInfo(Token, BaseEntry))
            {
                ItemCode = cTRecordset.Fields.Item("U_ItemCode").Value;
                Warehouse = cTRecordset.Fields.Item("U_Warehouse").Value;
            }


            QueryManager queryManager = new QueryManager();

            string commandText;
            commandText = QueryResourceManager.GetResurce("GetResourceWIPAcct");
            queryManager.CommandText = commandText;
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("WhsCode", Warehouse);
            queryManager.AddParameter("BaseEntry", BaseEntry);
            queryManager.AddParameter("BaseLine", BaseLine);
            queryManager.AddParameter("RscCode", RscCode);

            // The caller owns the returned recordset and is responsible for disposing it.
            var ret = queryManager.Execute(Token);
            return ret;
           
        }
        public CTRecordset GetCostForResourceLine(string Token, int BaseLineNum, int BaseEntry, double WorkingHours, string TimeType)
        {


            string commandText;


            QueryManager queryManager = new QueryManager();

            commandText = QueryResourceManager.GetResurce("GetCostForResourceLine");
            queryManager.CommandText = commandText;
            // The double is cast to decimal and rounded to six places, so 1.23456789 is sent as
            // 1.234568. NaN, infinity or a value outside decimal range throws OverflowException at
            // the cast.
            queryManager.AddParameter("WorkingHours", Math.Round((decimal)WorkingHours,6));
            queryManager.AddParameter("TimeType", TimeType);
            queryManager.AddParameter("BaseLineNum", BaseLineNum);
            queryManager.AddParameter("BaseEntry", BaseEntry);


            var ret = queryManager.Execute(Token);
            return ret;
        }
        public CTRecordset GetDataForRestoreAdditionaBatchDetails(string token)
        {
            // The query takes no parameters and runs exactly as stored.
            string commandText = QueryResourceManager.GetResurce("RestoreAdditionalBatchDetails");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = commandText;
            CTRecordset result = queryManager.Execute(token);

            return result;
        }

        public CTRecordset IsThereAnyResourceWithRunTimeZeroAtMor(string token)
        {
            string commandText = QueryResourceManager.GetResurce("IsThereAnyResourceWithRunTimeZeroAtMor");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = commandText;
            CTRecordset result = queryManager.Execute(token);

            return result;
        }
        public bool IsThereAnyResourceWithRunTimeZeroAtSpecMor(string token, int docEntry)
        {
            var commandText = QueryResourceManager.GetResurce("IsThereAnyResourceWithRunTimeZeroAtSpecMor");
            
            QueryManager queryManager = new QueryManager
            {
                CommandText = commandText
            };
            // Unlike the parameterless check above, this one restricts the query to a single
            // DocEntry.
            queryManager.AddParameter("DocEntry", docEntry);
            
            using (var result = queryManager.Execute(token))
            {
                // A single row is enough to return true. The recordset is disposed here rather
                // than by the caller.
                if (result.RecordCount > 0)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
