/*
 * Holds one child row that ties an operation code to a property code, with a condition type, a
 * value range, a unit, remarks and user-defined fields. Every property reads or writes a named
 * entry in the inherited FieldDictionary. InitChild hooks a ValueChanged handler, so setting
 * U_PrpCode calls OnPrpCodeChanged. That method loads the matching operation property document and
 * copies its remarks and shared user-defined fields into this row. IsRowFilled counts a row as
 * filled only when U_PrpCode is non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal class RoutingOperationProperties : ChildBeans, IRoutingOperationProperties
    {
        #region Properties


        public string Code
        {
            get { return this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = value; }
        }


        /// <summary>
        /// Read-only here and marked as the key property, so it can only be changed through
        /// FieldDictionary.
        /// </summary>
        [KeyProperty("U_RtgCode")]
        public string U_RtgCode => (string)this.FieldDictionary["U_RtgCode"].Value;

        public int U_RtgOprCode
        {
            get => (int)this.FieldDictionary["U_RtgOprCode"].Value;
            set => this.FieldDictionary["U_RtgOprCode"].Value = value;
        }

        public string U_PrpCode
        {
            get => (string)this.FieldDictionary["U_PrpCode"].Value;
            set => this.FieldDictionary["U_PrpCode"].Value = value;
        }

        /// <summary>
        /// The attribute pairs each stored number with a code by position, so 1 maps to "EQ" and 7
        /// maps to "BT".
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7 }, new string[] { "EQ", "NE", "GT","GE","LT","LE","BT" }, 1)]
        public ConditionType U_PrpConType
        {
            get => (ConditionType)this.FieldDictionary["U_PrpConType"].Value;
            set => this.FieldDictionary["U_PrpConType"].Value = value;
        }

        public double U_PrpConValue
        {
            get => (double)this.FieldDictionary["U_PrpConValue"].Value;
            set => this.FieldDictionary["U_PrpConValue"].Value = value;
        }

        public double U_PrpConValueTo
        {
            get => (double)this.FieldDictionary["U_PrpConValueTo"].Value;
            set => this.FieldDictionary["U_PrpConValueTo"].Value = value;
        }


        public string U_UnitOfMeasure
        {
            get => (string)this.FieldDictionary["U_UnitOfMeasure"].Value;
            set => this.FieldDictionary["U_UnitOfMeasure"].Value = value;
        }

        public string U_WordCode
        {
            get => (string)this.FieldDictionary["U_WordCode"].Value;
            set => this.FieldDictionary["U_WordCode"].Value = value;
        }

        public string U_Remarks
        {
            get => (string)this.FieldDictionary["U_Remarks"].Value;
            set => this.FieldDictionary["U_Remarks"].Value = value;
        }

        #endregion

        /// <summary>
        /// Hides the base enumerator so that iteration yields typed IRoutingOperationProperties
        /// rows, read through ChildBeansEnum over this collection.
        /// </summary>
        public new IEnumerator<IRoutingOperationProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationProperties>(this);
        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both paths walk the same
        /// rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }   
        #region CTOR
        public RoutingOperationProperties(ChildBeans child) : base(child) { }

        public RoutingOperationProperties(bool master) : base(master) { }

        public RoutingOperationProperties(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        #endregion

        #region Private Methods

        private void OnPrpCodeChanged(object sender, EventArgs e)
        {

            // The cast expects BaseUdo to be a Routing and throws if it is not; the lookup runs
            // only while ChangingFromUdo is false.
            if (((Routing)this.BaseUdo).ChangingFromUdo == false)
            {
                IOperationProperty prop = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.OperationProperty);
                prop.GetByOprPrpCode(this.U_PrpCode);
                this.U_Remarks = prop.U_OprPrpRemarks;


                // The lookup runs a second time here, and a return of 0 is the condition for
                // copying the user-defined fields.
                if (prop.GetByOprPrpCode(this.U_PrpCode) == 0)
                {
                    foreach (string item in prop.UDFItems.getUDFNames())
                    {
                        // Only fields that exist on both documents are copied, so a field on the
                        // property document that this row lacks is skipped.
                        if (!this.UDFItems.getUDFNames().Contains(item))
                            continue;
                        this.UDFItems.Item(item).Value = prop.UDFItems.Item(item).Value;
                    }
                }

            }

        }

        #endregion

        #region Overrides

        public override bool IsRowFilled()
        {
            // A null or empty property code marks the row as unfilled, whatever the other fields
            // hold.
            if (string.IsNullOrEmpty(this.U_PrpCode))
                return false;
            return true;
        }

        public override void InitChild()
        {
            this.RowNumUDS = "RowNumDS";

            // Subscribing here makes any later change to U_PrpCode trigger the lookup in
            // OnPrpCodeChanged.
            this.ValueChanged += RoutingOperationProperties_ValueChanged;

            base.InitChild();
        }

        private void RoutingOperationProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var propertName = eventArgs.PropertyName;
            // Only a change to U_PrpCode has an effect, and every other property name returns
            // without doing anything.
            switch (propertName)
            {
                case "U_PrpCode":
                    this.OnPrpCodeChanged(sender, eventArgs);
                    break;
                default:
                    return;
            }
        }

        #endregion

    }
}
