/*
 * Wraps a SAPbobsCOM PM_SubprojectDocumentParams COM object behind the CylaLia.BaseLayer.DI
 * interface and forwards AbsEntry and the XML calls to it. The constructor receives the object,
 * and SetOriginalSapObject can replace it later. XML file output and both XML loads are followed
 * by a base-bridge Execute call that names the method; string output and schema reads are not.
 * DisposeImp releases the COM object.
 */
using System;
using CylaLia.BaseLayer;

using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(PM_SubprojectDocumentParams))]
    internal class PM_SubprojectDocumentParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams
    {
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        private PM_SubprojectDocumentParams pm_subprojectdocumentparams;

	    public PM_SubprojectDocumentParams OriginalSapObject {
	        get { return pm_subprojectdocumentparams; }
	        private set { pm_subprojectdocumentparams = value; }
	    }

	    public PM_SubprojectDocumentParamsSap(PM_SubprojectDocumentParams __pm_subprojectdocumentparams)
        {
            pm_subprojectdocumentparams = __pm_subprojectdocumentparams;
        }


        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return pm_subprojectdocumentparams.AbsEntry;
            }

            set
            {
                pm_subprojectdocumentparams.AbsEntry = value;
            }
        }





        public void ToXMLFile(string bstrFileName)
        {
            pm_subprojectdocumentparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return pm_subprojectdocumentparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_subprojectdocumentparams.GetXMLSchema();
        }



        public void FromXMLFile(string bstrFileName)
        {
            pm_subprojectdocumentparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pm_subprojectdocumentparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference before clearing it. After this, AbsEntry and the XML
            // methods dereference null and throw.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_subprojectdocumentparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time. An object of another type throws on
            // assignment instead of at compile time.
            this.pm_subprojectdocumentparams = (dynamic)newObject;
        }
    }
}
