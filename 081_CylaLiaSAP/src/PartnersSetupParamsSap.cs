/*
 * Wraps an SAPbobsCOM PartnersSetupParams COM object behind the CylaLia PartnersSetupParams
 * interface, so callers never touch the SAP type directly. Every property except Token reads from
 * or writes to the wrapped object, and only PartnerID can be set. The XML methods delegate to the
 * same object. ToXMLFile, FromXMLFile and FromXMLString then pass it to the inherited Execute
 * along with their own method name. DisposeImp must come last, because it releases the COM object
 * and every member afterwards dereferences null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System.Reflection;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PartnersSetupParams))]
    internal class PartnersSetupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PartnersSetupParams, IBaseSap
    { private SAPbobsCOM.PartnersSetupParams originalSapObject;

        public SAPbobsCOM.PartnersSetupParams OriginalSapObject
        {
            get { return originalSapObject; }
            private set { originalSapObject = value; }
        }

        public PartnersSetupParamsSap(SAPbobsCOM.PartnersSetupParams __partnerssetupparams)
        {
            OriginalSapObject = __partnerssetupparams;
        }

        /// <summary>
        /// Kept only in this wrapper and never passed to the SAP object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int PartnerID
        {

            get { return OriginalSapObject.PartnerID; }
            set { OriginalSapObject.PartnerID = value; }
        }

        public string Name
        {
            get { return OriginalSapObject.Name; }
        }

        public int DefaultRelationship
        {
            get { return OriginalSapObject.DefaultRelationship; }
        }

        public string RelatedBP
        {
            get { return OriginalSapObject.RelatedBP; }
        }

        public string Details
        {
            get { return OriginalSapObject.Details; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // The reflected name here is "ToXMLFile". Execute is reached only if the SAP call
            // returns without throwing.
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public override void DisposeImp()
        {
            // The release must come before the reference is cleared, since afterwards nothing here
            // can reach the COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that is not a PartnersSetupParams
            // fails here rather than at compile time.
            originalSapObject = (dynamic)newObject;
        }
    }
}
