/*
 * Adapts an SAPbobsCOM.ProjectParams COM object to the ProjectParams interface by forwarding Code,
 * Name and the XML import and export calls to the held object. ToXMLFile, FromXMLFile and
 * FromXMLString also pass the wrapped object and the method name to the base class's Execute after
 * the COM call returns, while ToXMLString and GetXMLSchema do not. Token is kept only in this
 * wrapper and never reaches the COM object.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProjectParams))]
    class ProjectParamsSap : BaseCOMBridge,ProjectParams
    {
        SAPbobsCOM.ProjectParams projectparams;
        string pog;
        public SAPbobsCOM.ProjectParams OriginalSapObject
        {
            get { return projectparams; }
            private set { projectparams = value; }
        }
        public ProjectParamsSap(SAPbobsCOM.ProjectParams __projectparams)
        {
            projectparams = __projectparams;
        }

        #region Properties
        public string Token
        {
            get { return pog; }
            set { pog = value; }
        }
        public string Code
        {
            get { return projectparams.Code; }
            set { projectparams.Code = value; }
        } 
        /// <summary> 
        /// Gets the Project's name  
        /// </summary> 
        public string Name
        {
            // Name has no setter, so it can be read but not changed through this interface.
            get { return projectparams.Name; }
        }
        #endregion

        #region Methods
        public void ToXMLFile(string bstrFileName)
        {
            projectparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            return projectparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return projectparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            projectparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject,"FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            projectparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        public override void DisposeImp()
        {
            // Releases the COM reference and then nulls the field, so any forwarding member called
            // afterwards dereferences null and throws.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return projectparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object that is not a
            // ProjectParams fails here rather than at compile time.
            this.projectparams = (dynamic)newObject;
        }
    }
}
