/*
 * Runs five named, parameterized queries and returns their recordsets. Each method follows the
 * same steps: it creates a new QueryManager, looks up the command text by key through
 * QueryResourceManager.GetResurce, binds parameters by name, then calls Execute with the caller's
 * Token. The methods keep no state of their own, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset GetLineNumsForOperation(string Token, int DocEntry, int LineNum)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetLineNumsForOperation");
            // The names given here must match the parameter names used in the resource text for
            // this key.
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", LineNum);
            // The recordset is returned unchanged, with no check for empty results, so callers
            // must handle a recordset with no rows.
            CTRecordset ctrs = qm.Execute(Token);
            return ctrs;
        }

        public CTRecordset GetOperationStatus(string Token, int DocEntry, int LineNum)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetOperationStatus");
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", LineNum);
            CTRecordset ctrs = qm.Execute(Token);
            return ctrs;
        }

        public CTRecordset GetOperationSequence(string Token, int DocEntry, int LineNum)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetOperationSequence");
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", LineNum);
            CTRecordset ctrs = qm.Execute(Token);
            return ctrs;
        }

        public CTRecordset GetRelatedMorToSalesOrder(string Token, int SalesEntry, string ItemCode, string Revision, int LineNum)
        {
            QueryManager qm = new QueryManager();
            // This query binds four parameters. The strings ItemCode and Revision are passed
            // through as given.
            qm.CommandText = QueryResourceManager.GetResurce("GetRelatedMorToSalesOrder");
            qm.AddParameter("SalesEntry", SalesEntry);
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("Revision", Revision);
            qm.AddParameter("LineNum", LineNum);
            CTRecordset ctrs = qm.Execute(Token);
            return ctrs;
        }

        public CTRecordset GetOpenedDownTimeForResources(string Token, string RscCode)
        {
            QueryManager qm = new QueryManager();
            // The resource key lacks the "Get" prefix that the method name has, so renaming the
            // method must not change this key.
            qm.CommandText = QueryResourceManager.GetResurce("OpenedDownTimeForResources");
            qm.AddParameter("RscCode", RscCode);
            CTRecordset ctrs = qm.Execute(Token);
            return ctrs;
        }
    }
}
