/*
 * Wraps a SAPbobsCOM AlertManagementDocument COM object behind the AlertManagementDocument
 * interface, forwarding each member to the held COM object. Enum properties convert in both
 * directions between the wrapper's enum types and the SAPbobsCOM ones. The void XML methods pass
 * the COM object and their own name to Execute after the COM call returns. DisposeImp releases the
 * COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagementDocument))]
    class AlertManagementDocumentSap : BaseCOMBridge, AlertManagementDocument
    {        private SAPbobsCOM.AlertManagementDocument alertmanagementdocument;
        /// <summary>
        /// The new modifier hides the base member, so code reaching this object through a
        /// BaseCOMBridge reference does not see this property; the GetOriginalSapObject override
        /// exposes the same field instead.
        /// </summary>
        public new SAPbobsCOM.AlertManagementDocument OriginalSapObject { get => alertmanagementdocument; private set => alertmanagementdocument = value; }

        /// <summary>
        /// The object is stored as given with no null check, so a null argument only surfaces as a
        /// NullReferenceException on the first member call.
        /// </summary>
        public AlertManagementDocumentSap(SAPbobsCOM.AlertManagementDocument __alertmanagementdocument)
        {

            this.alertmanagementdocument = __alertmanagementdocument;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        public AlertManagementDocumentEnum Document
        {
            // The getter converts the SAPbobsCOM value to the wrapper enum, and the setter
            // converts the other way.
            get => Wrapper.Wrapper.ConvertEnum<AlertManagementDocumentEnum>(this.alertmanagementdocument.Document);
            set => this.alertmanagementdocument.Document = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlertManagementDocumentEnum>(value);
        }
        public BoYesNoEnum Active
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.alertmanagementdocument.Active);
            set => this.alertmanagementdocument.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.alertmanagementdocument.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing; ToXMLString and
            // GetXMLSchema do not call it.
            this.Execute(OriginalSapObject, nameof(ToXMLFile));
            return;
        }
        public string ToXMLString()
        {
            var _ret = this.alertmanagementdocument.ToXMLString();
            return _ret;
        }
        public string GetXMLSchema()
        {
            var _ret = this.alertmanagementdocument.GetXMLSchema();
            return _ret;
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.alertmanagementdocument.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, nameof(FromXMLFile));
            return;
        }
        public void FromXMLString(string bstrXML)
        {
            this.alertmanagementdocument.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, nameof(FromXMLString));
            return;
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // With the field null, any later member call throws NullReferenceException instead of
            // using the released COM object.
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() => this.alertmanagementdocument;
        /// <summary>
        /// The dynamic cast converts at run time, so an object of the wrong type throws a
        /// RuntimeBinderException here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.alertmanagementdocument = (dynamic)newObject;

    }
}
