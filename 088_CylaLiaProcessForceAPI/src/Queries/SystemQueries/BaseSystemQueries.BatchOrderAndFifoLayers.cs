/*
 * Loads stored SQL text by resource key and runs it to fetch batch lists, warehouse journal rows
 * and FIFO layers. Each method creates a new QueryManager, sets its CommandText from
 * QueryResourceManager.GetResurce, adds named parameters and executes it with the caller's token,
 * returning the CTRecordset. No state is shared between calls or methods.
 */
namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Resources.System;

    public partial class BaseSystemQueries
    {
        /// <summary>
        /// The batch ordering comes entirely from the resource query text, because this method does
        /// no sorting of its own.
        /// </summary>
        public CTRecordset GetBatchesInFEFOOrder(string token, string ItemCode, string WhsCode,
            string Revision)
        {
            var query = new QueryManager();
            // The key must name an existing query resource, since the text it returns becomes the
            // whole command.
            string resourceText = QueryResourceManager.GetResurce("GetBatchesInFEFOOrder");
            query.CommandText = resourceText;

            query.AddParameter("ItemCode", ItemCode);
            query.AddParameter("WhsCode", WhsCode);
            query.AddParameter("Revision", Revision);
            return query.Execute(token);
        }
        /// <summary>
        /// This method takes the same three parameters as GetBatchesInFEFOOrder, and only the
        /// resource key differs.
        /// </summary>
        public CTRecordset GetBatchesInFMFOOrder(string token, string ItemCode, string WhsCode,
            string Revision)
        {
            var query = new QueryManager();
            string resourceText = QueryResourceManager.GetResurce("GetBatchesInFMFOOrder");
            query.CommandText = resourceText;

            query.AddParameter("ItemCode", ItemCode);
            query.AddParameter("WhsCode", WhsCode);
            query.AddParameter("Revision", Revision);
            return query.Execute(token);
        }

        /// <summary>
        /// TransType is bound as a string and DocEntry as an int, so the resource text must accept
        /// those types.
        /// </summary>
        public CTRecordset GetWhsJournal(string Tokne, string TransType, int DocEntry)
        {
            var query = new QueryManager();
            string resourceText = QueryResourceManager.GetResurce("GetWhsJournal");
            query.CommandText = resourceText;
            query.AddParameter("TransType", TransType);
            query.AddParameter("DocEntry", DocEntry);

            return query.Execute(Tokne);
        }

        /// <summary>
        /// This method and the maintenance-order variant bind the same four parameters and differ
        /// only in the resource key.
        /// </summary>
        public CTRecordset GetFifoLayersForCorrection(string Token, int DocEntry, string OperType, int OperEntry, int OperLine)
        {
            var query = new QueryManager();
            string resourceText = QueryResourceManager.GetResurce
                ("GetFifoLayersForCorrection");
            query.CommandText = resourceText;
            query.AddParameter("DocEntry", DocEntry);
            query.AddParameter("OperEntry", OperEntry);
            query.AddParameter("OperType", OperType);
            query.AddParameter("OperLine", OperLine);
            return query.Execute(Token);
        }
        /// <summary>
        /// This method uses the maintenance-order query text but the same parameter names and types
        /// as GetFifoLayersForCorrection.
        /// </summary>
        public CTRecordset GetFifoLayersForCorrectionMaintenanceOrder(string Token, int DocEntry, string OperType, int OperEntry, int OperLine)
        {
            var query = new QueryManager();
            string resourceText = QueryResourceManager.GetResurce
                ("GetFifoLayersForCorrectionMaintenanceOrder");
            query.CommandText = resourceText;
            query.AddParameter("DocEntry", DocEntry);
            query.AddParameter("OperEntry", OperEntry);
            query.AddParameter("OperType", OperType);
            query.AddParameter("OperLine", OperLine);
            return query.Execute(Token);
        }
    }
}
