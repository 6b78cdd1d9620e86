/*
 * Holds the rows of resource properties attached to a manufacturing order's routing operation
 * resources, reading and writing each column through the base class's FieldDictionary. InitChild
 * subscribes the class to its own ValueChanging and ValueChanged events, and both handlers act
 * only on U_PrpCode. Before a new code is accepted, the owning order's rows are checked for a
 * duplicate with the same operation and resource. After the code changes, the matching resource
 * property is loaded and its remarks and shared user-defined fields are copied onto the row. Both
 * steps do nothing while the owning order's ChangingFromUdo flag is set.
 */
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Each instance is a ChildBeans collection whose current row is read and written by the
    /// properties below, and it enumerates itself as the typed interface.
    /// </summary>
    internal class ManufacturingOrderRoutingOperationResourceProperties : Core.ChildBeans, IManufacturingOrderRoutingOperationResourceProperties
    {
        #region Standard Properties

        /// <summary>
        /// The standard fields up to VisOrder have getters only, so callers can read them but not
        /// assign them.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        #endregion Standard Properties

        #region User Properties

        [CylaLia.Core.DI.Attributes.KeyProperty("U_ItemCode")]
        public string U_MorCode
        {
            get { return FieldDictionary["U_MorCode"].Value; }
        }

        [CylaLia.Core.DI.Attributes.KeyProperty("U_Revision")]
        public string U_RevCode
        {
            get { return FieldDictionary["U_RevCode"].Value; }
        }

        [CylaLia.Core.DI.Attributes.KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }

        public int U_RtgOprCode
        {
            get { return FieldDictionary["U_RtgOprCode"].Value; }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public string U_OprCode
        {
            get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public string U_PrpCode
        {
            get { return FieldDictionary["U_PrpCode"].Value; }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }

        /// <summary>
        /// Pairs each integer value of ConditionType with the code in the same position of the
        /// second array, for example 3 with "GT" and 7 with "BT".
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(
   new int[] { 1, 2, 3, 4, 5, 6, 7 },
   new string[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" },
   1)]
        public ConditionType U_PrpConType
        {
            get { return FieldDictionary["U_PrpConType"].Value; }
            set { FieldDictionary["U_PrpConType"].Value = value; }
        }

        public double U_PrpConValue
        {
            get { return FieldDictionary["U_PrpConValue"].Value; }
            set { FieldDictionary["U_PrpConValue"].Value = value; }
        }

        public double U_PrpConValueTo
        {
            get { return FieldDictionary["U_PrpConValueTo"].Value; }
            set { FieldDictionary["U_PrpConValueTo"].Value = value; }
        }

        public string U_UnitOfMeasure
        {
            get { return FieldDictionary["U_UnitOfMeasure"].Value; }
            set { FieldDictionary["U_UnitOfMeasure"].Value = value; }
        }

        public int U_RtOpRscCode
        {
            get { return FieldDictionary["U_RtOpRscCode"].Value; }
            set { FieldDictionary["U_RtOpRscCode"].Value = value; }
        }

        public string U_WordCode
        {
            get { return FieldDictionary["U_WordCode"].Value; }
            set { FieldDictionary["U_WordCode"].Value = value; }
        }

        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        #endregion User Properties

        /// <summary>
        /// Casts BaseUdo to the order interface, so a base object of any other type makes this
        /// getter throw an InvalidCastException.
        /// </summary>
        private IManufacturingOrder MOR
        {
            get { return (IManufacturingOrder)BaseUdo; }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach yields the typed row interface through
        /// ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IManufacturingOrderRoutingOperationResourceProperties> GetEnumerator()
        {
            return new Core.ChildBeansEnum<IManufacturingOrderRoutingOperationResourceProperties>(this);
        }

        /// <summary>
        /// Makes the non-generic enumerator return the same typed enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }



        /// <summary>
        /// Each of the three constructors passes its arguments to the matching ChildBeans
        /// constructor and adds nothing of its own.
        /// </summary>
        public ManufacturingOrderRoutingOperationResourceProperties(bool master, Core.IUDOBean bean) : base(master, bean)
        {
        }

        public ManufacturingOrderRoutingOperationResourceProperties(bool master) : base(master)
        {
        }

        public ManufacturingOrderRoutingOperationResourceProperties(Core.ChildBeans beans) : base(beans)
        {
        }

        /// <summary>
        /// Base initialisation runs before the two handlers are attached.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            this.ValueChanged += ManufacturingOrderRoutingOperationResourceProperties_ValueChanged;
            this.ValueChanging += ManufacturingOrderRoutingOperationResourceProperties_ValueChanging;
        }

        /// <summary>
        /// Cancel starts as false, so a change to any property other than U_PrpCode is always
        /// allowed.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResourceProperties_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;

            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    ManufacturingOrderRoutingOperationResourceProperties_Before_U_PrpCodeChanged(sender, eventArgs, out canel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes only U_PrpCode changes to the follow-up logic; any other property is ignored.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResourceProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    ManufacturingOrderRoutingOperationResourceProperties_U_PrpCodeChanged(sender, eventArgs);
                    break;

                default:
                    break;
            }
        }

        private void ManufacturingOrderRoutingOperationResourceProperties_U_PrpCodeChanged(object sender, EventArgs e)
        {
            // While ChangingFromUdo is set, nothing is looked up or copied, so the values loaded
            // into the row are not overwritten.
            if ((BaseUdo as ManufacturingOrder).ChangingFromUdo)
                return;

            // The resource property document is created with this row's Token, so the lookup uses
            // the same connection context.
            var resourceProperty = Core.Factory.UdoFactoryClass.CreateDocument(this.Token, Core.ObjectTypes.ResourceProperty) as IResourceProperty;

            resourceProperty.GetByRscPrpCode(this.U_PrpCode);
            // Remarks are overwritten with the resource property's remarks each time the code
            // changes, which replaces any text that was already on the row.
            this.U_Remarks = resourceProperty.U_RscPrpRemarks;

            // Copies only the user-defined fields whose names exist on both objects, and an error
            // on one field is swallowed so the remaining fields are still copied.
            foreach (var udfName in resourceProperty.UDFItems.getUDFNames())
            {
                try
                {
                    if (UDFItems.getUDFNames().Contains(udfName))
                        UDFItems.Item(udfName).Value = resourceProperty.UDFItems.Item(udfName).Value;
                }
                catch { }
            }
        }

        private void ManufacturingOrderRoutingOperationResourceProperties_Before_U_PrpCodeChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            // Follows the same rule as the after-change handler, so rows loaded while
            // ChangingFromUdo is set are never rejected as duplicates.
            if ((MOR as ManufacturingOrder).ChangingFromUdo)
                return;

            // A row counts as a duplicate when it has the new code, the same U_RtgOprCode and the
            // same U_RtOpRscCode. For example, if a row already has code P1 for operation 10 and
            // resource 2, setting another row for operation 10 and resource 2 to P1 throws, while
            // P1 for resource 3 is allowed.
            if (MOR.RoutingOperationResourceProperties
                            .Where(p => p.U_PrpCode == eventargs.NewValue.ToString() && p.U_RtgOprCode == U_RtgOprCode && p.U_RtOpRscCode == U_RtOpRscCode) //check only this settings
                            .Select(p => 1).Count() > 0)
            {
                // The throw stops the change, so the caller receives a UDOException rather than
                // reading the cancel flag.
                cancel = true;
                throw new Core.UDOException("This_property_is_already_added", "MOR");
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a resource property code, so rows with an
            // empty or null code are treated as unfilled.
            return !string.IsNullOrEmpty(U_PrpCode);
        }
    }
}
