/*
 * Wraps a SAPbobsCOM ElectronicFileFormat COM object, forwarding its read-only properties and XML
 * import/export calls. One field holds the object, shared by OriginalSapObject,
 * Get/SetOriginalSapObject and DisposeImp. File and string loads, plus the file export, pass the
 * object to the inherited Execute after the COM call; the string-returning calls do not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicFileFormat))]
    internal class ElectronicFileFormatSap : BaseCOMBridge, ElectronicFileFormat, IBaseSap
    {
        /// <summary>
        /// Every member reads this one reference, so swapping it through SetOriginalSapObject
        /// redirects all later calls.
        /// </summary>
        private SAPbobsCOM.ElectronicFileFormat electronicfileformat;
        public SAPbobsCOM.ElectronicFileFormat OriginalSapObject { get => electronicfileformat; private set => electronicfileformat = value; }
        /// <summary>
        /// Token is only stored and returned here; no code in this class reads it.
        /// </summary>
        private string token;

        public ElectronicFileFormatSap(SAPbobsCOM.ElectronicFileFormat __electronicfileformat)
        {
            electronicfileformat = __electronicfileformat;
        }

        public string Token { get => token; set => token = value; }

        public int FormatID => electronicfileformat.FormatID;
        public string Name => electronicfileformat.Name;
        public string Description => electronicfileformat.Description;
        public string Version => electronicfileformat.Version;
        public string SchemaVersion => electronicfileformat.SchemaVersion;
        public string OutputFilePath => electronicfileformat.OutputFilePath;
        public string MenuName => electronicfileformat.MenuName;
        public string MenuPath => electronicfileformat.MenuPath;

        public void ToXMLFile(string bstrFileName)
        {
            electronicfileformat.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped when ToXMLFile
            // throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return electronicfileformat.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return electronicfileformat.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            electronicfileformat.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            electronicfileformat.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so no member may be used
            // after disposal.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return electronicfileformat;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime and throws if newObject does not
            // implement the COM interface.
            electronicfileformat = (dynamic)newObject;
        }

    }
}
