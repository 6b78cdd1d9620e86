/*
 * Presents one row of a manufacturing order's routing-operation input/output property table as
 * typed properties backed by FieldDictionary, and guards and fills the row when its property code
 * changes. InitChild hooks the base ValueChanging and ValueChanged events so that a U_PrpCode edit
 * first checks the order's rows for a duplicate and then, once accepted, copies remarks and
 * matching user-defined fields from the property definition document. Both handlers do nothing
 * while the parent order reports ChangingFromUdo. Enumeration yields typed rows through
 * ChildBeansEnum.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal class ManufacturingOrderRoutingOperationInputOutputProperties : ChildBeans, IManufacturingOrderRoutingOperationInputOutputProperties
    {
        /// <summary>
        /// Each property reads, and where it has a setter writes, the FieldDictionary entry of the
        /// same name, so the dictionary keys must match these strings exactly.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } }
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        [KeyProperty("U_ItemCode")]
        public string U_MorCode { get { return FieldDictionary["U_MorCode"].Value; } }
        [KeyProperty("U_Revision")]
        public string U_RevCode { get { return FieldDictionary["U_RevCode"].Value; } }
        [KeyProperty("U_RtgCode")]
        public string U_RtgCode { get { return FieldDictionary["U_RtgCode"].Value; } set { FieldDictionary["U_RtgCode"].Value = value; } }
        public int U_RtgOprCode { get { return FieldDictionary["U_RtgOprCode"].Value; } set { FieldDictionary["U_RtgOprCode"].Value = value; } }
        public string U_OprCode { get { return FieldDictionary["U_OprCode"].Value; } set { FieldDictionary["U_OprCode"].Value = value; } }
        public int U_IOOprCode { get { return FieldDictionary["U_IOOprCode"].Value; } set { FieldDictionary["U_IOOprCode"].Value = value; } }
        public string U_PrpCode { get { return FieldDictionary["U_PrpCode"].Value; } set { FieldDictionary["U_PrpCode"].Value = value; } }
        /// <summary>
        /// The attribute pairs the codes 1 to 7 with the strings by position, so code 3 pairs with
        /// GT and code 7 with BT.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7 }, new string[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" }, 1)]
        public ConditionType U_PrpConType { get { return FieldDictionary["U_PrpConType"].Value; } set { FieldDictionary["U_PrpConType"].Value = value; } }
        public double U_PrpConValue { get { return FieldDictionary["U_PrpConValue"].Value; } set { FieldDictionary["U_PrpConValue"].Value = value; } }
        public double U_PrpConValueTo { get { return FieldDictionary["U_PrpConValueTo"].Value; } set { FieldDictionary["U_PrpConValueTo"].Value = value; } }
        public string U_UnitOfMeasure { get { return FieldDictionary["U_UnitOfMeasure"].Value; } set { FieldDictionary["U_UnitOfMeasure"].Value = value; } }
        public string U_WordCode { get { return FieldDictionary["U_WordCode"].Value; } set { FieldDictionary["U_WordCode"].Value = value; } }

        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }


        /// <summary>
        /// The cast throws InvalidCastException if BaseUdo is not an IManufacturingOrder.
        /// </summary>
        private IManufacturingOrder MOR { get { return (IManufacturingOrder)this.BaseUdo; } }
        /// <summary>
        /// Hides the base enumerator so foreach over this collection yields typed rows; the
        /// non-generic enumerator below routes to it.
        /// </summary>
        public new IEnumerator<IManufacturingOrderRoutingOperationInputOutputProperties> GetEnumerator() { return new ChildBeansEnum<IManufacturingOrderRoutingOperationInputOutputProperties>(this); }
        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public ManufacturingOrderRoutingOperationInputOutputProperties(bool master, IUDOBean bean) : base(master, bean) { }

        public override void InitChild()
        {
            base.InitChild();
            // Only U_PrpCode is routed to a handler; any other property leaves cancel false and
            // the change goes ahead.
            this.ValueChanging += (object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool canel) =>
            {
                canel = false;
                switch (eventArgs.PropertyName)
                {
                    case "U_PrpCode":
                        this.ManufacturingOrderRoutingOperationInputOutputProperties_Before_U_PrpCodeChanged(sender, eventArgs, out canel);
                        break;
                }
            };
            this.ValueChanged += (sender, eventArgs) =>
            {
                switch (eventArgs.PropertyName)
                {
                    case "U_PrpCode":
                        this.ManufacturingOrderRoutingOperationInputOutputProperties_U_PrpCodeChanged(sender, eventArgs);
                        break;
                }
            };

        }

        public ManufacturingOrderRoutingOperationInputOutputProperties(bool master) : base(master)
        {
        }
        public ManufacturingOrderRoutingOperationInputOutputProperties(ChildBeans beans) : base(beans)
        {

        }
        private void ManufacturingOrderRoutingOperationInputOutputProperties_Before_U_PrpCodeChanged(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            // Values the order writes itself are not checked for duplicates.
            if ((this.MOR as ManufacturingOrder).ChangingFromUdo)
                return;
            // Clearing the code is always allowed, since an empty code cannot duplicate a
            // property.
            if (eventArgs.NewValue.ToString() == string.Empty)
                return;
            // The query is deferred, so the rows are scanned only at Count(), after the master's
            // current value has been set to this row's position. A row counts as a duplicate only
            // when the code, U_RtgOprCode and U_IOOprCode all match: code P under IO operation 10
            // and under 20 are both allowed, but a second P under 10 gives a count of 1.
            IEnumerable<int> duplicates = this.MOR.RoutingOperationInputOutputProperties.Where(p => { return p.U_PrpCode == eventArgs.NewValue.ToString() && p.U_RtgOprCode == this.U_RtgOprCode && p.U_IOOprCode == this.U_IOOprCode; }).Select((p) => { return 1; });
            this.MasterBean.CurrentValue = this.CurrentPos;
            if (duplicates.Count() != 0)
            {
                cancel = true;
                // The exception aborts the assignment, so the duplicate code never reaches the
                // row.
                throw new UDOException("This_property_is_already_added", "MOR");
            }

        }
        private void ManufacturingOrderRoutingOperationInputOutputProperties_U_PrpCodeChanged(object sender, EventArgs e)
        {
            if ((this.BaseUdo as ManufacturingOrder).ChangingFromUdo)
                return;
            // A fresh property document is loaded by the new code so its defaults can be copied
            // onto this row.
            IOperationInOutProperty opInOut = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.InOutProperty) as IOperationInOutProperty;

            opInOut.GetByOprPrpCode(this.U_PrpCode);
            this.U_Remarks = opInOut.U_Remarks;
            // Only user-defined fields that exist on both the property document and this row are
            // copied; names missing here are skipped.
            foreach (string name in opInOut.UDFItems.getUDFNames())
            {
                try
                {
                    if (this.UDFItems.getUDFNames().Contains(name))
                        this.UDFItems.Item(name).Value = opInOut.UDFItems.Item(name).Value;

                }
                catch { }

            }
        }
        /// <summary>
        /// Builds a one-line summary of the routing keys, property code and filled state.
        /// </summary>
        public override string ToString()
        {
            string fieldsValues = string.Format("Rtg={0}, U_IOoprCode={1}, U_prp={2},rtgopr={3},oprcod={4},isrowfiled={5}", this.U_RtgCode, this.U_IOOprCode.ToString(), this.U_PrpCode, this.U_RtgOprCode.ToString(), this.U_OprCode, this.IsRowFilled());
            return fieldsValues;
        }
        /// <summary>
        /// A row is filled only when U_PrpCode is neither null nor empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(this.U_PrpCode);
        }
    }
}
