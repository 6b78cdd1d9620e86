/*
 * Adapts a SAPbobsCOM IntegrationPackageConfigure COM object to the CylaLia.BaseLayer.DI interface
 * by forwarding each member to the held SAP object. AbsEntry, Code and Name pass through
 * unchanged, while IsEnable converts between the two BoYesNoEnum types. FromXMLFile, FromXMLString
 * and ToXMLFile call the COM method and then pass its name to Execute, while ToXMLString and
 * GetXMLSchema only return the COM result. DisposeImp must be the last call.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.IntegrationPackageConfigure))]
    class IntegrationPackageConfigureSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IntegrationPackageConfigure
    {
        #region Private Fields

        private SAPbobsCOM.IntegrationPackageConfigure integrationpackageconfigure;
        private string token;

        #endregion Private Fields

        #region Public Properties

        public SAPbobsCOM.IntegrationPackageConfigure OriginalSapObject
        {
            get { return integrationpackageconfigure; }
            private set { integrationpackageconfigure = value; }
        }

        #endregion Public Properties

        #region Public Constructors

        public IntegrationPackageConfigureSap(SAPbobsCOM.IntegrationPackageConfigure __integrationpackageconfigure)
        {
            OriginalSapObject = __integrationpackageconfigure;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }
        public int AbsEntry { get { return integrationpackageconfigure.AbsEntry; } }
        public string Code { get { return integrationpackageconfigure.Code; } }
        public string Name { get { return integrationpackageconfigure.Name; } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsEnable { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(integrationpackageconfigure.IsEnable); } set { integrationpackageconfigure.IsEnable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public void ToXMLFile(string bstrFileName)
        {
            integrationpackageconfigure.ToXMLFile(bstrFileName);
            // Runs after the COM call, so if the COM call throws, Execute is skipped.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return integrationpackageconfigure.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return integrationpackageconfigure.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            integrationpackageconfigure.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            integrationpackageconfigure.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion Public Methods

        #region Public Override Methods

        public override void DisposeImp()
        {
            // After release the field is null, so any later member access throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return integrationpackageconfigure;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object of the wrong type
            // fails here rather than at compile time.
            integrationpackageconfigure = (dynamic)newObject;
        }

        #endregion Public Override Methods
    }
}
