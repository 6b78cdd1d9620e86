
/*
 * Wraps an SAP Business One ProfitCenterParams COM object behind the ProfitCenterParams interface
 * by forwarding each member to the stored instance. The three XML calls that take a file name or
 * XML text then pass the wrapped object and the method's name to the base bridge's Execute, while
 * ToXMLString and GetXMLSchema return the COM result directly. DisposeImp releases the COM object
 * and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProfitCenterParams))]
    [Log("detailed")]
    class ProfitCenterParamsSap : BaseCom.BaseCOMBridge, ProfitCenterParams
    {
        /// <summary>
        /// Every member reads this field, so none of them may be used after DisposeImp has set it
        /// to null.
        /// </summary>
        private SAPbobsCOM.ProfitCenterParams profitcenterparams;
        private string token;

        public SAPbobsCOM.ProfitCenterParams OriginalSapObject
        {
            get
            {
                return profitcenterparams;
            }
            private set
            {
                profitcenterparams = value;
            }
        }
        public ProfitCenterParamsSap(SAPbobsCOM.ProfitCenterParams __profitcenterparams) : base()
        {
            profitcenterparams = __profitcenterparams;
        }

        /// <summary>
        /// Token is only stored here and is never handed to the COM object.
        /// </summary>
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public string CenterCode
        {
            get
            {
                return profitcenterparams.CenterCode;
            }
            set
            {
                profitcenterparams.CenterCode = value;
            }
        }

        /// <summary>
        /// Read-only, with no setter, unlike CenterCode.
        /// </summary>
        public string CenterName
        {
            get
            {
                return profitcenterparams.CenterName;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            profitcenterparams.ToXMLFile(bstrFileName);

            // Runs only after the COM call returns; if that call throws, Execute is skipped.
            Execute(this.OriginalSapObject, "ToXMLFile");


        }
        public string ToXMLString()
        {
            return profitcenterparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return profitcenterparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            profitcenterparams.FromXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, "FromXMLFile");


        }

        public void FromXMLString(string bstrXML)
        {
            profitcenterparams.FromXMLString(bstrXML);

            Execute(this.OriginalSapObject, "FromXMLString");


        }
        public override void DisposeImp()
        {
            // The private OriginalSapObject setter writes the same field, so the next line also
            // nulls profitcenterparams.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return profitcenterparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null is
            // stored as is.
            this.profitcenterparams = (SAPbobsCOM.ProfitCenterParams)newObject;
        }
    }
}
