/*
 * Each method runs one named query from the pick-and-pack resource set through a new QueryManager,
 * using the session token, and returns the resulting CTRecordset as is. Most methods bind their
 * arguments as named parameters, so the resource text must use those exact names.
 * GetItemsInventoryLimits instead appends a generated OR filter of item and warehouse pairs to its
 * resource text. The methods share no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Resources.PickAndPack;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        [Log]
        public CTRecordset AdjustServiceItem(string Token, int MorEntry,int BaseEnty)
        {
            CTRecordset rset = null;
            string query;
            QueryManager qm = new QueryManager();
            query = PickAndPackResourceManager.GetResurce("AdjustServiceItem");

            // The names passed to AddParameter, not the C# argument names, must match the
            // placeholders in the "AdjustServiceItem" resource text.
            qm.AddParameter("BaseEntry", BaseEnty);
            qm.AddParameter("MOREntry", MorEntry);
            qm.CommandText = query;

            rset = qm.Execute(Token);

            return rset;
        }

        [Log]
        public CTRecordset GetOnPorReport(string Token,string batch,string itemCode,string warehouse)
        {
            CTRecordset rset = null;

            QueryManager qm = new QueryManager()
            {
                CommandText = PickAndPackResourceManager.GetResurce("GetOnPorReport")
            };


            qm.AddParameter("batch", batch);
            qm.AddParameter("itemCode", itemCode);
            qm.AddParameter("warehouse", warehouse);

            rset = qm.Execute(Token);


            return rset;
        }

        [Log]
        public CTRecordset GetBinLoactionForDocument(string Token, int DocTyp,int DocEntry, int DocLine)
        {
            CTRecordset rset = null;
            string query;
            QueryManager qm = new QueryManager();
            query = PickAndPackResourceManager.GetResurce("BinLoactionForDocument");

            // DocTyp is bound under the name "DocType" and DocLine under "LineNum".
            qm.AddParameter("DocType", DocTyp);
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", DocLine);
            qm.CommandText = query;

            rset = qm.Execute(Token);

            return rset;
        }

        [Log]
        public CTRecordset GetItemsInventoryLimits(string token, IEnumerable<Tuple<string, string>> items)
        {
            CTRecordset rset = null;
            var qm = new QueryManager();
            var itemsFilter = new List<string>();

            foreach (var item in items)
            {
                // Single quotes are doubled, so a code like A'1 becomes the literal N'A''1'. A
                // null code interpolates as an empty string, giving N''.
                string itemCode = item.Item1?.Replace("'", "''");
                string whsCode = item.Item2?.Replace("'", "''");
                itemsFilter.Add($" (OITW.\"ItemCode\" = N'{itemCode}' AND OITW.\"WhsCode\" = N'{whsCode}')");
            }

            // Each clause begins with a space, so joining with " OR" yields "... N'01') OR
            // (OITW...". With no items, nothing is appended and the resource text runs as stored.
            qm.CommandText = PickAndPackResourceManager.GetResurce("GetItemsInventoryLimits") + string.Join(" OR", itemsFilter);

            rset = qm.Execute(token);

            return rset;
        }

        [Log]
        public CTRecordset CheckIfToUseDataSelectorForMORS(string Token)
        {
            CTRecordset rset = null;

            // This query binds no parameters; only the token is passed to Execute.
            QueryManager qm = new QueryManager()
            {
                CommandText = PickAndPackResourceManager.GetResurce("CheckIfToUseDataSelectorForMORS")
            };
            rset = qm.Execute(Token);

            return rset;
        }
    }
}
