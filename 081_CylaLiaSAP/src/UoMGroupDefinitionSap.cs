/*
 * Adapts an SAP Business One DI API UoMGroupDefinition COM object to the
 * CylaLia.BaseLayer.DI.UoMGroupDefinition interface. Every property forwards its get and set
 * straight to the wrapped object, which is held in one field that OriginalSapObject,
 * GetOriginalSapObject and SetOriginalSapObject all read or replace. ToXMLFile, FromXMLFile and
 * FromXMLString forward first and then call BaseCOMBridge's Execute with the wrapped object.
 * DisposeImp releases the COM object and nulls the field, so no member should be used after
 * disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UoMGroupDefinition))]
    [Log]
    class UoMGroupDefinitionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UoMGroupDefinition
    {
        private SAPbobsCOM.UoMGroupDefinition uomgroupdefinition;

        public SAPbobsCOM.UoMGroupDefinition OriginalSapObject {
            get { return uomgroupdefinition; }
            private set { uomgroupdefinition = value; }
        }

        public UoMGroupDefinitionSap(SAPbobsCOM.UoMGroupDefinition __uomgroupdefinition) {
            uomgroupdefinition = __uomgroupdefinition;
        }

        /// <summary>
        /// Token is stored only on this wrapper and is never passed to the SAP object.
        /// </summary>
        private string sec;

        public string Token {
            get { return sec; }
            set { sec = value; }
        }

        [Log]
        public int AlternateUoM {
            get { return uomgroupdefinition.AlternateUoM; }
            set { uomgroupdefinition.AlternateUoM = value; }
        }

        [Log]
        public double AlternateQuantity {
            get { return uomgroupdefinition.AlternateQuantity; }
            set { uomgroupdefinition.AlternateQuantity = value; }
        }

        [Log]
        public double BaseQuantity {
            get { return uomgroupdefinition.BaseQuantity; }
            set { uomgroupdefinition.BaseQuantity = value; }
        }

        [Log]
        public int WeightFactor {
            get { return uomgroupdefinition.WeightFactor; }
            set { uomgroupdefinition.WeightFactor = value; }
        }

        [Log]
        public int UdfFactor {
            get { return uomgroupdefinition.UdfFactor; }
            set { uomgroupdefinition.UdfFactor = value; }
        }

        [Log]
        public void ToXMLFile(string bstrFileName) {
            uomgroupdefinition.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, passing the wrapped object and the method
            // name; ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString() {
            return uomgroupdefinition.ToXMLString();
        }

        [Log]
        public string GetXMLSchema() {
            return uomgroupdefinition.GetXMLSchema();
        }

        [Log]
        public void FromXMLFile(string bstrFileName) {
            uomgroupdefinition.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        [Log]
        public void FromXMLString(string bstrXML) {
            uomgroupdefinition.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log]
        public override void DisposeImp() {
            // The release must happen before the field is cleared, otherwise ReleaseCOMObject
            // would receive null instead of the COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject() {
            return uomgroupdefinition;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject) {
            // The dynamic cast defers the type check to runtime, so an object that does not fit
            // the field fails here rather than at compile time.
            uomgroupdefinition = (dynamic)newObject;
        }
    }
}
