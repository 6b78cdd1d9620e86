/*
 * Wraps an SAP Business One DI API TechnicianSettingsGroupParams COM object behind the CylaLia
 * interface of the same name, forwarding Code, Name and the XML import and export calls to it.
 * Calls that write or load the object's XML are followed by Execute on the wrapped object, while
 * reads return SAP's result directly. Token lives only in this wrapper. DisposeImp releases the
 * COM object and clears the reference.
 */
#pragma warning disable

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using System;

    [Wraps(WrapperType = typeof(TechnicianSettingsGroupParams))]
    internal  class TechnicianSettingsGroupParamsSap :  BaseCOMBridge, CylaLia.BaseLayer.DI.TechnicianSettingsGroupParams
    {
        /// <summary>
        /// The wrapped COM object that every property and XML call forwards to;
        /// SetOriginalSapObject replaces it and DisposeImp sets it to null.
        /// </summary>
        TechnicianSettingsGroupParams techniciansettingsgroupparams;
        /// <summary>
        /// Backing value for Token, stored here and never passed to the SAP object.
        /// </summary>
        private string rvs;
        public TechnicianSettingsGroupParams OriginalSapObject
        {
            get => techniciansettingsgroupparams;
            private set => techniciansettingsgroupparams = value;
        }
        public TechnicianSettingsGroupParamsSap(TechnicianSettingsGroupParams __techniciansettingsgroupparams)  : base() 
        {
            techniciansettingsgroupparams = __techniciansettingsgroupparams;
    }
        public string Token
        {
            get
            {
                return rvs;
            }
            set
            {
                rvs = value;
            }
        }
        public    int Code 
        {
            get  {return techniciansettingsgroupparams.Code; }
            set {techniciansettingsgroupparams.Code = value; } }
        public    string Name 
        {
            get  {return techniciansettingsgroupparams.Name; }
            set {techniciansettingsgroupparams.Name = value; } }
        public    void ToXMLFile(string bstrFileName) 
        {
              
                    techniciansettingsgroupparams.ToXMLFile(bstrFileName);
                    // Execute receives the wrapped object and the method name only after the SAP
                    // call returns; if the SAP call throws, Execute is skipped.
                    Execute(OriginalSapObject, "ToXMLFile");
                 }
        public    string ToXMLString()
        {
              
                    // Read-only calls hand back SAP's string without calling Execute.
                    string returnValue = techniciansettingsgroupparams.ToXMLString();
                    
        
                    return returnValue;
        
                }
        public    string GetXMLSchema()
        {
              
                    string returnValue = techniciansettingsgroupparams.GetXMLSchema();
                    
        
                    return returnValue;
        
                }
        public    void FromXMLFile(string bstrFileName) 
        {
              
                    techniciansettingsgroupparams.FromXMLFile(bstrFileName);
                    Execute(OriginalSapObject, "FromXMLFile");
                 }
        public    void FromXMLString(string bstrXML) 
        {
              
                    techniciansettingsgroupparams.FromXMLString(bstrXML);
                    Execute(OriginalSapObject, "FromXMLString");
                 }
        public override void DisposeImp()
        {
              // The COM object is released before the reference is cleared, so
              // GetOriginalSapObject returns null afterwards.
              Memory.ReleaseCOMObject(OriginalSapObject);OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            
                return techniciansettingsgroupparams;
        }
        /// <summary>
        /// The dynamic conversion is checked at run time, so an object that is not a
        /// TechnicianSettingsGroupParams throws here, while null is accepted.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
              ((techniciansettingsgroupparams))  = (dynamic)newObject; }
        
    }
}
#pragma warning restore
