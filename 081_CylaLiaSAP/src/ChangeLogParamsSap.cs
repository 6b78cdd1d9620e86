/*
 * Wraps an SAPbobsCOM.ChangeLogParams COM object behind the CylaLia.BaseLayer.DI.ChangeLogParams
 * interface, forwarding its read-only properties and XML calls to the wrapped object. One field
 * holds that object and is shared by the constructor, OriginalSapObject, GetOriginalSapObject and
 * SetOriginalSapObject. The XML file-writing and XML-loading methods also pass the wrapped object
 * and their own name to the inherited Execute. DisposeImp releases the COM object and then clears
 * the field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ChangeLogParams))]
    internal  class ChangeLogParamsSap : BaseCOMBridge,CylaLia.BaseLayer.DI.ChangeLogParams
    {

        private SAPbobsCOM.ChangeLogParams changelogparams;
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;

        public SAPbobsCOM.ChangeLogParams OriginalSapObject
        {
            get { return changelogparams; }
            private set { changelogparams = value; }
        }
        public ChangeLogParamsSap(SAPbobsCOM.ChangeLogParams __changelogparams) { changelogparams = __changelogparams; }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int LogInstance { get { return changelogparams.LogInstance; } }

        public DateTime UpdatedDate { get { return changelogparams.UpdatedDate; } }

        public string UserName { get { return changelogparams.UserName; } }

        public string ObjectCode { get { return changelogparams.ObjectCode; } }


        /// <summary>
        /// Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { changelogparams.ToXMLFile(bstrFileName);   Execute( OriginalSapObject,"ToXMLFile" ); }

        public string ToXMLString() { return changelogparams.ToXMLString(); }

        public string GetXMLSchema() { return changelogparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName) { changelogparams.FromXMLFile(bstrFileName);   Execute( OriginalSapObject,"FromXMLFile" ); }

        public void FromXMLString(string bstrXML) { changelogparams.FromXMLString(bstrXML);   Execute( OriginalSapObject,"FromXMLString" ); }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Setting the property to null clears the same field that GetOriginalSapObject
            // returns.
            OriginalSapObject = null;
        }

                public override object GetOriginalSapObject()
        {

            return changelogparams;
        }


        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null
            // passes and clears the field.
            changelogparams = (SAPbobsCOM.ChangeLogParams) newObject;
        }
    }
}
