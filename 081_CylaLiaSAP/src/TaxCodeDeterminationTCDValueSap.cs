/*
 * Wraps an SAP Business One DI COM tax-code-determination value so callers can use it through the
 * CylaLia base-layer interface. Scalar properties pass straight through to the COM object. The
 * Periods and DefaultWTs child collections are wrapped lazily and registered in the base class's
 * disposables list. The XML load and save methods forward to COM and then call Execute with the
 * method name. DisposeImp releases the underlying COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDValue))]
    internal class TaxCodeDeterminationTCDValueSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDValue

    {
        private SAPbobsCOM.TaxCodeDeterminationTCDValue taxcodedeterminationtcdvalue;
        /// <summary>
        /// Shares its backing field with the constructor and the other members; the private setter
        /// is used by DisposeImp to clear it.
        /// </summary>
        public  SAPbobsCOM.TaxCodeDeterminationTCDValue OriginalSapObject { get { return taxcodedeterminationtcdvalue; } private set { taxcodedeterminationtcdvalue = value; } }
        public TaxCodeDeterminationTCDValueSap(SAPbobsCOM.TaxCodeDeterminationTCDValue __taxcodedeterminationtcdvalue)
        {
  taxcodedeterminationtcdvalue = __taxcodedeterminationtcdvalue;
}
/// <summary>
/// Token lives only on this wrapper and is never passed to the COM object.
/// </summary>
private string token;
        public string Token { get { return token; } set { token = value; } }
        public int AbsId { get { return taxcodedeterminationtcdvalue.AbsId; }  }
        public int DispOrder { get { return taxcodedeterminationtcdvalue.DispOrder; } set { taxcodedeterminationtcdvalue.DispOrder = value; } }
        public string Value1 { get { return taxcodedeterminationtcdvalue.Value1; } set { taxcodedeterminationtcdvalue.Value1 = value; } }
        public string Value2 { get { return taxcodedeterminationtcdvalue.Value2; } set { taxcodedeterminationtcdvalue.Value2 = value; } }
        public string Value3 { get { return taxcodedeterminationtcdvalue.Value3; } set { taxcodedeterminationtcdvalue.Value3 = value; } }
        public string Value4 { get { return taxcodedeterminationtcdvalue.Value4; } set { taxcodedeterminationtcdvalue.Value4 = value; } }
        private CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriods periods;
        public  CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriods Periods { get {
            // The wrapper is built on the first get and cached, so later gets return the same
            // instance instead of wrapping the COM collection again.
            if (periods == null)
                {
                    periods = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDPeriods> (taxcodedeterminationtcdvalue.Periods, this);
                    // The lambda reads the COM Periods property each time it is invoked, not when
                    // it is registered.
                    disposables.Add(new DisposeDecriptor() { BaseObject = periods, GetOriginSAPValueMethod = () => taxcodedeterminationtcdvalue.Periods, NameProperty = "Periods" });
                }
                return periods;
            }
        }
        private CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWTs defaultwts;
        public  CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWTs DefaultWTs { get {
            if (defaultwts == null)
                {
                    defaultwts = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs> (taxcodedeterminationtcdvalue.DefaultWTs, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = defaultwts, GetOriginSAPValueMethod = () => taxcodedeterminationtcdvalue.DefaultWTs, NameProperty = "DefaultWTs" });
                }
                return defaultwts;
            }
        }
        /// <summary>
        /// Execute runs only after the COM call returns, so an exception from ToXMLFile skips it.
        /// </summary>
        public void ToXMLFile(string bstrFileName) {
  taxcodedeterminationtcdvalue.ToXMLFile(bstrFileName);
Execute(OriginalSapObject, "ToXMLFile");   }
        /// <summary>
        /// Unlike the file-based and FromXML methods, this one and GetXMLSchema return the COM
        /// result without calling Execute.
        /// </summary>
        public string ToXMLString() { string __result= taxcodedeterminationtcdvalue.ToXMLString();
 return __result;  }
        public string GetXMLSchema() { string __result= taxcodedeterminationtcdvalue.GetXMLSchema();
 return __result;  }
        public void FromXMLFile(string bstrFileName) {
  taxcodedeterminationtcdvalue.FromXMLFile(bstrFileName);
Execute(OriginalSapObject, "FromXMLFile");   }
        public void FromXMLString(string bstrXML) {
  taxcodedeterminationtcdvalue.FromXMLString(bstrXML);
Execute(OriginalSapObject, "FromXMLString");   }
        public override void DisposeImp() {
// The field is nulled after the release, so later member access finds no COM object.
Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject = null;
   }
        public override object GetOriginalSapObject() { object __result= taxcodedeterminationtcdvalue;
 return __result;  }
        /// <summary>
        /// The dynamic conversion fails at runtime if newObject is not the COM type, and any cached
        /// Periods or DefaultWTs wrappers stay as they are.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) {
  taxcodedeterminationtcdvalue = (dynamic)newObject;
 }
    }
}
