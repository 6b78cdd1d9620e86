/*
 * Wraps a SAPbobsCOM EmployeeRoleSetup COM object behind the EmployeeRoleSetup interface by
 * forwarding each property and XML method to the held object. Every member shares that one
 * reference, which is set by the constructor or by SetOriginalSapObject. After the native call,
 * the XML file-writing and XML-loading methods call the inherited Execute with the object and the
 * method name. DisposeImp releases the COM object and clears the reference, so it has to be the
 * last call on the wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeRoleSetup))]
    internal class EmployeeRoleSetupSap : BaseCOMBridge, EmployeeRoleSetup
    {
        private SAPbobsCOM.EmployeeRoleSetup employeerolesetup;

        public SAPbobsCOM.EmployeeRoleSetup OriginalSapObject
        {
            get
            {
                return this.employeerolesetup;
            }
            private set
            {
                this.employeerolesetup = value;
            }
        }

        public EmployeeRoleSetupSap(SAPbobsCOM.EmployeeRoleSetup __employeerolesetup)
        {
            this.employeerolesetup = __employeerolesetup;
        }

        /// <summary>
        /// This value is kept only in the wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int TypeID
        {
            get
            {
                return this.employeerolesetup.TypeID;
            }
        }

        public string Name
        {
            get
            {
                return this.employeerolesetup.Name;
            }
            set
            {
                this.employeerolesetup.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return this.employeerolesetup.Description;
            }
            set
            {
                this.employeerolesetup.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.employeerolesetup.ToXMLFile(bstrFileName);
            // This runs after the native call, so it is reached only if ToXMLFile did not throw.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file-writing and loading methods, no Execute call follows here.
            return this.employeerolesetup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.employeerolesetup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.employeerolesetup.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.employeerolesetup.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After this, every forwarding member dereferences null and throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.employeerolesetup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that cannot convert fails here
            // rather than at compile time.
            this.employeerolesetup = (dynamic)newObject;
        }
    }
}
