using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CampaignParams))]
    class CampaignParamsSap : BaseCOMBridge,CampaignParams
    {
        public SAPbobsCOM.CampaignParams OriginalSapObject {
            get { return campaignparams; }
            private set { campaignparams = value; }
        }
        /// <summary>
        /// The wrapper does not own a copy of the object: every property reads and writes the given
        /// COM object directly, and DisposeImp releases it.
        /// </summary>
        public CampaignParamsSap(SAPbobsCOM.CampaignParams __campaignparams)
        {
         campaignparams = __campaignparams;
        }
        
        private SAPbobsCOM.CampaignParams campaignparams;
        /// <summary>
        /// The token lives only in this wrapper and is never passed to the DI API object.
        /// </summary>
        private string token;
       /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public string Token
        {  
            get { return token; }
            set { token = value; }

        }
        /// <summary>
        /// Gets or sets the campaign number.
        /// </summary>
        /// <value>
        /// The campaign number.
        /// </value>
        public int CampaignNumber
        {
            get
            {
                return campaignparams.CampaignNumber ;
            }
            set
            {
                campaignparams.CampaignNumber = value;
            }
        }
        /// <summary>
        /// Gets or sets the name of the campaign.
        /// </summary>
        /// <value>
        /// The name of the campaign.
        /// </value>
        public string CampaignName
        {
            get
            {
                return campaignparams.CampaignName;
            }
            set
            {
                campaignparams.CampaignName = value;
            }
        }
        /// <summary>
        /// Writes the content of the CampaignParams object to an XML file at the specified system path.
        /// </summary>
        /// <param name="bstrFileName">The path and filename of the XML file to receive the data.</param>
        public void ToXMLFile(string bstrFileName){
        campaignparams.ToXMLFile(bstrFileName);
        // ToXMLFile is the only export whose outcome goes through Execute; ToXMLString and
        // GetXMLSchema return the DI API result with no check.
        Execute( OriginalSapObject, nameof(ToXMLFile));
        }
        public string ToXMLString(){
        return campaignparams.ToXMLString();
        }
        /// <summary>
        /// Retrieves the XML schema of the object.
        /// </summary>
        /// <returns>
        /// Returns a schema that describes the structure and content of the object in XML format. The schema is related to the parameters of the current object.
        /// </returns>
        public string GetXMLSchema(){
        return campaignparams.GetXMLSchema();
        }
        /// <summary>
        /// Converts the object parameters from an XML file into a local string and creates it in the current object.
        /// </summary>
        /// <param name="bstrFileName">Full filename of an XML file containing the object data.</param>
        public void FromXMLFile(string bstrFileName){
         campaignparams.FromXMLFile(bstrFileName);
         // Run the outcome check right after the import call, so a failed import is caught before
         // the caller reads CampaignNumber or CampaignName.
         Execute( OriginalSapObject, nameof(FromXMLFile));
        }
        /// <summary>
        /// Populates a DI Object with an XML string that contain the object parameters.
        /// </summary>
        /// <param name="bstrXML">XML representation of the object parameters.</param>
        public void FromXMLString(string bstrXML){
        campaignparams.FromXMLString(bstrXML);
        Execute( OriginalSapObject, nameof(FromXMLString));}
        public override void DisposeImp()
        {
            // Release the COM object here, and set the field to null afterwards so later member
            // calls fail at once rather than reaching a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.campaignparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast lets any object be stored, and a mismatch fails only at run time if
            // the object is not a CampaignParams.
            campaignparams = (dynamic)newObject;
        }
    }
}
