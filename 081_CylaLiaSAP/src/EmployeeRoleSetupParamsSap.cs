
/*
 * Wraps an SAPbobsCOM.EmployeeRoleSetupParams COM object behind the CylaLia DI interface and
 * forwards each property and XML method to that held object. Both the public property and the
 * base-class hooks read and replace the same field. FromXMLFile, FromXMLString and ToXMLFile also
 * pass the method name to the inherited Execute. After DisposeImp clears the field, the members
 * must not be used.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeRoleSetupParams))]
    internal class EmployeeRoleSetupParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeRoleSetupParams
    {
        private SAPbobsCOM.EmployeeRoleSetupParams employeerolesetupparams;
        private string token;

        public SAPbobsCOM.EmployeeRoleSetupParams OriginalSapObject
        {
            get
            {
                return this.employeerolesetupparams;
            }
            private set
            {
                this.employeerolesetupparams = value;
            }
        }

        /// <summary>
        /// Stores the given COM object as is; Token stays null until a caller sets it.
        /// </summary>
        public EmployeeRoleSetupParamsSap(SAPbobsCOM.EmployeeRoleSetupParams __employeerolesetupparams)
        {
            this.employeerolesetupparams = __employeerolesetupparams;
        }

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

        public System.Int32 TypeID
        {
            get
            {
                return this.employeerolesetupparams.TypeID;
            }
            set
            {
                this.employeerolesetupparams.TypeID = value;
            }
        }

        /// <summary>
        /// Read-only here: the wrapper offers no setter, so Name can change only through the COM
        /// object, for example by loading XML.
        /// </summary>
        public System.String Name
        {
            get
            {
                return this.employeerolesetupparams.Name;
            }
        }

        public void ToXMLFile(System.String bstrFileName)
        {
            this.employeerolesetupparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so a COM exception skips it. ToXMLString and
            // GetXMLSchema make no such call.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public System.String ToXMLString()
        {
            return this.employeerolesetupparams.ToXMLString();
        }

        public System.String GetXMLSchema()
        {
            return this.employeerolesetupparams.GetXMLSchema();
        }

        public void FromXMLFile(System.String bstrFileName)
        {
            this.employeerolesetupparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(System.String bstrXML)
        {
            this.employeerolesetupparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases before clearing, because the release needs the reference that the next line
            // drops.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.employeerolesetupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of another type throws at this
            // assignment and not at compile time.
            this.employeerolesetupparams = (dynamic)newObject;
        }
    }
}
