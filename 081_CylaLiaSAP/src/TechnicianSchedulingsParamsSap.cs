/*
 * Wraps an SAPbobsCOM.TechnicianSchedulingsParams COM object behind the
 * CylaLia.BaseLayer.DI.TechnicianSchedulingsParams interface, holding it in one field that every
 * property and method goes through. Technician, StartDate and EndDate read and write straight
 * through to the COM object, while Token lives only in this wrapper. Each XML method calls the COM
 * object first, and the file export and both imports then pass the object to the inherited
 * Execute. The object must be set by the constructor or SetOriginalSapObject before any member is
 * used, and DisposeImp clears it.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
    [Log]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TechnicianSchedulingsParams))]
    class TechnicianSchedulingsParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TechnicianSchedulingsParams {

        #region Originals
        /// <summary>
        /// Shared by every member; it is null after DisposeImp, so any later property or XML call
        /// throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.TechnicianSchedulingsParams technicianschedulingsparams;
        public SAPbobsCOM.TechnicianSchedulingsParams OriginalSapObject {
            get {
                return technicianschedulingsparams;
            }
            private set {
 technicianschedulingsparams = value;
            }
        }

        #endregion

        #region constructors
        public TechnicianSchedulingsParamsSap(SAPbobsCOM.TechnicianSchedulingsParams __technicianschedulingsparams) 
{
 technicianschedulingsparams = __technicianschedulingsparams;
}

        #endregion
        /// <summary>
        /// Kept only on the wrapper and never copied to the COM object.
        /// </summary>
        string token;
        public string Token {
            get {
                return token;
            }
            set {
 token = value;
            }
        }
        public int Technician {
            get {
                return technicianschedulingsparams.Technician;
            }
            set {
 technicianschedulingsparams.Technician = value;
            }
        }
        public System.DateTime StartDate {
            get {
                return technicianschedulingsparams.StartDate;
            }
            set {
 technicianschedulingsparams.StartDate = value;
            }
        }
        public System.DateTime EndDate {
            get {
                return technicianschedulingsparams.EndDate;
            }
            set {
 technicianschedulingsparams.EndDate = value;
            }
        }
        public  void ToXMLFile(string bstrFileName) 
{
 technicianschedulingsparams.ToXMLFile(bstrFileName);
Execute(OriginalSapObject, "ToXMLFile" );
}
        public  string ToXMLString() 
{
 var _ = technicianschedulingsparams.ToXMLString();
 return _;
}
        public  string GetXMLSchema() 
{
 var _ = technicianschedulingsparams.GetXMLSchema();
 return _;
}
        public  void FromXMLFile(string bstrFileName) 
{
 technicianschedulingsparams.FromXMLFile(bstrFileName);
Execute(OriginalSapObject, "FromXMLFile" );
}
        public  void FromXMLString(string bstrXML) 
{
 technicianschedulingsparams.FromXMLString(bstrXML);
Execute(OriginalSapObject, "FromXMLString" );
}

        #region Abstracts

        public override void DisposeImp() 
        {
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            var _ = technicianschedulingsparams;
            return _;
        }

        public override void SetOriginalSapObject(object newObject) {
            // The dynamic cast converts at run time, so an object of another type fails here
            // rather than at compile time.
            this.technicianschedulingsparams = (dynamic)newObject;

        }

        #endregion

    }
}
