/*
 * Represents one input/output property row under a bill of materials routing operation, with each
 * typed property reading and writing a value in FieldDictionary. A row counts as filled only once
 * it has a property code. After InitChild attaches the ValueChanged handler, assigning U_PrpCode
 * loads the matching operation in/out property document through the factory. It then copies that
 * document's remarks and any shared user-defined fields onto the row. The copy is skipped while
 * the parent bill of materials reports ChangingFromUdo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.API;
using CylaLia.Core;

using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [PostSharp.Patterns.Diagnostics.Log]
    class BillOfMaterialRoutingOperationInputOutputProperties : ChildBeans, IBillOfMaterialRoutingOperationInputOutputProperties
    {
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }


        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        /// <summary>
        /// Has no setter, so it cannot be assigned through this class; the KeyProperty attribute
        /// names U_ItemCode.
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_BomCode
        {
            get { return FieldDictionary["U_BomCode"].Value; }
        }
        /// <summary>
        /// Also read-only here, tagged with a KeyProperty naming U_Revision.
        /// </summary>
        [KeyProperty("U_Revision")]
        public string U_RevCode
        {
            get { return FieldDictionary["U_RevCode"].Value; }
        }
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

        public int U_IOOprCode
        {
            get { return FieldDictionary["U_IOOprCode"].Value; }
            set { FieldDictionary["U_IOOprCode"].Value = value; }
        }

        public string U_PrpCode
        {
            get { return FieldDictionary["U_PrpCode"].Value; }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }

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

        public string U_WordCode
        {
            get { return FieldDictionary["U_WordCode"].Value; }
            set { FieldDictionary["U_WordCode"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach over the collection yields rows typed as
        /// IBillOfMaterialRoutingOperationInputOutputProperties.
        /// </summary>
        public new IEnumerator<IBillOfMaterialRoutingOperationInputOutputProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialRoutingOperationInputOutputProperties>(this);
        }
        /// <summary>
        /// Forwards to the typed enumerator, so generic and non-generic enumeration walk the rows
        /// the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// All three constructors only pass their arguments to ChildBeans and add no setup of their
        /// own.
        /// </summary>
        public BillOfMaterialRoutingOperationInputOutputProperties(bool master, IUDOBean bean) : base(master, bean) { }
        public BillOfMaterialRoutingOperationInputOutputProperties(bool master) : base(master) { }

        public BillOfMaterialRoutingOperationInputOutputProperties(ChildBeans beans) : base(beans)
        { }

        /// <summary>
        /// Only U_PrpCode decides this. For example, a row with remarks but an empty or null
        /// property code returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_PrpCode);
        }

        /// <summary>
        /// Base initialisation runs first, then the handler is attached. If InitChild is never
        /// called, changing U_PrpCode copies nothing.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            ValueChanged += BillOfMaterialRoutingOperationInputOutputProperties_ValueChanged;
        }

        /// <summary>
        /// Dispatches on the changed property's name. Only U_PrpCode has a case, and every other
        /// name is ignored.
        /// </summary>
        void BillOfMaterialRoutingOperationInputOutputProperties_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    OnU_PrpCodeChanged(sender, eventArgs);
                    break;
              
            }
        }
        void OnU_PrpCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs e)
        {
            // The cast requires BaseUdo to be a BillOfMaterial. When its ChangingFromUdo flag is
            // set, the row keeps the values it was given and nothing is looked up.
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
                return;

            // The lookup document is created with this row's Token and then loaded by the new
            // property code.
            IOperationInOutProperty lOperationInOutProperty = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InOutProperty) as IOperationInOutProperty;
            lOperationInOutProperty.GetByOprPrpCode(U_PrpCode);
            // Overwrites any remarks already on the row each time the code changes. Setting
            // U_Remarks raises ValueChanged again, but that name has no case in the handler.
            U_Remarks = lOperationInOutProperty.U_Remarks;
            // Copies only user-defined fields whose names also exist on this row. Each copy sits
            // in its own try, so an exception on one field is swallowed and the remaining fields
            // are still processed.
            foreach (string lUDFName in lOperationInOutProperty.UDFItems.getUDFNames())
            {
                try
                {
                    if (UDFItems.getUDFNames().Contains(lUDFName))
                        UDFItems.Item(lUDFName).Value = lOperationInOutProperty.UDFItems.Item(lUDFName).Value;
                }
                catch { }
            }

           


        }

    }
}
