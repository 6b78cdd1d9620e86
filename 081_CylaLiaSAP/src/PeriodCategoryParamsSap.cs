/*
 * Wraps an SAPbobsCOM PeriodCategoryParams COM object behind the
 * CylaLia.BaseLayer.DI.PeriodCategoryParams interface and forwards each property and method to it.
 * The three void XML methods then pass the wrapped object and their own name to the base class's
 * Execute. ToXMLString and GetXMLSchema return the COM result directly, with no Execute call.
 * DisposeImp releases the COM object and clears the field, so no member may be used after
 * disposal.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PeriodCategoryParams))]
    internal class PeriodCategoryParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategoryParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject; every forwarding member dereferences it.
        /// </summary>
        private SAPbobsCOM.PeriodCategoryParams periodcategoryparams;
        private string token;
        public SAPbobsCOM.PeriodCategoryParams OriginalSapObject
        {
            get => periodcategoryparams;
            private set
            {
                periodcategoryparams = value;
            }
        }

        public PeriodCategoryParamsSap(SAPbobsCOM.PeriodCategoryParams __periodcategoryparams)
        {
            periodcategoryparams = __periodcategoryparams;
        }

        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }

        public int AbsoluteEntry
        {
            get
            {
                return periodcategoryparams.AbsoluteEntry;
            }
            set
            {
                periodcategoryparams.AbsoluteEntry = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            periodcategoryparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; if ToXMLFile throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string ToXMLString = default;
            ToXMLString = periodcategoryparams.ToXMLString();
            return ToXMLString;
        }

        public string GetXMLSchema()
        {
            string GetXMLSchema = default;
            GetXMLSchema = periodcategoryparams.GetXMLSchema();
            return GetXMLSchema;
        }

        public void FromXMLFile(string bstrFileName)
        {
            periodcategoryparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            periodcategoryparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field after release makes a later member call fail with
            // NullReferenceException rather than reach a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return periodcategoryparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that cannot be converted to
            // PeriodCategoryParams throws here, while null is accepted.
            periodcategoryparams = (dynamic)newObject;
        }
    }
}
