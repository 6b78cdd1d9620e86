/*
 * Represents one input or output line of a manufacturing order's routing operation, with its
 * columns as properties backed by FieldDictionary. InitChild attaches change handlers. Before an
 * item code is replaced, the line checks its routing keys and deletes the property rows tied to
 * it; after the change, it takes the next free U_IOOprCode. Setting U_InTimeCalc to Yes clears
 * that flag on the other lines of the same operation. Before add or update, SetRatio corrects the
 * ratio and quantity when sibling ratios do not total one, and the order's ChangingFromUdo flag
 * makes the item code handlers skip order-driven changes.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder {
    /// <summary>
    /// Properties without a setter, such as DocEntry and LineId, are read-only here; editable
    /// columns write through the same FieldDictionary entries whose changes the handlers below
    /// react to.
    /// </summary>
    internal class ManufacturingOrderRoutingOperationInputOutput : ChildBeans, IManufacturingOrderRoutingOperationInputOutput {
        public int DocEntry {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        [KeyProperty("U_ItemCode")]
        public string U_MorCode {
            get { return FieldDictionary["U_MorCode"].Value; }
        }

        [KeyProperty("U_Revision")]
        public string U_RevCode {
            get { return FieldDictionary["U_RevCode"].Value; }
        }

        [KeyProperty("U_RtgCode")]
        public string U_RtgCode { get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }

        public int U_RtgOprCode { get { return FieldDictionary["U_RtgOprCode"].Value; }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public string U_OprCode { get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public int U_IOOprCode { get { return FieldDictionary["U_IOOprCode"].Value; }
            set { FieldDictionary["U_IOOprCode"].Value = value; }
        }

        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        [EnumType(new[] { 1, 2 }, new[] { "I", "O" }, 1)]
        public ItemDirection U_Direction { get { return FieldDictionary["U_Direction"].Value; }
            set { FieldDictionary["U_Direction"].Value = value; }
        }

        [EnumType(new[] { 1, 2, 3, 4 }, new[] { "IT", "CP", "SC", "PH" }, 1)]
        public ManufacturingComponentType U_ItemType { get { return FieldDictionary["U_ItemType"].Value; }
            set { FieldDictionary["U_ItemType"].Value = value; }
        }

        public int U_BaseLine { get { return FieldDictionary["U_BaseLine"].Value; }
            set { FieldDictionary["U_BaseLine"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_InTimeCalc { get { return FieldDictionary["U_InTimeCalc"].Value; }
            set { FieldDictionary["U_InTimeCalc"].Value = value; }
        }

        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public double U_Ratio { get { return FieldDictionary["U_Ratio"].Value; }
            set { FieldDictionary["U_Ratio"].Value = value; }
        }

        /// <summary>
        /// Casts BaseUdo to the order interface; the handlers and GetMaxIOOPrCode reach the sibling
        /// collections through it.
        /// </summary>
        private IManufacturingOrder MOR { get { return (IManufacturingOrder)BaseUdo; } }

        /// <summary>
        /// Typed enumerator, so LINQ queries over the order's collection (as in SetRatio) see
        /// IManufacturingOrderRoutingOperationInputOutput items; the non-generic version delegates
        /// here.
        /// </summary>
        public new IEnumerator<IManufacturingOrderRoutingOperationInputOutput> GetEnumerator() {
            return new ChildBeansEnum<IManufacturingOrderRoutingOperationInputOutput>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public ManufacturingOrderRoutingOperationInputOutput(bool master, IUDOBean bean)
            : base(master, bean) {
        }

        public ManufacturingOrderRoutingOperationInputOutput(bool master)
            : base(master) {
        }

        public ManufacturingOrderRoutingOperationInputOutput(ChildBeans beans)
            : base(beans) {
        }

        /// <summary>
        /// Handlers are attached after base initialisation; without this call, none of the item
        /// code or time calculation rules run.
        /// </summary>
        public override void InitChild() {
            base.InitChild();
            ValueChanged += ManufacturingOrderRoutingOperationInputOutput_ValueChanged;
            ValueChanging += ManufacturingOrderRoutingOperationInputOutput_ValueChanging;
        }

        /// <summary>
        /// Only U_ItemCode has a pre-change check; every other property passes with cancel left
        /// false.
        /// </summary>
        private void ManufacturingOrderRoutingOperationInputOutput_ValueChanging(object sender,  PropertyChangingEventArgs eventArgs,  out bool canel) {
            canel = false;
            switch (eventArgs.PropertyName) {
                case "U_ItemCode":
                    ManufacturingOrderRoutingOperationInputOutput_Before_U_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        private void ManufacturingOrderRoutingOperationInputOutput_ValueChanged(object sender, PropertyChangedEventArgs eventArgs) {
            switch (eventArgs.PropertyName) {
                case "U_ItemCode":
                    ManufacturingOrderRoutingOperationInputOutput_U_ItemCodeChanged(sender, eventArgs);
                    break;
                case "U_InTimeCalc":
                    ManufacturingOrderRoutingOperationInputOutput_U_InTimeCalcChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Only a change to Yes does anything; setting No leaves the other lines untouched.
        /// </summary>
        private void ManufacturingOrderRoutingOperationInputOutput_U_InTimeCalcChanged(object sender, EventArgs e) {
            if (U_InTimeCalc == YesNoType.Yes) {
                var mor = BaseUdo as ManufacturingOrder;
                // If the order is already applying its own changes, this handler leaves them
                // alone.
                if (mor.ChangingFromUdo) {
                    return;
                }
                // Raising the flag around the loop marks these writes as order-driven, so the item
                // code handlers skip while it is set.
                mor.ChangingFromUdo = true;
                // Lines match on routing code, routing operation code and operation code, so the
                // loop can include this line. For example, three lines of one operation, with this
                // one set to Yes, end as No, No and Yes on this line.
                foreach (var osp in mor.RoutingOperationInputOutput.Where(p => p.U_RtgCode == this.U_RtgCode
                                                                && p.U_RtgOprCode == this.U_RtgOprCode
                                                                && p.U_OprCode == this.U_OprCode)) {
                    osp.U_InTimeCalc = YesNoType.No;
                }
                // Puts Yes back on this line without raising the change events, since the loop may
                // have just written No to it.
                FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", YesNoType.Yes);
                mor.ChangingFromUdo = false;
            }
        }

        private void ManufacturingOrderRoutingOperationInputOutput_U_ItemCodeChanged(object sender, EventArgs e) {
            // Order-driven item changes keep the existing U_IOOprCode.
            if (((ManufacturingOrder)BaseUdo).ChangingFromUdo)
                return;
            // The new code is one above the highest in the collection. For example, codes 1, 3 and
            // 2 give 4, so this line no longer matches the property rows keyed by its old code.
            U_IOOprCode = GetMaxIOOPrCode() + 1;
            // GetMaxIOOPrCode moved the order collection's current line while scanning; this
            // re-selects the position at CurrentPos.
            SetCurrentLine(CurrentPos);
        }

        /// <summary>
        /// Runs before the new item code is stored, so U_ItemCode still holds the old value here.
        /// </summary>
        private void ManufacturingOrderRoutingOperationInputOutput_Before_U_ItemCodeChanged(object sender, PropertyChangingEventArgs e, out bool cancel) {
            cancel = false;
            if (((ManufacturingOrder)BaseUdo).ChangingFromUdo)
                return;
            // Each missing key sets cancel and throws UDOException. An item code is therefore
            // refused until the routing code, the operation code and a non-zero routing operation
            // code are filled, checked in that order.
            if (String.IsNullOrEmpty(U_RtgCode)) {
                cancel = true;
                throw new UDOException("Please fill U_RtgCode field !!!", "Bill Of Materials");
            }
            if (String.IsNullOrEmpty(U_OprCode)) {
                cancel = true;
                throw new UDOException("Please fill U_OprCode field !!!", "Bill Of Materials");
            }
            if (U_RtgOprCode == 0) {
                cancel = true;
                throw new UDOException("Please fill U_RtgOprCode field !!!", "Bill Of Materials");
            }
            // An empty old item code means the line is being filled for the first time, so there
            // are no property rows to remove.
            if (String.IsNullOrEmpty(U_ItemCode))
                return;
            //delete all properties associated with this routing operation input/output line;
            var toBeDeleted = new List<int>();
            // Selects each property row in turn and collects the indices where all four keys equal
            // this line's.
            for (int i = 0; i < MOR.RoutingOperationInputOutputProperties.Count; i++) {
                MOR.RoutingOperationInputOutputProperties.SetCurrentLine(i);
                if (MOR.RoutingOperationInputOutputProperties.U_RtgCode == U_RtgCode
                    && MOR.RoutingOperationInputOutputProperties.U_RtgOprCode == U_RtgOprCode
                    && MOR.RoutingOperationInputOutputProperties.U_IOOprCode == U_IOOprCode
                    && MOR.RoutingOperationInputOutputProperties.U_OprCode == U_OprCode)
                    toBeDeleted.Add(i);
            }
            // Deleting from the highest index down keeps the lower indices valid; for example,
            // matches at 1 and 4 are removed as 4, then 1.
            toBeDeleted.Reverse();
            foreach (int i in toBeDeleted)
                MOR.RoutingOperationInputOutputProperties.DelRowAtPos(i);
            // The base line link belonged to the old item and is cleared.
            U_BaseLine = 0;
        }

        /// <summary>
        /// Reads every line's U_IOOprCode by moving the collection's current line; with no lines,
        /// Max on the empty list throws InvalidOperationException.
        /// </summary>
        private int GetMaxIOOPrCode() {
            var list = new List<int>();
            for (int i = 0; i < MOR.RoutingOperationInputOutput.Count; i++) {
                MOR.RoutingOperationInputOutput.SetCurrentLine(i);
                list.Add(MOR.RoutingOperationInputOutput.U_IOOprCode);
            }
            return list.Max();
        }

        /// <summary>
        /// A line counts as filled only once it has an item code; SetRatio ignores unfilled
        /// siblings.
        /// </summary>
        public override bool IsRowFilled() {
            return !String.IsNullOrEmpty(U_ItemCode);
        }

        /// <summary>
        /// SetRatio runs on both add and update before the base checks, so ratios and quantities
        /// are corrected before saving.
        /// </summary>
        public override bool BeforeAdd() {
            SetRatio();
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate() {
            SetRatio();
            return base.BeforeUpdate();
        }

        private void SetRatio() {
            var mor = BaseUdo as IManufacturingOrder;
            // Siblings are filled lines sharing this line's routing code, item type and base line;
            // their ratios are expected to add up to one.
            var siblings = mor.RoutingOperationInputOutput.Where(q => (q as ManufacturingOrderRoutingOperationInputOutput).IsRowFilled()
                                                                && q.U_RtgCode == U_RtgCode
                                                                && q.U_ItemType == U_ItemType
                                                                && q.U_BaseLine == U_BaseLine);
            if (siblings.Count() == 0)
                return;
            decimal minQuantityValue = ItemUtils.GetMinQuantityValue(Token);
            // The sum is rounded to the quantity precision from ItemUtils before it is compared.
            decimal sumRatio = Math.Round(siblings.Sum(x => (decimal)x.U_Ratio), ItemUtils.GetQuantity_Precision(Token));
            // Sums within one plus or minus the minimum quantity value are accepted unchanged.
            decimal minValue = Decimal.One - minQuantityValue;
            decimal maxValue = Decimal.One + minQuantityValue;
            if (sumRatio < minValue || sumRatio > maxValue) {
                decimal quantity = 0;
                // This line takes whatever the rest leave: sumRatio minus this line's ratio is the
                // others' share. For example, siblings at 0.5 and 0.3 with this line at 0.4 sum to
                // 1.2, the others to 0.8, so Ratio becomes 0.2.
                decimal Ratio = Decimal.One - (sumRatio - (decimal)U_Ratio);
                // The remainder exceeds 1 only when the other lines sum to less than 0. It is below 0
                // when they sum to over 1, e.g. 1.3 gives -0.3, clamped to a ratio and quantity of 0.
                if (Ratio > 1) {
                    Ratio = 1;
                }
                if (Ratio < 0) {
                    Ratio = 0;
                }
                // Quantity is the ratio's share of the order's full component quantity for this
                // item type and base line; a zero ratio leaves the quantity at 0 without that
                // call.
                if (Ratio > 0)
                    quantity = Ratio * (decimal)mor.GetFullQuantityOfMOComponent(U_ItemType.ToString(), U_BaseLine);
                U_Ratio = (double)Ratio;
                U_Quantity = (double)quantity;
            }
        }
    }
}
