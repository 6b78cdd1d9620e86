/*
 * Holds one row of a costed bill of materials. It has its own GUID, a ParentGuid that can refer to
 * another row's GUID, display flags, item details, a quantity, and a CostingData block whose
 * TcTotal is reported as TotalValue.
 */
using System;

using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal class BaseData
    {
        public int SortKey { get; set; }

        public bool IsCollapsed { get; set; }

        public bool IsHidden { get; set; }

        public string Guid { get; set; }

        public string ParentGuid { get; set; }

        public int Sequence { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string RevisionCode { get; set; }

        public string WarehouseCode { get; set; }

        public double Quantity { get; set; }

        public CostingData Costing { get; set; }

        public double TotalValue
        {
            get
            {
                // Costing has a public setter and may be set to null; in that case the total is 0
                // instead of throwing.
                if (Costing == null)
                    return 0;

                return Costing.TcTotal;
            }
        }

        public BaseData()
        {
            SortKey = 10000;

            IsCollapsed = false;
            IsHidden = false;

            // A fresh GUID is made for each instance, including those built by the second
            // constructor, which chains here first.
            Guid = System.Guid.NewGuid().ToString();
            ParentGuid = "";

            Sequence = 0;

            ItemCode = "";
            ItemName = "";
            RevisionCode = "";
            WarehouseCode = "";
            Quantity = 0.0;

            Costing = new CostingData();
        }

        public BaseData(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity)
        : this()
        {
            // These assignments run after this(), so defaults such as SortKey 10000 and an empty
            // ItemName stay in place unless they are set later.
            ParentGuid = parentGuid;
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
        }
    }
}
