namespace CylaLia.SAP
{
    using System;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Links this wrapper to the COM type it wraps, so the wrapper layer can map between the two.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CampaignResponseTypeParams))]
    internal class CampaignResponseTypeParamsSap: CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.CampaignResponseTypeParams
    {
        /// <summary>
        /// This one field backs OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject,
        /// so replacing it through any of them changes what every member reads and writes.
        /// </summary>
        private SAPbobsCOM.CampaignResponseTypeParams campaignresponsetypeparams;

        public SAPbobsCOM.CampaignResponseTypeParams OriginalSapObject
        {
            get
            {
                return this.campaignresponsetypeparams;
            } private set{
                this.campaignresponsetypeparams = value;
            }
        }
        /// <summary>
        /// The wrapper takes over the given COM object, and DisposeImp releases it.
        /// </summary>
        public CampaignResponseTypeParamsSap(SAPbobsCOM.CampaignResponseTypeParams __campaignresponsetypeparams)
        {
            this.campaignresponsetypeparams = __campaignresponsetypeparams;
        }
        #region Implementation of CampaignResponseTypeParams
        /// <summary>
        /// The token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token {
            get {
                return this.token;
            }
            set {
                this.token = value;
            }
        }
        public string ResponseType { 
            get {
                return campaignresponsetypeparams.ResponseType;
            }
            set {
                this.campaignresponsetypeparams.ResponseType = value;
            }
        }

        /// <summary>
        /// This is read-only here because no setter is exposed.
        /// </summary>
        public string ResponseTypeDescription { 
            get {
                return campaignresponsetypeparams.ResponseTypeDescription;
            }
        }

        /// <summary>
        /// This maps the COM enum value to the base-layer BoYesNoEnum through Wrapper.ConvertEnum.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsActive
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(campaignresponsetypeparams.IsActive);
            }
        }
        #region Functions
        /// <summary>  
        ///  Saves the object's data to an XML file.  
        /// </summary>  
        /// Call this method to save the object's data to an XML file.  
        /// 
        /// <param name="bstrFileName">String.Full path of the file</param>
        public void ToXMLFile(string bstrFileName)
        {

            // The COM call runs before Execute, so if it throws, Execute is skipped.
            this.campaignresponsetypeparams.ToXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, "ToXMLFile");

        } 


        /// <summary>  
        ///  Saves the object's data into a string in XML format.
        /// </summary>  

        /// Call this method to save the object's data into a string in XML format.  
        /// 
        /// <returns>String.The object's data in XML format.</returns>
        public string ToXMLString()
        {
            return this.campaignresponsetypeparams.ToXMLString();
        } 


        /// <summary>  
        ///  Gets the XML schema for the object. 
        /// </summary>  

        /// Call this method to get the XML schema for the document.  
        /// 
        /// <returns>String.The XML schema for the object.</returns>
        public string GetXMLSchema()
        {
            return this.campaignresponsetypeparams.GetXMLSchema();
        } 


        /// <summary>  
        /// Load the object's data from an XML file. 
        /// </summary>  

        /// 
        /// <param name="bstrFileName">String.Full path of the file</param>
        public void FromXMLFile(string bstrFileName)
        {

            // The object is loaded before Execute is called with the method name, and a failed
            // load skips Execute.
            this.campaignresponsetypeparams.FromXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, "FromXMLFile");

        } 


        /// <summary>  
        /// Load the object's data from a string in XML format. 
        /// </summary>  

        /// Call this method to load an object's data from a string in XML format.  
        /// 
        /// <param name="bstrXML">String.The object's data in XML format.</param>
        public void FromXMLString(string bstrXML)
        {

            this.campaignresponsetypeparams.FromXMLString(bstrXML);

            Execute(this.OriginalSapObject, "FromXMLString");

        } 

        #endregion
        #endregion
        public override void DisposeImp()
        {
            // The COM object is released first and then the field is cleared, so any later member
            // call on this wrapper throws NullReferenceException instead of touching a released
            // object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() {
            return campaignresponsetypeparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // throws here.
            this.campaignresponsetypeparams = (dynamic)newObject;
        }

    } //EOC
}
