/*
 * Runs named SQL lookups for substitute items, manufacturing order lines and BOM codes. Each
 * method fetches its query text from the system query resources by key, binds its arguments as
 * named parameters on a new QueryManager, executes it with the caller's token and returns the
 * recordset as is. The calls share no state, and each one builds its own query object.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset GetMorLinesToUnlock(string Token, IEnumerable<int> docentrys)
        {
            var query = new QueryManager { CommandText = CylaLia.ProcessForce.API.Resources.System.QueryResourceManager.GetResurce("GetMorLinesToUnlock") };
            // GenerateSqlInStatment turns the whole set of entries into one parameter value,
            // rather than binding one parameter per entry.
            query.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment(docentrys));

            var recordset = query.Execute(Token);

            return recordset;
        }

        public CTRecordset GetSubstituteItems(string Token, string ItemCode, string Revision)
        {
            var query = new QueryManager { CommandText = CylaLia.ProcessForce.API.Resources.System.QueryResourceManager.GetResurce("GetSubstituteItems") };
            query.AddParameter("ItemCode", ItemCode);
            query.AddParameter("Revision", Revision);

            var recordset = query.Execute(Token);

            return recordset;
        }

        public CTRecordset GetSubstituteItems(string Token, string itemCode, string itemRevCode, string bomItemCode, string bomRevCode, DateTime date, int manOrderId, ManufacturingComponentType substituteType, int manOrderLineNo, string whsCode)
        {
            // This overload reads a different resource key from the three-argument one, so the two
            // overloads run separate queries.
            var query = new QueryManager { CommandText = CylaLia.ProcessForce.API.Resources.System.QueryResourceManager.GetResurce("GetSubstituteItemsForBom") };
            query.AddParameter("ItemCode", itemCode);
            query.AddParameter("ItemRevCode", itemRevCode);
            query.AddParameter("BomItemCode", bomItemCode);
            query.AddParameter("BomRevCode", bomRevCode);
            query.AddParameter("Date", date);
            // The manufacturing order id is bound under the name DocId, so the resource query must
            // refer to it by that name.
            query.AddParameter("DocId", manOrderId);
            // ToString binds the enum as its member name text, not as its numeric value.
            query.AddParameter("SubstKind", substituteType.ToString());
            query.AddParameter("LineNo", manOrderLineNo);
            query.AddParameter("WhsCode", whsCode);
            

            var recordset = query.Execute(Token);

            return recordset;
        }

        public CTRecordset GetMatchingBomCodes(string Token, string itemCode, string itemRevCode)
        {
            var query = new QueryManager { CommandText = CylaLia.ProcessForce.API.Resources.System.QueryResourceManager.GetResurce("GetMatchingBomCodes") };
            query.AddParameter("ItemCode", itemCode);
            query.AddParameter("ItemRevCode", itemRevCode);


            var recordset = query.Execute(Token);

            return recordset;
        }
    }
}
