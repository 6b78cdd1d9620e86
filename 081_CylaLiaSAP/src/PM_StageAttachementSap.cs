/*
 * Wraps a SAP Business One DI API stage-attachment COM object behind the CylaLia interface,
 * forwarding each property read and write straight to the wrapped instance. The XML file and
 * string import calls, and the XML file export call, first call the COM method and then pass the
 * wrapped object and the method's name to the base class's Execute. DisposeImp releases the COM
 * object and clears the reference, and the Get/SetOriginalSapObject overrides let the base class
 * read or replace the wrapped instance.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_StageAttachement))]
    internal class PM_StageAttachementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_StageAttachement
    {
        private SAPbobsCOM.PM_StageAttachement pm_stageattachement;

        public SAPbobsCOM.PM_StageAttachement OriginalSapObject { get { return pm_stageattachement; } private set { pm_stageattachement = value; } }

        /// <summary>
        /// The token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public PM_StageAttachementSap(SAPbobsCOM.PM_StageAttachement __pm_stageattachement)
        {
            pm_stageattachement = __pm_stageattachement;
        }

        public string Token { get { return token; } set { token = value; } }

        /// <summary>
        /// AbsEntry and LineId have getters only, so callers cannot set them through this wrapper.
        /// </summary>
        public int AbsEntry => pm_stageattachement.AbsEntry;

        public int LineId => pm_stageattachement.LineId;

        public string SourcePath { get { return pm_stageattachement.SourcePath; } set { pm_stageattachement.SourcePath = value; } }

        public string FileName { get { return pm_stageattachement.FileName; } set { pm_stageattachement.FileName = value; } }

        public string FileExtension { get { return pm_stageattachement.FileExtension; } set { pm_stageattachement.FileExtension = value; } }

        public System.DateTime AttachementDate { get { return pm_stageattachement.AttachementDate; } set { pm_stageattachement.AttachementDate = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            pm_stageattachement.ToXMLFile(bstrFileName);
            // Execute is reached only if the COM call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the import methods, this returns the COM result directly without calling
            // Execute.
            string retValue = pm_stageattachement.ToXMLString();
            return retValue;
        }

        public string GetXMLSchema()
        {
            string retValue = pm_stageattachement.GetXMLSchema();
            return retValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            pm_stageattachement.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pm_stageattachement.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later property or method call on this wrapper throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_stageattachement;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, but a null value
            // is accepted and stored.
            pm_stageattachement = (SAPbobsCOM.PM_StageAttachement)newObject;
        }
    }
}
