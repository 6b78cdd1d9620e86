/*
 * Holds a sales order lookup result as a found flag, document id and number, business partner code
 * and status.
 */
namespace CylaLia.ProcessForce.API.Documents.ProductionPlaning.ManufacturingOrder.ManufacturingOrder
{
    internal class SynchronizedSalesOrder
    {
        public bool IsFound  {get;set;}
        public int DocumentId { get; set; }
        public int DocumentNo { get; set; }
        public string BusinessPartnerCode { get; set; }
        public string SalesOrderStatus { get; set; }
        /// <summary>
        /// Starts as not found, with zeros and empty, non-null strings.
        /// </summary>
        public SynchronizedSalesOrder()
        {
            IsFound = false;
            DocumentId = 0;
            DocumentNo = 0;
            BusinessPartnerCode = "";
            SalesOrderStatus = "";
        }
    }
}
