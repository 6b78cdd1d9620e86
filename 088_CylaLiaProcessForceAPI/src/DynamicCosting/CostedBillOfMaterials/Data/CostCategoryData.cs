/*
 * Carries one cost category row as plain values set through the constructor, with the active and
 * default flags kept as strings rather than booleans.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class CostCategoryData
    {
        public int RowNo { get; set; }
        public string Code { get; set; }
        public string CostCode { get; set; }
        public string CostName { get; set; }
        public string Active { get; set; }
        public string Default { get; set; }

        /// <summary>
        /// Stores each argument as given, without checks; isActive and isDefault go into Active and
        /// Default.
        /// </summary>
        public CostCategoryData(int rowNo, string code, string costCode, string costName, string isActive, string isDefault)
        {
            RowNo = rowNo;
            Code = code;
            CostCode = costCode;
            CostName = costName;
            Active = isActive;
            Default = isDefault;
        }
    }
}
