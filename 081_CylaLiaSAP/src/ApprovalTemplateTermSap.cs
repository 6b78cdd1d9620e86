/*
 * Adapts an SAP Business One DI API approval template term COM object to the program's own
 * ApprovalTemplateTerm interface by forwarding calls to one held COM object. Enum properties are
 * translated both ways through Wrapper.ConvertEnum, and strings pass through unchanged. Loading or
 * saving XML also calls Execute from the base bridge. DisposeImp releases the COM object and nulls
 * the field, so later member calls would dereference null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateTerm))]
    class ApprovalTemplateTermSap : BaseCOMBridge, ApprovalTemplateTerm
    {
        /// <summary>
        /// The wrapped COM object; every member except Token reads or writes through it.
        /// </summary>
        SAPbobsCOM.ApprovalTemplateTerm approvaltemplateterm;
        public SAPbobsCOM.ApprovalTemplateTerm OriginalSapObject
        {
            get { return approvaltemplateterm; }
            private set
            {
                this.approvaltemplateterm = value;
            }
        }
        public ApprovalTemplateTermSap(SAPbobsCOM.ApprovalTemplateTerm __approvaltemplateterm)
        {
            this.approvaltemplateterm = __approvaltemplateterm;
        }
        /// <summary>
        /// Token is stored only on this wrapper and never reaches the COM object.
        /// </summary>
        string token;
        public string Token { get => token; set => token = value; }
        public ApprovalTemplateConditionTypeEnum ConditionType
        {
            get
            {
                // ConvertEnum turns the SAP enum into the program's enum; the setter converts the
                // other way.
                return Wrapper.Wrapper.ConvertEnum<ApprovalTemplateConditionTypeEnum>(approvaltemplateterm.ConditionType);
            }
            set
            {
                this.approvaltemplateterm.ConditionType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalTemplateConditionTypeEnum>(value);
            }
        }

        public ApprovalTemplateOperationTypeEnum OperationType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<ApprovalTemplateOperationTypeEnum>(approvaltemplateterm.OperationType);
            }
            set
            {
                this.approvaltemplateterm.OperationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalTemplateOperationTypeEnum>(value);
            }
        }

        public string Value { get => approvaltemplateterm.Value; set => approvaltemplateterm.Value = value; }

        public void ToXMLFile(string bstrFileName)
        {
            approvaltemplateterm.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return approvaltemplateterm.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return approvaltemplateterm.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            approvaltemplateterm.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            approvaltemplateterm.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.approvaltemplateterm;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // fails here.
            approvaltemplateterm = (dynamic)newObject;
        }
    }
}
