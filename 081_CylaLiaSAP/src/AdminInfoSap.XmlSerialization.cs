/*
 * Exposes one yes/no setting and the XML import and export of the wrapped admin info object,
 * passing each call through to it. The setting converts between this layer's BoYesNoEnum and the
 * SAPbobsCOM one in each direction. The file operations and FromXMLString first act on the wrapped
 * object, then hand the original SAP object and the operation's name to Execute.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo, System.IDisposable, IBaseSap
    {
        public BoYesNoEnum EnableAuthorizerUpdatePendingDraft
        {
            get
            {
                // The getter maps the SAPbobsCOM value to this layer's enum, and the setter below
                // maps it back.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableAuthorizerUpdatePendingDraft);
            }
            set
            {
                admininfo.EnableAuthorizerUpdatePendingDraft = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            admininfo.ToXMLFile(bstrFileName);
                        // Execute runs only after the wrapped object has written the file.
                        Execute(OriginalSapObject, "ToXMLFile");
}
        public string ToXMLString()
        {
            var getResult = admininfo.ToXMLString();
            return getResult;
        }
        public string GetXMLSchema()
        {
            var getResult = admininfo.GetXMLSchema();
            return getResult;
        }
           

        public void FromXMLFile(string bstrFileName)
        {
            admininfo.FromXMLFile(bstrFileName);
                        // The name passed to Execute matches the method that was just called.
                        Execute(OriginalSapObject, "FromXMLFile");
}
        public void FromXMLString(string bstrXML)
        {
            admininfo.FromXMLString(bstrXML);
                        Execute(OriginalSapObject, "FromXMLString");
}
    }
}
