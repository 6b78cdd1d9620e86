/*
 * Wraps an SAPbobsCOM.ApprovalTemplateUser COM object behind the ApprovalTemplateUser interface
 * and forwards the UserID property and the XML import and export calls to it. After each void XML
 * call, it also passes the wrapped object and the method name to the inherited Execute. One field
 * holds the COM reference: the calls read it, SetOriginalSapObject replaces it, and DisposeImp
 * releases it and sets it to null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Log,Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateUser))]
    internal class ApprovalTemplateUserSap : BaseCOMBridge, ApprovalTemplateUser
    {
        SAPbobsCOM.ApprovalTemplateUser approvaltemplateuser;
		/// <summary>
		/// The new modifier hides the base member, so code holding a BaseCOMBridge reference
		/// reaches the base version, not this typed one.
		/// </summary>
		public new SAPbobsCOM.ApprovalTemplateUser OriginalSapObject
        {
            get
            {                
                return this.approvaltemplateuser;
            }
            private set
            {
                
                this.approvaltemplateuser = value;
            }
        }
        public ApprovalTemplateUserSap(SAPbobsCOM.ApprovalTemplateUser __approvaltemplateuser)
        {
            this.approvaltemplateuser = __approvaltemplateuser;
        }

        private string token = null;
        /// <summary>
        /// Token is only stored here; nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get
            {
               return  this.token;
            }
            set
            {
                 this.token = value;
            }
        }


        public int UserID
        {
            get
            {
                return approvaltemplateuser.UserID;
            }

            set
            {
                approvaltemplateuser.UserID = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
			approvaltemplateuser.ToXMLFile(bstrFileName);
			// Execute runs after the SAP call returns; ToXMLString and GetXMLSchema skip this
			// step.
			this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
			string __Result = approvaltemplateuser.ToXMLString();
			return __Result;
        }

        public string GetXMLSchema()
        {
			string __Result = approvaltemplateuser.GetXMLSchema();
			return __Result;
        }

        public void FromXMLFile(string bstrFileName)
        {
			approvaltemplateuser.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
			approvaltemplateuser.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released before the field is cleared; clearing it first would pass
            // null to ReleaseCOMObject.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplateuser;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Because newObject is dynamic, its conversion to the field's COM interface type is
            // checked only at run time.
            approvaltemplateuser = newObject;
        }
    }
}
