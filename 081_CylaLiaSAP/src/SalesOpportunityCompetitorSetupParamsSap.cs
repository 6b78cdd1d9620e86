using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute links this class to the COM type it wraps, and the constructor accepts
    /// that exact type.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityCompetitorSetupParams))]
    class SalesOpportunityCompetitorSetupParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams
    {
        private SAPbobsCOM.SalesOpportunityCompetitorSetupParams salesopportunitycompetitorsetupparams;

        /// <summary> 
        ///    Returns SAPbobsCOM.SalesOpportunityCompetitorSetupParams object 
        /// </summary> 
        [Log]
        public SAPbobsCOM.SalesOpportunityCompetitorSetupParams OriginalSapObject
        {
            get { return salesopportunitycompetitorsetupparams; }
            private set { salesopportunitycompetitorsetupparams = value; }
        }
        /// <summary> 
        ///    Wraps the given SAPbobsCOM.SalesOpportunityCompetitorSetupParams object 
        ///  See: http://help.sap.com/saphelp_70/helpdata/EN/87/b4d782f55c3429e10000000a1550b0/frameset.htm
        /// </summary> 
        [Log]
        public SalesOpportunityCompetitorSetupParamsSap(SAPbobsCOM.SalesOpportunityCompetitorSetupParams __salesopportunitycompetitorsetupparams)
        {
            // A null argument is accepted, and the failure appears only on the first member
            // access.
            salesopportunitycompetitorsetupparams = __salesopportunitycompetitorsetupparams;
        }
        




        #region Properties
        /// <summary>
        /// The token is stored only on this wrapper and is never passed to the COM object.
        /// </summary>
        string someToken;
        /// <summary> 
        /// <para>  Gets or sets a token</para> 
        /// </summary> 
        [Log]
        public string Token
        {
            get { return someToken; }
            set { someToken = value; }
        }
        /// <summary> 
        ///  Gets or sets a value of type  int  
        ///  See: http://help.sap.com/saphelp_70/helpdata/EN/38/e8168fdd9b4cc8bb9d84f4c47aeae8/frameset.htm
        /// </summary> 
        [Log]
        public int SequenceNo
        {
            get { return salesopportunitycompetitorsetupparams.SequenceNo; }
            // The new sequence number is written straight to the COM object, and this wrapper
            // performs no range check.
            set { salesopportunitycompetitorsetupparams.SequenceNo = value; }
        }
        /// <summary> 
        ///  Gets a value of type  string  
        ///  See: http://help.sap.com/saphelp_70/helpdata/EN/cf/8735035347413a960658bf954550b6/frameset.htm
        /// </summary> 
        [Log]
        public string Name
        {
            get { return salesopportunitycompetitorsetupparams.Name; }
        }
        /// <summary> 
        ///  Gets a value of type  BoSalesOpportunityCompetitorThreatIndic  
        ///  See: http://help.sap.com/saphelp_70/helpdata/EN/dd/ba2dc3a75848f189850b5726113857/frameset.htm
        /// </summary> 
        [Log]
        public ThreatLevelEnum ThreatLevel
        {
            // The converted value depends on the mapping that ConvertEnum performs from the COM
            // threat indicator to ThreatLevelEnum.
            get { return Wrapper.Wrapper.ConvertEnum<ThreatLevelEnum> (salesopportunitycompetitorsetupparams.ThreatLevel); }
        }
        #endregion

        #region Methods
        ///<summary> 
        /// <para> Writes the current SalesOpportunityCompetitorSetup in an XML file. </para> 
        ///</summary> 
        /// <param name="bstrFileName"> The name of the output XML file in which the SalesOpportunityCompetitorSetup will be written. Do note that if the  processing of the file path is controlled by this parameter. For example, if you write "/some/ path”, the SAP Business One Automation Layer interprets it as a network path, which results in an error.</param> 
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            salesopportunitycompetitorsetupparams.ToXMLFile(bstrFileName);
            // Execute runs only after the file has been written, so if ToXMLFile throws, the step
            // is not passed to Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        ///<summary> 
        /// <para> Writes the current SalesOpportunityCompetitorSetup in a string. </para> 
        ///</summary> 
        [Log]
        public string ToXMLString()
        {
            // ToXMLString returns the XML without calling Execute, unlike the load and file-write
            // methods.
            return salesopportunitycompetitorsetupparams.ToXMLString();
        }
        ///<summary> 
        /// <para> Retrieves the object’s XML schema for SalesOpportunityCompetitorSetup. </para> 
        ///</summary> 
        [Log]
        public string GetXMLSchema()
        {
            return salesopportunitycompetitorsetupparams.GetXMLSchema();
        }
        ///<summary> 
        /// <para> Retrieves the value of the SalesOpportunityCompetitorSetup object from an XML file. </para> 
        ///</summary> 
        /// <param name="bstrFileName"> The name of the output XML file from which the value of the SalesOpportunityCompetitorSetup will be retrieved. Do note that if the  processing of the file path is controlled by this parameter. For example, if you write "/some/ path”, the SAP Business One Automation Layer interprets it as a network path, which results in an error.</param> 
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            salesopportunitycompetitorsetupparams.FromXMLFile(bstrFileName);
            // Execute is handed the object after it has been loaded from the file; if loading
            // throws, Execute is not reached.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        ///<summary> 
        /// <para> Retrieves the value of the SalesOpportunityCompetitorSetup object from a string. </para> 
        ///</summary> 
        /// <param name="bstrXML"> A string from which the SalesOpportunityCompetitorSetup object value will be retrieved (set).</param> 
        [Log]
        public void FromXMLString(string bstrXML)
        {
            salesopportunitycompetitorsetupparams.FromXMLString(bstrXML);
            // As with the file variant, Execute sees the state produced by the string load and
            // runs only when that load succeeds.
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion


        [Log]
        public override void DisposeImp()
        {
            // The wrapped COM object is released here, so no other holder of the same instance may
            // use it after this wrapper is disposed.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release means every member that reads the wrapped object,
            // including the property getters, will fail with a null reference once the wrapper has
            // been disposed.
            OriginalSapObject = null;
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return salesopportunitycompetitorsetupparams;
        }
        [Log]
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The value is dynamic, so a wrong type only fails at run time, when it is assigned to
            // the typed field.
            salesopportunitycompetitorsetupparams = newObject;
        }
    }
}
