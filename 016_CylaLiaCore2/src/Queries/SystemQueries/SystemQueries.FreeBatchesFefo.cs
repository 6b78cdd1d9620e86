/*
 * Each method runs a stored query in the same way. It creates a new QueryManager, loads the
 * command text from QueryResourceManager under a key equal to the method name, and binds the
 * arguments as named parameters. It then executes with the caller's token and returns the
 * CTRecordset. No state is shared between calls or methods.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
namespace CylaLia.Core2.Queries.SystemQueries
{
    partial class SystemQueries : ISystemQueries
    {

        /// <summary>
        /// The PostSharp Log aspect is applied here, and AttributeExclude = false keeps it in force
        /// for this method.
        /// </summary>
        [Log(AttributeExclude = false)]
        public CTRecordset GetFreeBatchItems(string Token, string itemcode, string whsCode, string Revision)
        {
            // A fresh manager per call means parameters bound by an earlier call can never leak
            // into this one.
            QueryManager qManager = new QueryManager();
            string CommandText = QueryResourceManager.GetResurce("GetFreeBatchItems");
            qManager.CommandText = CommandText;
            qManager.AddParameter("itemcode", itemcode);
            qManager.AddParameter("whsCode", whsCode);
            qManager.AddParameter("Revision", Revision);
            // The token is supplied only at execution, not while the command is being built.
            return qManager.Execute(Token);
        }

        [Log(AttributeExclude = false)]
        public CTRecordset GetFreeSerialItems(string Token, string itemcode, string whsCode)
        {
            QueryManager qManager = new QueryManager();
            string CommandText = QueryResourceManager.GetResurce("GetFreeSerialItems");
            qManager.CommandText = CommandText;
            qManager.AddParameter("itemcode", itemcode);
            qManager.AddParameter("whsCode", whsCode);
            return qManager.Execute(Token);
        }

        [Log(AttributeExclude = false)]
        public CTRecordset GetBatchesInFEFOOrder(string token, string ItemCode, string WhsCode, string Revision)
        {
            // Same pattern as GetFreeBatchItems, but the parameter names here are capitalised
            // (ItemCode, WhsCode).
            QueryManager qManager = new QueryManager();
            string CommandText = QueryResourceManager.GetResurce("GetBatchesInFEFOOrder");
            qManager.CommandText = CommandText;
            qManager.AddParameter("ItemCode", ItemCode);
            qManager.AddParameter("WhsCode", WhsCode);
            qManager.AddParameter("Revision", Revision);
            return qManager.Execute(token);
        }

        [Log(AttributeExclude = false)]
        public CTRecordset GetBatchesInFMFOOrder(string token, string ItemCode, string WhsCode, string Revision)
        {
            QueryManager qManager = new QueryManager();
            // This differs from GetBatchesInFEFOOrder only in the resource key, so any difference
            // in ordering comes from the stored command text.
            string CommandText = QueryResourceManager.GetResurce("GetBatchesInFMFOOrder");
            qManager.CommandText = CommandText;
            qManager.AddParameter("ItemCode", ItemCode);
            qManager.AddParameter("WhsCode", WhsCode);
            qManager.AddParameter("Revision", Revision);
            return qManager.Execute(token);
        }
        [Log(AttributeExclude = false)]
        public CTRecordset GetWhsJournal(string Tokne, string TransType, int DocEntry)
        {
            QueryManager qManager = new QueryManager();
            string cmdText = QueryResourceManager.GetResurce("GetWhsJournal");
            qManager.CommandText = cmdText;
            qManager.AddParameter("TransType", TransType);
            // DocEntry is bound as an int, while every other parameter in these methods is a
            // string.
            qManager.AddParameter("DocEntry", DocEntry);
            return qManager.Execute(Tokne);
        }
    }
}
