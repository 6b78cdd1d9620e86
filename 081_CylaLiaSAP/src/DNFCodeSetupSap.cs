/*
 * Adapts an SAP Business One DI API DNFCodeSetup COM object to the CylaLia DNFCodeSetup interface.
 * Every data property reads or writes straight through to the wrapped object, so no values are
 * cached here except Token. The methods that save to a file or load from XML also pass the wrapped
 * object and the method name to the inherited Execute after the SAP call. DisposeImp releases the
 * COM object, after which member access on this wrapper fails.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DNFCodeSetup))]
    class DNFCodeSetupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DNFCodeSetup
    {

        /// <summary>
        /// The single wrapped COM object, replaced only by the constructor, the private
        /// OriginalSapObject setter and SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.DNFCodeSetup dnfcodesetup;
        public SAPbobsCOM.DNFCodeSetup OriginalSapObject
        {
            get
            {
                return dnfcodesetup;
            }
            private set
            {
                dnfcodesetup = value;
            }
        }

        public DNFCodeSetupSap(SAPbobsCOM.DNFCodeSetup __dnfcodesetup)
            : base()
        {
            dnfcodesetup = __dnfcodesetup;
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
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
        /// <summary>
        /// Read-only because there is no setter here; the value always comes from the COM object.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return dnfcodesetup.AbsEntry;
            }
        }
        public int NCMCode
        {
            get
            {
                return dnfcodesetup.NCMCode;
            }
            set
            {
                dnfcodesetup.NCMCode = value;
            }
        }
        public string DNFCode
        {
            get
            {
                return dnfcodesetup.DNFCode;
            }
            set
            {
                dnfcodesetup.DNFCode = value;
            }
        }
        public string UoM
        {
            get
            {
                return dnfcodesetup.UoM;
            }
            set
            {
                dnfcodesetup.UoM = value;
            }
        }
        public double Factor
        {
            get
            {
                return dnfcodesetup.Factor;
            }
            set
            {
                dnfcodesetup.Factor = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            dnfcodesetup.ToXMLFile(bstrFileName);
            // Runs only after the SAP call has returned, receiving the wrapped object and the
            // literal method name.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Returns the COM result directly, with no Execute call, unlike the file and load
            // methods.
            return dnfcodesetup.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return dnfcodesetup.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            dnfcodesetup.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            dnfcodesetup.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field makes later member calls throw NullReferenceException instead of
            // touching a released COM object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return dnfcodesetup;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; null passes and leaves the
            // wrapper empty.
            dnfcodesetup = (SAPbobsCOM.DNFCodeSetup)newObject;
        }
    }
}
