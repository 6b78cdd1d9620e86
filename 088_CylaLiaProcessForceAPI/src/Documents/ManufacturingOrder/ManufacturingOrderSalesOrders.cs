/*
 * Wraps one row of a manufacturing order's linked sales order lines as typed properties over a
 * shared field dictionary, while the base child-bean class supplies row positioning and storage.
 * InitChild registers a row-number mapping and three extra data-source columns around the base
 * initialization. IsRowFilled decides whether the current row counts as complete. Clone empties
 * the collection by deleting every row from the last one back.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [Log]
    class ManufacturingOrderSalesOrders : ChildBeans, IManufacturingOrderSalesOrders
    {
        #region[Fields]
        public int DocEntry => FieldDictionary["DocEntry"].Value;
        public int LineId => FieldDictionary["LineId"].Value;
        public int VisOrder => FieldDictionary["VisOrder"].Value;
        public string Object => FieldDictionary["Object"].Value;
        /// <summary>
        /// Each settable property reads and writes the dictionary entry under its own name, so that
        /// string key is the only link between the property and its column.
        /// </summary>
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_DocEntry { get => FieldDictionary["U_DocEntry"].Value; set => FieldDictionary["U_DocEntry"].Value = value; }
        public string U_DocNo { get => FieldDictionary["U_DocNo"].Value; set => FieldDictionary["U_DocNo"].Value = value; }
        public int U_LineNo { get => FieldDictionary["U_LineNo"].Value; set => FieldDictionary["U_LineNo"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_ItemName { get => FieldDictionary["U_ItemName"].Value; set => FieldDictionary["U_ItemName"].Value = value; }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        /// <summary>
        /// The enum attribute pairs values 1 and 2 with the stored codes "Y" and "N", and the
        /// default attribute declares No.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_IsViaMRP { get => FieldDictionary["U_IsViaMRP"].Value; set => FieldDictionary["U_IsViaMRP"].Value = value; }
        /// <summary>
        /// Row number is one-based: a CurrentPos of 0 yields "1".
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();
        #region[UDS]
        /// <summary>
        /// These properties are backed by the declarations that InitChild adds.
        /// </summary>
        public string LineNum2 { get => FieldDictionary["LineNum2"].Value; set => FieldDictionary["LineNum2"].Value = value; }
        public double InventoryQuantityUDS { get => FieldDictionary["InventoryQuantityUDS"].Value; set => FieldDictionary["InventoryQuantityUDS"].Value = value; }
        public string LinkedFromMRPUDS { get => FieldDictionary["LinkedFromMRPUDS"].Value; set => FieldDictionary["LinkedFromMRPUDS"].Value = value; }

        #endregion
        #endregion
        public IEnumerator<IManufacturingOrderSalesOrders> GetEnumerator()
        {
            // Passes this instance itself, so the enumerator walks the rows held by this object.
            return new ChildBeansEnum<IManufacturingOrderSalesOrders>(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ManufacturingOrderSalesOrders(bool master)
           : base(master) { }
        public ManufacturingOrderSalesOrders(ChildBeans childBeans)
            : base(childBeans) { }
        public ManufacturingOrderSalesOrders(bool master, IUDOBean masterbean)
            : base(master, masterbean) { }

        public override void InitChild()
        {
            // Added before base.InitChild so the mapping is already in place when base
            // initialization runs.
            List_DynamicFields.Add("DS_RowNo", "MOR6_RowNo");
            base.InitChild();

            #region[UDS]
            // Each declaration pairs a property name with a data-source id and the value type.
            API.Core.Structures.UDSDeclaration LineNum2 = new UDSDeclaration("LineNum2", "MOR6_Ln", typeof(string));
            UDSDeclaration.Add(LineNum2);
            API.Core.Structures.UDSDeclaration InventoryQuantityUDS = new UDSDeclaration("InventoryQuantityUDS", "invQTYDS", typeof(double));
            UDSDeclaration.Add(InventoryQuantityUDS);
            API.Core.Structures.UDSDeclaration LinkedFromMRPUDS = new UDSDeclaration("LinkedFromMRPUDS", "lnkMRPDS", typeof(string));
            UDSDeclaration.Add(LinkedFromMRPUDS);
            #endregion
        }

        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_DocNo) && U_DocEntry > 0 && U_LineNo >= 0 && !string.IsNullOrEmpty(U_ItemCode);
        }

        internal override void Clone()
        {
            // Counting down keeps each remaining index valid while rows are removed.
            for (int i = Count - 1; i >= 0; i--)
            {
                DelRowAtPos(i);
            }
        }
    }
}
