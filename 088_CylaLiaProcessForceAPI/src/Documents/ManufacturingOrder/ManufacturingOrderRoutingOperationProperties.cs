/*
 * Represents one property requirement attached to a routing operation on a manufacturing order, as
 * a child row whose fields are read and written through the inherited FieldDictionary. InitChild
 * subscribes two handlers that react only to changes of U_PrpCode. Before the change, the new code
 * is rejected if the parent order already has a row with that code for the same U_RtgOprCode.
 * After the change, the matching operation property document is loaded, and its remarks and shared
 * UDF values are copied into this row. Both handlers do nothing while the parent's ChangingFromUdo
 * flag is set.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Implementation of IManufacturingOrderRoutingOperationProperties 
    /// </summary>
    internal class ManufacturingOrderRoutingOperationProperties : ChildBeans, IManufacturingOrderRoutingOperationProperties
    {
        #region Properties

        /// <summary>
        /// Read-only here: there is no setter, so the value can only come from the row's own data.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;

        public int LineId => FieldDictionary["LineId"].Value;

        public int VisOrder => FieldDictionary["VisOrder"].Value;

        public string Object => FieldDictionary["Object"].Value;

        /// <summary>
        /// Unlike the identifiers above, LogInst can be written through this interface.
        /// </summary>
        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;

            set => FieldDictionary["LogInst"].Value = value;
        }

        /// <summary>
        /// MOR Code
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_MorCode => FieldDictionary["U_MorCode"].Value;

        /// <summary>
        /// Revision Code
        /// </summary>
        [KeyProperty("U_Revision")]
        public string U_RevCode => FieldDictionary["U_RevCode"].Value;

        /// <summary>
        /// The attribute argument matches the field name here, whereas the two key properties above
        /// pass U_ItemCode and U_Revision for fields named U_MorCode and U_RevCode.
        /// </summary>
        [KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            get => FieldDictionary["U_RtgCode"].Value;

            set => FieldDictionary["U_RtgCode"].Value = value;
        }

        /// <summary>
        /// Together with U_PrpCode, this forms the pair that the duplicate check compares.
        /// </summary>
        public int U_RtgOprCode
        {
            get => FieldDictionary["U_RtgOprCode"].Value;

            set => FieldDictionary["U_RtgOprCode"].Value = value;
        }

        /// <summary>
        /// Operation Code
        /// </summary>
        public string U_OprCode
        {
            get => FieldDictionary["U_OprCode"].Value;

            set => FieldDictionary["U_OprCode"].Value = value;
        }

        /// <summary>
        /// Property Code
        /// </summary>
        public string U_PrpCode
        {
            get => FieldDictionary["U_PrpCode"].Value;

            set => FieldDictionary["U_PrpCode"].Value = value;
        }

        /// <summary>
        /// Condition Type
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7 }, new string[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" }, 1)]
        public ConditionType U_PrpConType
        {
            get => FieldDictionary["U_PrpConType"].Value;

            set => FieldDictionary["U_PrpConType"].Value = value;
        }

        /// <summary>
        /// Condition Value
        /// </summary>
        public double U_PrpConValue
        {
            get => FieldDictionary["U_PrpConValue"].Value;

            set => FieldDictionary["U_PrpConValue"].Value = value;
        }

        /// <summary>
        /// Condition Value To
        /// </summary>
        public double U_PrpConValueTo
        {
            get => FieldDictionary["U_PrpConValueTo"].Value;

            set => FieldDictionary["U_PrpConValueTo"].Value = value;
        }

        public string U_UnitOfMeasure
        {
            get => FieldDictionary["U_UnitOfMeasure"].Value;

            set => FieldDictionary["U_UnitOfMeasure"].Value = value;
        }

        public string U_WordCode
        {
            get => FieldDictionary["U_WordCode"].Value;

            set => FieldDictionary["U_WordCode"].Value = value;
        }

        /// <summary>
        /// Whenever U_PrpCode changes outside a ChangingFromUdo pass, the remarks of the looked-up
        /// operation property overwrite this value.
        /// </summary>
        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;

            set => FieldDictionary["U_Remarks"].Value = value;
        }

        #endregion Properties

        /// <summary>
        /// Parent BO
        /// </summary>
        private IManufacturingOrder MOR => (IManufacturingOrder)BaseUdo;

        #region Events

        /// <summary>
        /// Event fired when value of Prpertyis changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="eventArgs">Event Arguments</param>
        /// <param name="canel">true value will cancel changes</param>
        private void ManufacturingOrderRoutingOperationProperties_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // Defaults to not cancelled, so changes to any other field pass through unchecked.
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    ManufacturingOrderRoutingOperationProperties_Before_U_PrpCodeChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        /// <summary>
        /// Event fired when value of propert is changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="eventArgs">Event Arguments</param>
        private void ManufacturingOrderRoutingOperationProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only U_PrpCode has post-change handling; every other field change is ignored.
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    ManufacturingOrderRoutingOperationProperties_U_PrpCodeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Event fired when property is changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="eventargs">Event Arguments</param>
        /// <param name="cancel">true value will cancel changes</param>
        private void ManufacturingOrderRoutingOperationProperties_Before_U_PrpCodeChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            // The cast requires the parent to be the concrete ManufacturingOrder, not just any
            // IManufacturingOrder.
            if (((ManufacturingOrder)MOR).ChangingFromUdo)
                return;
            // Counts the parent's rows with the same property code and the same routing operation
            // code. For example, with rows (opr 10, P1) and (opr 20, P1), setting P1 on a row for
            // opr 10 gives 1 and is rejected, while opr 30 gives 0. NewValue must be non-null for
            // ToString.
            var count = MOR.RoutingOperationProperties.Where(p => p.U_PrpCode == eventargs.NewValue.ToString() && p.U_RtgOprCode == U_RtgOprCode).Select(p => 1).Count();
            if (count != 0)
            {
                // Cancel is set before the throw, so the change is both flagged as cancelled and
                // reported as a UDOException carrying the message key and the "MOR" argument.
                cancel = true;
                throw new UDOException("This_property_is_already_added", "MOR");
            }
        }

        /// <summary>
        /// Event fired when property of child document is changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Arguments</param>
        private void ManufacturingOrderRoutingOperationProperties_U_PrpCodeChanged(object sender, EventArgs e)
        {
            if (((ManufacturingOrder)BaseUdo).ChangingFromUdo)
                return;
            // A separate OperationProperty document is created under this row's Token and used
            // only to read the values to copy.
            IOperationProperty OprProp = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationProperty);
            OprProp.GetByOprPrpCode(U_PrpCode);
            // Runs after the new code is stored, so any remarks the user typed earlier are
            // replaced.
            U_Remarks = OprProp.U_OprPrpRemarks;
            // UDF values are copied only when a name exists on both objects. Failures are
            // swallowed per item, so one bad field does not stop the remaining ones.
            foreach (string item in OprProp.UDFItems.getUDFNames())
            {
                try
                {
                    if (UDFItems.getUDFNames().Contains(item))
                        UDFItems.Item(item).Value = OprProp.UDFItems.Item(item).Value;
                }
                catch { }
            }
        }

        #endregion Events

        #region Interface methods

        public IEnumerator<IManufacturingOrderRoutingOperationProperties> GetEnumerator()
        {
            // Enumeration is delegated to ChildBeansEnum wrapping this collection object.
            return new ChildBeansEnum<IManufacturingOrderRoutingOperationProperties>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator returns the same enumerator as the generic one.
            return GetEnumerator();
        }

        #endregion Interface methods

        #region Inherited methods

        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a property code; values in other fields
            // alone do not make it filled.
            return !string.IsNullOrEmpty(U_PrpCode);
        }

        #endregion Inherited methods

        #region Inizialization

        public ManufacturingOrderRoutingOperationProperties(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public ManufacturingOrderRoutingOperationProperties(bool master) : base(master)
        {
        }

        public ManufacturingOrderRoutingOperationProperties(ChildBeans beans) : base(beans)
        {
        }

        public override void InitChild()
        {
            // The base initialization runs first, then the handlers are subscribed, so neither the
            // duplicate check nor the copying takes effect before InitChild is called.
            base.InitChild();
            ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(ManufacturingOrderRoutingOperationProperties_ValueChanged);
            ValueChanging += ManufacturingOrderRoutingOperationProperties_ValueChanging;
        }

        #endregion Inizialization
    }
}
