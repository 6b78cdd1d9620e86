/*
 * Supplies search filters and selection handlers for two lists of DocRepresentation rows, and
 * fills the second list from the first choice. Choosing a sales order sets SalesOrderDE,
 * GetMorBySalesOrder then queries by that DocEntry to refill ManOrders, and choosing a row there
 * sets ManOrderDE. Each filter takes a typed phrase and a row passed as object, which must be a
 * DocRepresentation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Base;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        #region Sales Order

        public searchFilterDelegate SalesOrderFilter { get; set; }

        /// <summary>
        /// A null or empty phrase keeps every row; otherwise a row passes when its DocEntry text
        /// contains the phrase, ignoring case, so "12" matches 3125.
        /// </summary>
        private bool ChangeSearchSalesOrderFilter(string salesOrderPhrase, object obj)
        {
            if (string.IsNullOrEmpty(salesOrderPhrase))
                return true;

            return ((DocRepresentation) obj).DocEntry.ToString().ToLower().Contains(salesOrderPhrase.ToLower());
        }

        private void ExecSalesOrderSelected(object obj)
        {
            var c = (DocRepresentation) obj;
            SalesOrderDE = c.DocEntry;
        }

        #endregion

        #region MOR

        public BaseCommand MorSelected { get; set; }

        public searchFilterDelegate MorFilter { get; set; }

        /// <summary>
        /// Matches only a DocNum prefix, so "12" keeps 1204 but drops 3125.
        /// </summary>
        private bool ChangeSearchMorFilter(string morPhrase, object obj)
        {
            if (string.IsNullOrEmpty(morPhrase))
                return true;

            if (((DocRepresentation) obj).DocNum.ToString().ToLower().StartsWith(morPhrase.ToLower()))
                return true;
            return false;
        }

        private void ExecMorSelected(object obj)
        {
            var c = (DocRepresentation) obj;
            // Stores the whole row, not only its DocEntry.
            ManOrderDE = c;
        }

        private void GetMorBySalesOrder()
        {
           
            // Clearing first keeps rows from an earlier sales order out of the list.
            ManOrders.Clear();

            var query = QueryBase.GetQuery(Query.GetORDRByDocEntry, BaseModel.Configuration.IsHana).Replace("@DocEntry",SalesOrderDE.ToString());
            // .Result waits for the query to finish before the rows are read.
            dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;

            foreach (dynamic row in  result)
            {                
                ManOrders.Add(new DocRepresentation
                {
                    DocEntry = int.Parse(row.DocEntry.Value),
                    DocNum = int.Parse(row.DocNum.Value),
                    ItemCode = row.U_ItemCode.Value,
                    ItemName = row.U_Description.Value,
                    Quantity = BaseModel.GetDouble(row.U_Quantity.Value, 0d)
                });
            }

            // With exactly one row it is selected automatically; zero or several rows leave
            // ManOrderDE unchanged.
            if (ManOrders.Count == 1)
                ManOrderDE = ManOrders.First();

        }

        #endregion
    }
}
