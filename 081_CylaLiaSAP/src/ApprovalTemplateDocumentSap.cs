/*
 * Adapts an SAPbobsCOM approval template document to the CylaLia DI interface by holding the COM
 * object and forwarding each member to it. The document type is converted between the two enum
 * types on every read and write, so no copy of it is kept here. After the void XML import and
 * export calls, the base bridge's Execute receives the wrapped object and the method name, while
 * the string-returning calls skip that step. Disposal releases the COM object and clears the
 * reference.
 */
using CylaLia.SAP.Common;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

#pragma warning disable CS8019
#pragma warning disable CS0108
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateDocument))]
    [Log(AttributeTargetTypes = "CylaLia.SAP.ApprovalTemplateDocumentSap")]
    internal class ApprovalTemplateDocumentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalTemplateDocument , System.IDisposable , CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Backs OriginalSapObject; GetOriginalSapObject and SetOriginalSapObject read and replace
        /// this same field directly.
        /// </summary>
        private SAPbobsCOM.ApprovalTemplateDocument approvaltemplatedocument;

        public SAPbobsCOM.ApprovalTemplateDocument OriginalSapObject { get => approvaltemplatedocument; private set => approvaltemplatedocument=value; }

        public ApprovalTemplateDocumentSap(SAPbobsCOM.ApprovalTemplateDocument __approvaltemplatedocument )
        {
            this.approvaltemplatedocument = __approvaltemplatedocument;
        }

        private string token;
        public string Token
        {
            get => token;
            // Stored only on this wrapper; nothing in this class passes it on to the COM object.
            set => token=value;
        }

        public CylaLia.BaseLayer.DI.ApprovalTemplatesDocumentTypeEnum DocumentType
        {
            get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ApprovalTemplatesDocumentTypeEnum>(approvaltemplatedocument.DocumentType);
            set => approvaltemplatedocument.DocumentType=CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalTemplatesDocumentTypeEnum>(value);
        }

        public void ToXMLFile(string bstrFileName )
        {
            approvaltemplatedocument.ToXMLFile(bstrFileName);
            // Reached only if the COM call does not throw; Execute gets the same object along with
            // the method name.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return approvaltemplatedocument.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return approvaltemplatedocument.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName )
        {
            approvaltemplatedocument.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML )
        {
            approvaltemplatedocument.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);

            // Cleared after release so the wrapper no longer refers to the released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplatedocument;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // fails here rather than at compile time.
            approvaltemplatedocument = (dynamic)newObject;
        }
    }
}
#pragma warning restore CS0108
#pragma warning restore CS8019
