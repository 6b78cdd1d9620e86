/*
 * Adapts an SAP Business One preferred-vendors collection to the CylaLia DI interface by
 * forwarding each property and method to the wrapped COM object. The UserFields wrapper is built
 * lazily and registered in the base class's disposables list. Each line-level call runs on the SAP
 * object first, then passes that object and the method name to Execute. DisposeImp releases the
 * COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Items_PreferredVendors))]
    internal class Items_PreferredVendorsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items_PreferredVendors
    {
        /// <summary>
        /// Every member reads through this reference, so after DisposeImp sets it to null they
        /// throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.Items_PreferredVendors items_preferredvendors;
        private string token;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.Items_PreferredVendors OriginalSapObject { get => items_preferredvendors; private set => items_preferredvendors = value; }
        public Items_PreferredVendorsSap(SAPbobsCOM.Items_PreferredVendors __items_preferredvendors)
        {
            items_preferredvendors = __items_preferredvendors;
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

        public string BPCode
        {
            get
            {
                return this.items_preferredvendors.BPCode;
            }
            set
            {
                this.items_preferredvendors.BPCode = value;
            }
        }

        public int Count
        {
            get
            {
                return this.items_preferredvendors.Count;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and cached, so repeated reads return the same instance
                // and add only one descriptor to disposables.
                if (this.userfields == null)
                {
                    this.userfields = this.items_preferredvendors.UserFields.GetWrapper<SAPbobsCOM.UserFields>(this);
                    // The descriptor pairs the wrapper with a lambda that re-reads the live SAP
                    // UserFields, plus the property name.
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = () => this.items_preferredvendors.UserFields, NameProperty = "UserFields" });
                }
                return this.userfields;
            }
        }



        public void SetCurrentLine(int LineNum)
        {
            // The SAP call runs before Execute, so Execute receives the object already moved to
            // the new line.
            this.items_preferredvendors.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            this.items_preferredvendors.Add();
            this.Execute(this.OriginalSapObject, "Add");    
        }

        public void Delete()
        {
            this.items_preferredvendors.Delete();
            this.Execute(this.OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.items_preferredvendors;
        }

        /// <summary>
        /// The cast throws InvalidCastException if newObject is not an
        /// SAPbobsCOM.Items_PreferredVendors.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { items_preferredvendors = (SAPbobsCOM.Items_PreferredVendors)newObject; }
    }
}
