/*
 * Plain data holder for one line, with codes, LineId and LineNum, item data, remarks and double
 * quantities.
 */
namespace CylaLia.WMS.API.Model.StoregeUnit
{
    public class StorageUnitLineModel
    {
        public string SUCode { get; set; }
        public string Code { get; set; }
        public int LineId { get; set; }
        public string ItemCode { get; set; }
        /// <summary>
        /// This is a double, while SUContent holds Quantity as decimal, so moving values between
        /// them can lose precision.
        /// </summary>
        public double Quantity { get; set; }
        public string ManageType { get; set; }
        public int SnOrBtnAbs { get; set; }
        public string Remarks { get; set; }
        public string ItemType { get; set; }
        public string DistNumber { get; set; }
        public int LineNum { get; set; }
        public double MaxQuantity { get; set; }
    }
}
