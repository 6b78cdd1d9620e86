/*
 * Wraps an SAP Business One DI API SalesOpportunityReasonSetupParams COM object behind the CylaLia
 * interface, passing SequenceNo, Description and the XML import and export calls straight to it.
 * Token lives only on the wrapper. The wrapped object can be read or swapped through the
 * base-class accessors. DisposeImp releases the COM object, so the wrapper is unusable afterwards.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof (SalesOpportunityReasonSetupParams))]
    internal class SalesOpportunityReasonSetupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityReasonSetupParams
    {
        #region Fields

        /// <summary>
        ///   SAP SalesOpportunityReasonSetupParams
        /// </summary>
        private SalesOpportunityReasonSetupParams salesopportunityreasonsetupparams;

        #endregion Fields
        #region Properties

        /// <summary>
        ///   Gets or sets Original SalesOpportunityReasonSetupParams object
        /// </summary>
        /// <value>The original sap object.</value>
        public SalesOpportunityReasonSetupParams OriginalSapObject
        {
            get
            {
                return salesopportunityreasonsetupparams;
            }
            private set
            {
                salesopportunityreasonsetupparams = value;
            }
        }

        /// <summary>
        /// The object is stored as given with no null check, and every forwarding member
        /// dereferences it directly.
        /// </summary>
        public SalesOpportunityReasonSetupParamsSap(SalesOpportunityReasonSetupParams __salesopportunityreasonsetupparams)
        {
            salesopportunityreasonsetupparams = __salesopportunityreasonsetupparams;
        }

        #region implemented abstract members of SalesOpportunityReasonSetupParams
        /// <summary>
        /// This value is never passed to the SAP object, so it exists only for the lifetime of this
        /// wrapper.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }

        public int SequenceNo { get => salesopportunityreasonsetupparams.SequenceNo; set => salesopportunityreasonsetupparams.SequenceNo = value; }
        
        /// <summary>
        /// The getter has no setter, so callers cannot change the description through this
        /// interface.
        /// </summary>
        public string Description { get => salesopportunityreasonsetupparams.Description; }

        public void ToXMLFile(string bstrFileName)
        {
            salesopportunityreasonsetupparams.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, receiving the same wrapped object and
            // the method name; ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return salesopportunityreasonsetupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return salesopportunityreasonsetupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            salesopportunityreasonsetupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            salesopportunityreasonsetupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        /// <summary>
        /// Disposes the imp.
        /// </summary>
        public override void DisposeImp()
        {
            // The object is released first and the field then nulled, so any later member call
            // throws a NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        ///   Gets OriginalObject
        /// </summary>
        /// <returns>object</returns>
        public override object GetOriginalSapObject()
        {
            return salesopportunityreasonsetupparams;
        }

        /// <summary>
        ///   Sets new OriginalSapObject
        /// </summary>
        /// <param name="newObject">New object</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException here; null passes the
            // cast and is stored.
            salesopportunityreasonsetupparams = (SalesOpportunityReasonSetupParams) newObject;
        }
        #endregion
    }
}
