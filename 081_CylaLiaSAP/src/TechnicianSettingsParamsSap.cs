/*
 * Wraps a SAPbobsCOM TechnicianSettingsParams COM object behind the TechnicianSettingsParams
 * interface, forwarding the Technician property and the XML import and export calls to the held
 * instance. ToXMLFile, FromXMLFile and FromXMLString pass the wrapped object and the method name
 * to the base bridge's Execute after the COM call, while ToXMLString and GetXMLSchema return the
 * COM result directly. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TechnicianSettingsParams))]
    internal class TechnicianSettingsParamsSap : BaseCom.BaseCOMBridge, TechnicianSettingsParams
    {

        private SAPbobsCOM.TechnicianSettingsParams techniciansettingsparams;

        public SAPbobsCOM.TechnicianSettingsParams OriginalSapObject
        {
            get { return techniciansettingsparams; }
            private set
            {
                techniciansettingsparams = value;
            }
        }

        public TechnicianSettingsParamsSap(SAPbobsCOM.TechnicianSettingsParams __techniciansettingsparams)
        {
            techniciansettingsparams = __techniciansettingsparams;
        }


        /// <summary>
        /// Kept only in the wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Technician
        {
            get { return (techniciansettingsparams.Technician); }
            set { techniciansettingsparams.Technician = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            techniciansettingsparams.ToXMLFile(bstrFileName);

            // Runs only after the COM call returns, so an exception from ToXMLFile skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return (techniciansettingsparams.ToXMLString());
        }

        public string GetXMLSchema()
        {
            return (techniciansettingsparams.GetXMLSchema());
        }

        public void FromXMLFile(string bstrFileName)
        {
            techniciansettingsparams.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            techniciansettingsparams.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Afterwards every member that touches the COM object hits a null reference until
            // SetOriginalSapObject supplies a new one.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            {
                return techniciansettingsparams;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            {
                // The dynamic conversion is checked only at runtime, so an argument that is not a
                // TechnicianSettingsParams fails here.
                techniciansettingsparams = (dynamic)newObject;
            }
        }
    }
}
