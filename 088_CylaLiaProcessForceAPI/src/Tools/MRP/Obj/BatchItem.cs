/*
 * Holds one batch quantity of an item in a warehouse, built empty or filled from a row of fields
 * read by column name. Any expiration in year 1899 becomes DateTime.MaxValue.
 */
using System;
using System.Data.SqlClient;
using CylaLia.Core.DI.Database;


namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public class BatchItem
    {
        public string ItemCode { get; set; }
        public string ItemRevision { get; set; }
        public string BatchNumber { get; set; }
        public string WhsCode { get; set; }
        public decimal Quantity { get; set; }
        public DateTime ExpirationDate { get; set; }=DateTime.MaxValue;

        public BatchItem()
        {

        }

        public BatchItem( ICTFields fields)
        {
            ItemCode = fields.Item("ItemCode").Value;
            ItemRevision = fields.Item("U_Revision").Value;
            BatchNumber = fields.Item("DistNumber").Value;
            WhsCode = fields.Item("WhsCode").Value;
            Quantity =(decimal) fields.Item("Quantity").Value;
            ExpirationDate = fields.Item("ExpDate").Value;

            // This check applies only to the year, so any 1899 date is replaced. MaxValue is also
            // the property default, so a row carrying that date ends up like an object built with
            // the empty constructor.
            if (ExpirationDate.Year==1899)
            {
                ExpirationDate = DateTime.MaxValue;
            }
        }
    }
}
