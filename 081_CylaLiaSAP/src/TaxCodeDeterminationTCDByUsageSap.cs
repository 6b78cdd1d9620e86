/*
 * Wraps an SAP Business One DI API tax-code-determination-by-usage COM object behind the CylaLia
 * base-layer interface. Properties read and write straight through to the wrapped object, and the
 * Type enum is converted between the two libraries. The XML methods delegate to the SAP object,
 * and the file-writing and loading ones then call Execute with the method name. After DisposeImp
 * releases and nulls the object, any later member access throws NullReferenceException.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDByUsage))]
    class TaxCodeDeterminationTCDByUsageSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDByUsage
    {

        /// <summary>
        /// The single reference every member uses; OriginalSapObject and both
        /// Get/SetOriginalSapObject read or replace this same field.
        /// </summary>
        private SAPbobsCOM.TaxCodeDeterminationTCDByUsage taxcodedeterminationtcdbyusage;
        public SAPbobsCOM.TaxCodeDeterminationTCDByUsage OriginalSapObject { get { return taxcodedeterminationtcdbyusage; } private set { taxcodedeterminationtcdbyusage = value; } }

        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on first member
        /// access.
        /// </summary>
        public TaxCodeDeterminationTCDByUsageSap(SAPbobsCOM.TaxCodeDeterminationTCDByUsage __taxcodedeterminationtcdbyusage) { taxcodedeterminationtcdbyusage = __taxcodedeterminationtcdbyusage; }
        private string token;
        /// <summary>
        /// Held only on this wrapper and never passed to the SAP object.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }
        public int AbsId { get { return taxcodedeterminationtcdbyusage.AbsId; } }
        public int UsageCode { get { return taxcodedeterminationtcdbyusage.UsageCode; } set { taxcodedeterminationtcdbyusage.UsageCode = value; } }
        public string TaxCode { get { return taxcodedeterminationtcdbyusage.TaxCode; } set { taxcodedeterminationtcdbyusage.TaxCode = value; } }
        public string FreightTaxCode { get { return taxcodedeterminationtcdbyusage.FreightTaxCode; } set { taxcodedeterminationtcdbyusage.FreightTaxCode = value; } }
        /// <summary>
        /// The getter converts the SAP value to the base-layer enum, and the setter converts back
        /// before assigning.
        /// </summary>
        public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDByUsageTypeEnum Type { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDByUsageTypeEnum>(taxcodedeterminationtcdbyusage.Type); } set { taxcodedeterminationtcdbyusage.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxCodeDeterminationTCDByUsageTypeEnum>(value); } }
        public string PurchaseTaxCode { get { return taxcodedeterminationtcdbyusage.PurchaseTaxCode; } set { taxcodedeterminationtcdbyusage.PurchaseTaxCode = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdbyusage.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, so if that call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
            return;
        }
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the SAP result directly and never call Execute.
            string functionReturnValue = taxcodedeterminationtcdbyusage.ToXMLString();
            return functionReturnValue;
        }
        public string GetXMLSchema()
        {
            string functionReturnValue = taxcodedeterminationtcdbyusage.GetXMLSchema();
            return functionReturnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdbyusage.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            return;
        }
        public void FromXMLString(string bstrXML)
        {
            taxcodedeterminationtcdbyusage.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            return;
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() { return taxcodedeterminationtcdbyusage; }
        /// <summary>
        /// The dynamic cast defers the type check to run time, so an incompatible object fails here
        /// on assignment rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { taxcodedeterminationtcdbyusage = (dynamic)newObject; }
    }
}
