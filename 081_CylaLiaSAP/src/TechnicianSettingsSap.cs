/*
 * Exposes a COM TechnicianSettings object through the BaseLayer.DI.TechnicianSettings interface by
 * forwarding the Technician and GroupCode properties and the XML import and export calls to the
 * held object. After the XML file export and both XML loads, the held object is also passed to the
 * base class's Execute. The string export and schema calls skip that step. The held object can be
 * replaced through SetOriginalSapObject, and DisposeImp releases it.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TechnicianSettings))]
    [Log]
    class TechnicianSettingsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.TechnicianSettings
    {
        private SAPbobsCOM.TechnicianSettings techniciansettings;
        /// <summary>
        /// Hides the base member so callers get the typed COM object; the private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public new SAPbobsCOM.TechnicianSettings OriginalSapObject { get => techniciansettings; private set => techniciansettings = value; }
        public TechnicianSettingsSap(SAPbobsCOM.TechnicianSettings __techniciansettings)
        {
            techniciansettings = __techniciansettings;
        }

        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int Technician
        {
            get
            {
                return techniciansettings.Technician;
            }
            set
            {
                techniciansettings.Technician = value;
            }
        }

        public int GroupCode
        {
            get
            {
                return techniciansettings.GroupCode;
            }
            set
            {
                techniciansettings.GroupCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // Execute runs only if the COM export returns without throwing.
            techniciansettings.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return techniciansettings.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return techniciansettings.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            techniciansettings.FromXMLFile(bstrFileName); Execute(OriginalSapObject , "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            techniciansettings.FromXMLString(bstrXML); Execute(OriginalSapObject , "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The reference is released before the field is nulled, so GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return techniciansettings;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of another type fails
            // here rather than at compile time.
            techniciansettings = (dynamic)newObject; 
        }
    }
}
