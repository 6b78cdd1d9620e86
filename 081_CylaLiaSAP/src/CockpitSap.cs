/*
 * Wraps an SAPbobsCOM.Cockpit DI object behind the Cockpit interface, forwarding each property get
 * or set straight to the held COM object. The XML import and file-export methods call the COM
 * method first and then pass the object and the method's name to the inherited Execute. DisposeImp
 * releases the COM object. Get/SetOriginalSapObject let the base bridge read or swap which object
 * every member forwards to.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SapBo = SAPbobsCOM;
using SapLayer = CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Cockpit))]
    class CockpitSap : BaseCOMBridge, Cockpit
    {
        /// <summary>
        /// Every member reads through this field, so after DisposeImp nulls it, any further member
        /// call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.Cockpit cockpit;
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.Cockpit OriginalSapObject
        {
            get { return cockpit; }
            private set { cockpit = value; }
        }

        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="__cockpit">Base SAP DI object</param>
        public CockpitSap(SAPbobsCOM.Cockpit __cockpit)
        {
            // No null check, so a null argument only fails on first member use.
            cockpit = __cockpit;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int AbsEntry
        {
            get
            {
                return cockpit.AbsEntry;
            }
        }

        public int Code
        {
            get
            {
                return cockpit.Code;
            }
        }

        public string Name
        {
            get
            {
                return cockpit.Name;
            }
            set
            {
                cockpit.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return cockpit.Description;
            }
            set
            {
                cockpit.Description = value;
            }
        }

        public int UserSignature
        {
            get { return cockpit.UserSignature; }
        }

        public DateTime Date
        {
            get { return cockpit.Date; }
        }

        public DateTime Time
        {
            get { return cockpit.Time; }
        }

        public string Manufacturer
        {
            get
            {
                return cockpit.Manufacturer;
            }
            set
            {
                cockpit.Manufacturer = value;
            }
        }

        public string Publisher
        {
            get { return cockpit.Publisher; }
        }

        public BoCockpitTypeEnum CockpitType
        {
            // Converts the SAP enum value to the wrapper's BoCockpitTypeEnum through the shared
            // ConvertEnum helper.
            get { return Wrapper.Wrapper.ConvertEnum<BoCockpitTypeEnum>(cockpit.CockpitType); }
        }

        public void ToXMLFile(string bstrFileName)
        {
            cockpit.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and import methods, this one and GetXMLSchema return the COM result
            // without calling Execute.
            string result = cockpit.ToXMLString();

            return result;
        }

        public string GetXMLSchema()
        {
            string result = cockpit.GetXMLSchema();

            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            cockpit.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            cockpit.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the field so nothing reaches the
            // released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return cockpit;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so a non-Cockpit object fails only at run
            // time here.
            cockpit = (dynamic)newObject;
        }
    }
}
