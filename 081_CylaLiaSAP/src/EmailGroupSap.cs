/*
 * Adapts a SAPbobsCOM EmailGroup COM object to the CylaLia EmailGroup interface by forwarding the
 * code and name properties and the XML import and export calls to the wrapped object. The wrapped
 * object comes from the constructor or SetOriginalSapObject, and DisposeImp releases it, after
 * which every forwarding member dereferences null.
 */
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmailGroup))]
    class EmailGroupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmailGroup
    {
        private SAPbobsCOM.EmailGroup emailgroup;
        public SAPbobsCOM.EmailGroup OriginalSapObject { get { return this.emailgroup; } private set { this.emailgroup = (SAPbobsCOM.EmailGroup)value; } }
        public EmailGroupSap(SAPbobsCOM.EmailGroup __emailgroup)
        {
            this.emailgroup = __emailgroup;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string Token_Storage = null;
        public string Token
        {
            get { return this.Token_Storage; }
            set { this.Token_Storage = (string)value; }
        }

        public string EmailGroupCode
        {
            get { return (string)this.emailgroup.EmailGroupCode; }
            set { this.emailgroup.EmailGroupCode = (string)value; }
        }
        public string EmailGroupName
        {
            get { return (string)this.emailgroup.EmailGroupName; }
            set { this.emailgroup.EmailGroupName = (string)value; }
        }

        public void ToXMLFile(string bstrFileName)
        {

            this.emailgroup.ToXMLFile(bstrFileName);
            // Execute runs after the COM call has returned and receives the wrapped object and the
            // method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            return this.emailgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return this.emailgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.emailgroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.emailgroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {

            // The field is nulled after release so later member calls throw NullReferenceException
            // instead of reaching a released COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            this.emailgroup = (dynamic)newObject;
        }
    }
}
