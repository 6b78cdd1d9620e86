/*
 * Runs stored SQL queries that look up free item quantities and a dynamic cost for a receipt. Each
 * method builds its own QueryManager, loads the command text from QueryResourceManager under a key
 * equal to the method's name, binds its arguments as named parameters and runs it with the
 * caller's Token, returning the CTRecordset. Only locals are used, so no state is kept between
 * calls.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// AttributeExclude = false keeps PostSharp logging applied to this method.
        /// </summary>
        [Log(AttributeExclude = false)]
        public CTRecordset GetDynamicCostForReceipt(string Token, int MorEntry, int ItemBackFlushEntry, int CPSCRDocEntry)
        {
    
                // A new QueryManager per call keeps one query's command text and parameters out of
                // the next.
                var QM = new QueryManager();
                var cmd = QueryResourceManager.GetResurce("GetDynamicCostForReceipt");
                QM.CommandText = cmd;
                QM.AddParameter("MorEntry", MorEntry);
                QM.AddParameter("ItemBackFlushEntry", ItemBackFlushEntry);
                QM.AddParameter("CPSCRDocEntry", CPSCRDocEntry);
                // Token is used only here, at execution, and never bound as a query parameter.
                return QM.Execute(Token);
          
        }
        [Log(AttributeExclude = false)]
        public CTRecordset GetSumFreeItems(string Token, string itemcode, string whsCode)
        {
           
                var QM = new QueryManager();
                var cmd = QueryResourceManager.GetResurce("GetSumFreeItems");

                QM.CommandText = cmd;
                QM.AddParameter("itemcode", itemcode);
                QM.AddParameter("whsCode", whsCode);
                return QM.Execute(Token);
     
        }
        [Log(AttributeExclude = false)]
        public CTRecordset GetSumFreeBatchItems(string Token, string itemcode,string revision, string whsCode)
        {
            
                var QM = new QueryManager();
                var cmd = QueryResourceManager.GetResurce("GetSumFreeBatchItems");

                QM.CommandText = cmd;
                QM.AddParameter("itemcode", itemcode);
                QM.AddParameter("whsCode", whsCode);
                // The revision argument is bound under the name Revision, capitalized unlike the
                // other two parameters.
                QM.AddParameter("Revision", revision);
                return QM.Execute(Token);
            
        }
        [Log(AttributeExclude = false)]
        public CTRecordset GetSumFreeSerialItems(string Token, string itemcode, string whsCode)
        {
          
                var QM = new QueryManager();
                var cmd = QueryResourceManager.GetResurce("GetSumFreeSerialItems");

                QM.CommandText = cmd;
                QM.AddParameter("itemcode", itemcode);
                QM.AddParameter("whsCode", whsCode);
                return QM.Execute(Token);
      
        }
        [Log(AttributeExclude = false)]
        public CTRecordset GetFreeItems(string Token, string itemcode, string whsCode)
        {
            
                var QM = new QueryManager();
                // The binding is the same as in GetSumFreeItems and GetSumFreeSerialItems; only
                // the loaded query text differs.
                var cmd = QueryResourceManager.GetResurce("GetFreeItems");

                QM.CommandText = cmd;
                QM.AddParameter("itemcode", itemcode);
                QM.AddParameter("whsCode", whsCode);
                return QM.Execute(Token);
        
        }
    }


}
