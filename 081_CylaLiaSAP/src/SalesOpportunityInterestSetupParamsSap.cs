/*
 * Wraps a SAP Business One DI API sales opportunity interest setup parameters COM object behind
 * the CylaLia.BaseLayer.DI interface and forwards its properties and methods to the one wrapped
 * instance. The constructor, SetOriginalSapObject and the OriginalSapObject property all write the
 * same field, so replacing the object through any of them redirects every later call. The XML load
 * and file export methods call the COM object first and then pass it and the method name to the
 * base Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityInterestSetupParams))]
    class SalesOpportunityInterestSetupParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityInterestSetupParams
    {
        public string Token { get; set; }

        /// <summary>
        /// SequenceNo
        /// </summary>
        public int SequenceNo
        {
            get
            {
                return salesopportunityinterestsetupparams.SequenceNo;
            }
            set
            {
                salesopportunityinterestsetupparams.SequenceNo = value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return salesopportunityinterestsetupparams.Description;
            }
        }

        /// <summary>
        /// ToXMLFile
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            salesopportunityinterestsetupparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it; FromXMLFile and FromXMLString follow the same order.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString
        /// </summary>
        public string ToXMLString()
        {
            return salesopportunityinterestsetupparams.ToXMLString();
        }

        /// <summary>
        /// GetXMLSchema
        /// </summary>
        public string GetXMLSchema()
        {
            return salesopportunityinterestsetupparams.GetXMLSchema();
        }

        /// <summary>
        /// FromXMLFile
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            salesopportunityinterestsetupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// FromXMLString
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            salesopportunityinterestsetupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released before the reference is cleared; after this, member calls
            // dereference a null field and throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return salesopportunityinterestsetupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of the wrong type
            // fails on this assignment.
            salesopportunityinterestsetupparams = (dynamic)newObject;
        }


        private SAPbobsCOM.SalesOpportunityInterestSetupParams salesopportunityinterestsetupparams;
        /// <summary>
        /// The private setter writes the field that GetOriginalSapObject returns, so when
        /// DisposeImp nulls this property, that method returns null too.
        /// </summary>
        public SAPbobsCOM.SalesOpportunityInterestSetupParams OriginalSapObject { get { return salesopportunityinterestsetupparams; } private set { salesopportunityinterestsetupparams = value; } }

        public SalesOpportunityInterestSetupParamsSap(SAPbobsCOM.SalesOpportunityInterestSetupParams __salesopportunityinterestsetupparams)
        {
            // A null argument is stored without a check and fails only at the first forwarded
            // member call.
            salesopportunityinterestsetupparams = __salesopportunityinterestsetupparams;
        }
    }
}
