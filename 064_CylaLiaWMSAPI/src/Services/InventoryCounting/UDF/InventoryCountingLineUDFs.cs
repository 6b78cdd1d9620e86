/*
 * Carries user-defined field values for counts as name and value pairs. OINCUDFDelta groups header
 * fields under a document entry. INC1UDFDelta groups line fields under a document entry and line
 * number, and each of those fields also carries item, warehouse and bin.
 */
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.InventoryCounting.UDF
{
    public class INC1UDFDelta
    {
        public int OINCDocEntry { get; set; }
        public int OINCLineNum { get; set; }
        /// <summary>
        /// The list is not created here, so it stays null until a caller assigns one.
        /// </summary>
        public List<InventoryCountingLineUDF> UDFs { get; set; }
    }
    public class InventoryCountingHeaderUDF
    {
        public string ICWMSCode { get; set; }
        public string UDFName { get; set; }
        public string UDFValue { get; set; }
    }
    public class OINCUDFDelta
    {
        public int OINCDocEntry { get; set; }
        public List<InventoryCountingHeaderUDF> UDFs { get; set; }
    }
    public class InventoryCountingLineUDF
    {
        public string ICWMSCode { get; set; }
        public string UDFName { get; set; }
        public string UDFValue { get; set; }
        public string ItemCode { get; set; }
        public string WhsCode { get; set; }
        public string BinAbs { get; set; }
    }
}
