/*
 * Wraps a SAPbobsCOM AccountCategory COM object behind the AccountCategory interface by forwarding
 * each property and XML call to one held instance. Enum values are converted both ways with
 * Wrapper.ConvertEnum. After the XML file and string loaders and after ToXMLFile run on the COM
 * object, the call is passed to Execute with the method name. DisposeImp releases the COM object,
 * and after that no member may be used.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccountCategory))]
    class AccountCategorySap : BaseCOMBridge, AccountCategory
    {
        #region Members
        /// <summary>
        /// This is the single COM object that every member reads or writes. It is null after
        /// DisposeImp, so any later member call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.AccountCategory accountcategory;
        #endregion

        public SAPbobsCOM.AccountCategory OriginalSapObject
        {
            get
            {
                return this.accountcategory;
            }
            // The setter is private and used only by DisposeImp to clear the reference.
            private set
            {
                this.accountcategory = value;
            }
        }

        /// <summary>
        /// The argument is stored as given with no null check, so a null only shows up on the first
        /// member access.
        /// </summary>
        public AccountCategorySap(SAPbobsCOM.AccountCategory __accountcategory)
        {
            this.accountcategory = __accountcategory;
        }
        #region IBaseSap Members

        /// <summary>
        /// sets/gets the session token for the DI instance
        /// </summary>
        private string token;
        /// <summary>
        /// The token is only stored here, and no member of this class passes it to the COM object.
        /// </summary>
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
        #endregion

        /// <summary>
        /// There is no setter, so the code can only be read from the wrapped object.
        /// </summary>
        public int CategoryCode
        {
            get
            {
                return this.accountcategory.CategoryCode;
            }
        }

        public string CategoryName
        {
            get
            {
                return this.accountcategory.CategoryName;
            }
            set
            {
                this.accountcategory.CategoryName = value;
            }
        }

        /// <summary>
        /// Both directions go through ConvertEnum, so the local and SAPbobsCOM enum types must
        /// match for every value used.
        /// </summary>
        public AccountCategorySourceEnum CategorySource
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<AccountCategorySourceEnum>(this.accountcategory.CategorySource);
            }
            set
            {
                this.accountcategory.CategorySource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AccountCategorySourceEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.accountcategory.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string returnValue = this.accountcategory.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = this.accountcategory.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.accountcategory.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.accountcategory.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object first and then nulls the field, so GetOriginalSapObject returns
        /// null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return this.accountcategory;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic moves the type check to run time, so an argument that is
            // not an AccountCategory fails there and not at compile time.
            this.accountcategory = (dynamic)newObject;
        }
    }
}
