/*
 * Wraps an SAPbobsCOM PartnersSetup COM object behind the CylaLia PartnersSetup interface and
 * forwards each property read and write straight to the held object. The XML file calls and
 * FromXMLString forward first and then pass the call name to the inherited Execute, while
 * ToXMLString and GetXMLSchema skip that step. SetOriginalSapObject can swap the held object, and
 * it is released on dispose.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PartnersSetup))]
    internal class PartnersSetupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PartnersSetup, System.IDisposable, IBaseSap
    {
        private SAPbobsCOM.PartnersSetup partnerssetup;
        private string ops;
        public PartnersSetupSap(SAPbobsCOM.PartnersSetup __partnerssetup)
        {
            partnerssetup = __partnerssetup;
        }
        /// <summary>
        /// Kept only on the wrapper and never passed to the SAP object.
        /// </summary>
        public string Token { get => ops; set => ops = value; }
        public SAPbobsCOM.PartnersSetup OriginalSapObject { get => partnerssetup; private set => partnerssetup = value; }
        public string Name { get => partnerssetup.Name; set => partnerssetup.Name = value; }
        public int DefaultRelationship { get => partnerssetup.DefaultRelationship; set => partnerssetup.DefaultRelationship = value; }
        public string RelatedBP { get => partnerssetup.RelatedBP; set => partnerssetup.RelatedBP = value; }
        public string Details { get => partnerssetup.Details; set => partnerssetup.Details = value; }

        public void ToXMLFile(string bstrFileName)
        {
            partnerssetup.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, so if ToXMLFile throws, Execute is skipped.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return partnerssetup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return partnerssetup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            partnerssetup.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            partnerssetup.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, every forwarding member dereferences null and throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return partnerssetup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a
            // PartnersSetup throws here rather than failing to compile.
            partnerssetup = (dynamic)newObject;
        }
    }
}
