/*
 * Wraps a SAPbobsCOM CancelCheckRowParams COM object behind the base-layer CancelCheckRowParams
 * interface, forwarding DepositID, CheckID and the XML import and export calls to the wrapped
 * object. After the file export and the file and string imports, it passes the wrapped object and
 * the operation name to the inherited Execute. Dispose releases the COM object and clears the
 * reference, and the base class can read or replace the wrapped object through the Get and Set
 * overrides.
 */
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CancelCheckRowParams))]
    class CancelCheckRowParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.CancelCheckRowParams
    {
        /// <summary>
        /// Every property and XML method goes straight to this field, so it must be non-null until
        /// DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.CancelCheckRowParams cancelcheckrowparams;
        public SAPbobsCOM.CancelCheckRowParams OriginalSapObject
        {
            get
            {
                return cancelcheckrowparams;
            }
            private set { cancelcheckrowparams = value; }
        }

        public CancelCheckRowParamsSap(SAPbobsCOM.CancelCheckRowParams __cancelcheckrowparams)
        {
            cancelcheckrowparams = __cancelcheckrowparams;
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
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

        public int DepositID
        {
            get
            {
                return cancelcheckrowparams.DepositID;
            }
            set
            {
                cancelcheckrowparams.DepositID = value;
            }
        }

        public int CheckID
        {
            get
            {
                return cancelcheckrowparams.CheckID;
            }
            set
            {
                cancelcheckrowparams.CheckID = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            cancelcheckrowparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns, and ToXMLString and GetXMLSchema never call
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return cancelcheckrowparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return cancelcheckrowparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            cancelcheckrowparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            cancelcheckrowparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any property or XML call throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return cancelcheckrowparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion is checked at runtime, so an object that is not a
            // CancelCheckRowParams fails here rather than at compile time, and null passes through
            // unchanged.
            cancelcheckrowparams = (dynamic)newObject;
        }
    }
}
