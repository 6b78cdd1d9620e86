/*
 * Exposes barcode, quantity, variance, target, project and supplier fields of a counting line by
 * forwarding each property to the inventorycountingline object. This class keeps no values of its
 * own, and every read or write goes straight through without caching or checks.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class InventoryCountingLineSap : BaseCOMBridge, InventoryCountingLine
    {
        #region Public Methods and Operators

        public string BarCode { get => inventorycountingline.BarCode; set => inventorycountingline.BarCode = value; }
        /// <summary>
        /// UoMCountedQuantity and CountedQuantity are set separately here; any link between them is
        /// left to inventorycountingline.
        /// </summary>
        public double UoMCountedQuantity { get => inventorycountingline.UoMCountedQuantity; set => inventorycountingline.UoMCountedQuantity = value; }
        /// <summary>
        /// These properties have getters only, so ItemsPerUnit, Variance, VariancePercentage,
        /// VisualOrder and the Target values cannot be assigned through this class.
        /// </summary>
        public double ItemsPerUnit => inventorycountingline.ItemsPerUnit;
        public double CountedQuantity { get => inventorycountingline.CountedQuantity; set => inventorycountingline.CountedQuantity = value; }
        public double Variance => inventorycountingline.Variance;
        public double VariancePercentage => inventorycountingline.VariancePercentage;
        public int VisualOrder => inventorycountingline.VisualOrder;
        public int TargetEntry => inventorycountingline.TargetEntry;
        public int TargetLine => inventorycountingline.TargetLine;
        public int TargetType => inventorycountingline.TargetType;
        public string TargetReference => inventorycountingline.TargetReference;
        public string ProjectCode { get => inventorycountingline.ProjectCode; set => inventorycountingline.ProjectCode = value; }
        public int Manufacturer { get => inventorycountingline.Manufacturer; set => inventorycountingline.Manufacturer = value; }
        public string SupplierCatalogNo { get => inventorycountingline.SupplierCatalogNo; set => inventorycountingline.SupplierCatalogNo = value; }

        #endregion
    }
}
