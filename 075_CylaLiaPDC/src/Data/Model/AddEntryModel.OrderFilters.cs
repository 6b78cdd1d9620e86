/*
 * Supplies search-box filter predicates and selection handlers for sales-order and Mor lists of
 * DocRepresentation items. Selecting a sales order stores its DocEntry in SalesOrderDE, which
 * GetMorBySalesOrder then uses to reload ManOrders.
 */
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.Linq;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Controls.SerchBox;
namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
   {
        public searchFilterDelegate SalesOrderFilter { get; set; }
       
        
        /// <summary>
        /// An empty phrase matches every item. Otherwise it does a case-insensitive substring match
        /// on DocEntry, so "12" matches 4123.
        /// </summary>
        private bool ChangeSearchSalesOrderFilter(string salesOrderPhrase, object obj)
        {
            if (string.IsNullOrEmpty(salesOrderPhrase))
                return true;
            var salesOrder = obj as DocRepresentation;
            return salesOrder.DocEntry.ToString().ToLower().Contains(salesOrderPhrase.ToLower());
        }
    
        private void ExecSalesOrderSelected(object obj)
        {
            var docRepresentation = obj as DocRepresentation;
                SalesOrderDE = docRepresentation.DocEntry;
        }

        public BaseCommand MorSelected { get; set; }
    
        public searchFilterDelegate MorFilter { get; set; }

        /// <summary>
        /// Unlike the sales-order filter, this is a prefix match on DocNum, so "12" matches 1205
        /// but not 4123.
        /// </summary>
        private bool ChangeSearchMorFilter(string morPhrase, object obj)
        {
            if (string.IsNullOrEmpty(morPhrase))
                return true;
            var salesOrder = obj as DocRepresentation;
            if (salesOrder.DocNum.ToString().ToLower().StartsWith(morPhrase.ToLower()))
                return true;
            return false;
            
        }
        private void ExecMorSelected(object obj)
        {
            var docRepresentation = obj as DocRepresentation;
            ManOrderDE = docRepresentation;
         
        }

        private void GetMorBySalesOrder()
        {
            ManOrders.Clear();
            // SalesOrderDE is spliced into the query text in place of @DocEntry. The query variant
            // depends on IsHana.
            var query = QueryBase.GetQuery(Query.ManOrderBySales, BaseModel.Configuration.IsHana).Replace("@DocEntry", SalesOrderDE.ToString());
            // Result blocks until the query task completes.
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            foreach(var item in results)
                ManOrders.Add(new DocRepresentation{DocEntry = int.Parse(item.DocEntry.Value), DocNum = int.Parse(item.DocNum.Value), ItemCode = item.U_ItemCode.Value,ItemName = item.U_Description.Value, Quantity = BaseModel.GetDouble(item.U_Quantity.Value, 0d)});
            // Only a single result is selected automatically. Otherwise ManOrderDE keeps its
            // previous value.
            if (ManOrders.Count == 1)
                ManOrderDE = ManOrders.First();
        }
    }
}
