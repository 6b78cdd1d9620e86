/*
 * Wraps an SAP Business One DI API PathAdmin COM object behind the CylaLia PathAdmin interface,
 * forwarding folder path properties and XML import and export to the held object. FromXMLFile,
 * FromXMLString and ToXMLFile call the inherited Execute after the SAP call, while ToXMLString and
 * GetXMLSchema return the SAP result directly. DisposeImp releases the COM object and clears the
 * reference, so the wrapper must not be used afterwards.
 */
using System;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PathAdmin))]
    class PathAdminSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PathAdmin
    {


        /// <summary>
        /// Every member reads or writes through this reference, so it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.PathAdmin pathadmin;
        public SAPbobsCOM.PathAdmin OriginalSapObject { get => pathadmin; private set => pathadmin = value; }
        public string Token { get; set; }

        public PathAdminSap(SAPbobsCOM.PathAdmin __pathadmin) => this.pathadmin = __pathadmin;

        public string WordTemplateFolderPath { get => pathadmin.WordTemplateFolderPath; set => pathadmin.WordTemplateFolderPath = value; }
        public string PicturesFolderPath { get => pathadmin.PicturesFolderPath; set => pathadmin.PicturesFolderPath = value; }
        public string AttachmentsFolderPath { get => pathadmin.AttachmentsFolderPath; set => pathadmin.AttachmentsFolderPath = value; }
        public string ExtensionsFolderPath { get => pathadmin.ExtensionsFolderPath; set => pathadmin.ExtensionsFolderPath = value; }
        public string PrintId => pathadmin.PrintId;

        public void ToXMLFile(string bstrFileName)
        {
            pathadmin.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, receiving the wrapped object and the
            // operation name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => pathadmin.ToXMLString();
        public string GetXMLSchema() => pathadmin.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            pathadmin.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pathadmin.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => this.pathadmin;
        /// <summary>
        /// The dynamic cast is checked at runtime rather than compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.pathadmin = (dynamic)newObject;
    }
}
