/*
 * Wraps one SAP Business One DI API tax code determination default withholding tax COM object
 * behind the CylaLia.BaseLayer.DI interface, so callers never touch SAPbobsCOM types directly.
 * Properties and XML methods read or write straight through to the stored COM object. The
 * file-loading and XML-writing methods also pass the object and the method name to the base
 * bridge's Execute after the call. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT))]
    [Log]
    internal class TaxCodeDeterminationTCDDefaultWTSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWT, IBaseSap
    {
        private SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT taxcodedeterminationtcddefaultwt;

        public SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT OriginalSapObject
        {
            get => taxcodedeterminationtcddefaultwt;
            private set => taxcodedeterminationtcddefaultwt = value;
        }

        /// <summary>
        /// The instance is stored unchanged, and every member below reads through it.
        /// </summary>
        public TaxCodeDeterminationTCDDefaultWTSap(SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT __taxcodedeterminationtcddefaultwt) => this.taxcodedeterminationtcddefaultwt = __taxcodedeterminationtcddefaultwt;

        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        /// <summary>
        /// Read-only here; the value comes from the COM object on each access.
        /// </summary>
        public int AbsId => this.taxcodedeterminationtcddefaultwt.AbsId;

        public string WTCode
        {
            get => this.taxcodedeterminationtcddefaultwt.WTCode;
            set => this.taxcodedeterminationtcddefaultwt.WTCode = value;
        }

        public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWTTypeEnum Type
        {
            // Both directions map between the BaseLayer and SAPbobsCOM enum types through
            // Wrapper.ConvertEnum.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWTTypeEnum>(this.taxcodedeterminationtcddefaultwt.Type);
            set => this.taxcodedeterminationtcddefaultwt.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTTypeEnum>(value);
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.taxcodedeterminationtcddefaultwt.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns; ToXMLString and GetXMLSchema skip this
            // step.
            this.Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString() => this.taxcodedeterminationtcddefaultwt.ToXMLString();

        public string GetXMLSchema() => this.taxcodedeterminationtcddefaultwt.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            this.taxcodedeterminationtcddefaultwt.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            this.taxcodedeterminationtcddefaultwt.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the reference after release means later calls through this wrapper see
            // null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => taxcodedeterminationtcddefaultwt;

        /// <summary>
        /// The dynamic cast is checked only at run time, so an object of the wrong type throws
        /// here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.taxcodedeterminationtcddefaultwt = (dynamic)newObject;
    }
}
