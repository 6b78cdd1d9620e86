using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications
    {
        /// <summary>
        /// Start Production Order?
        /// </summary>
        /// <remarks>
        /// Corresponding database field U_ProdOrders<br/>
        /// Default value: "N"
        /// </remarks>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_ProdOrders
        {
            // The stored value is unboxed straight to YesNoType, so the entry must already hold
            // that enum or its underlying integer. A null entry throws rather than falling back to
            // No, because [DefaultValue] only describes the default and never sets it.
            get => (YesNoType)FieldDictionary["U_ProdOrders"].Value;
            set => FieldDictionary["U_ProdOrders"].Value = value;
        }

        public event System.EventHandler U_ShipDocChanged;

        /// <summary>
        /// Create sales delivery
        /// </summary>
        /// <remarks>
        /// Corresponding database field U_ShipDoc<br/>
        /// Default value: "N"
        /// </remarks>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_ShipDoc
        {
            // Same unboxing rule as U_ProdOrders.
            get => (YesNoType)FieldDictionary["U_ShipDoc"].Value;
            set => FieldDictionary["U_ShipDoc"].Value = value;
        }

        public event System.EventHandler U_PickListsChanged;

        /// <summary>
        /// Create Pick List
        /// </summary>
        /// <remarks>
        /// Corresponding database field U_PickLists<br/>
        /// Default value: "N"
        /// </remarks>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_PickLists
        {
            // Same unboxing rule as U_ProdOrders.
            get => (YesNoType)FieldDictionary["U_PickLists"].Value;
            set => FieldDictionary["U_PickLists"].Value = value;
        }
    }
}
