/*
 * Wraps an SAP Business One DI API NCMCodeSetup COM object behind the CylaLia NCMCodeSetup
 * interface, passing each property read and write straight to the held object. The XML import
 * methods and XML file export delegate first, then hand the wrapped object and the method name to
 * the base class's Execute. The two string-returning XML methods skip that step. The wrapped
 * object can be swapped through SetOriginalSapObject and is released on disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NCMCodeSetup))]
    class NCMCodeSetupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.NCMCodeSetup, IBaseSap
    {
        /// <summary>
        /// Every member reads or writes through this one field, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.NCMCodeSetup ncmcodesetup;
        /// <summary>
        /// The token is only stored here and is never passed to the wrapped object.
        /// </summary>
        private string token;

        public SAPbobsCOM.NCMCodeSetup OriginalSapObject  
        {
            get { return this.ncmcodesetup; }
            private set { this.ncmcodesetup = value; }
        }

        public NCMCodeSetupSap(SAPbobsCOM.NCMCodeSetup __ncmcodesetup)
        {
            this.ncmcodesetup = __ncmcodesetup;
        }
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }



        public int AbsEntry
        {
            get { return ncmcodesetup.AbsEntry; }
        }

        public string NCMCode  
        {
            get { return ncmcodesetup.NCMCode; }
            set { ncmcodesetup.NCMCode = value; }
        }

        public string Description  
        {
            get { return ncmcodesetup.Description; }
            set { ncmcodesetup.Description = value; }
        }

        public string GroupCode  
        {
            get { return ncmcodesetup.GroupCode; }
            set { ncmcodesetup.GroupCode = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.ncmcodesetup.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.ncmcodesetup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.ncmcodesetup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.ncmcodesetup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.ncmcodesetup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object through the shared helper, then clears the field, so
        /// GetOriginalSapObject returns null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.ncmcodesetup;
        }
        /// <summary>
        /// Because of the dynamic conversion, the type of the new object is checked only at run
        /// time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.ncmcodesetup = (dynamic)newObject;
        }
    }
}
