/*
 * Wraps an SAPbobsCOM.UserPermissionForms COM object behind the UserPermissionForms interface, and
 * each property reads or writes the held object directly. SetCurrentLine and Add call the COM
 * method first, then pass the held object and the method name to the inherited Execute. The
 * UserFields wrapper is created the first time it is read and is registered in the inherited
 * disposables list. DisposeImp releases the COM object and sets the reference to null, so no
 * member should be used after it runs.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserPermissionForms))]
    internal class UserPermissionFormsSap : BaseCOMBridge, UserPermissionForms, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this field, and SetOriginalSapObject can replace it
        /// directly.
        /// </summary>
        private SAPbobsCOM.UserPermissionForms userpermissionforms;
        private string token;
        /// <summary>
        /// Null until UserFields is first read, then cached for later reads.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.UserPermissionForms OriginalSapObject
        {
            get
            {
                return userpermissionforms;
            }
            private set
            {
                userpermissionforms = value;
            }
        }

        public UserPermissionFormsSap(SAPbobsCOM.UserPermissionForms __userpermissionforms)
        {
            OriginalSapObject = __userpermissionforms;
        }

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

        public string FormType
        {
            get
            {
                return userpermissionforms.FormType;
            }
            set
            {
                userpermissionforms.FormType = value;
            }
        }

        public int DisplayOrder
        {
            get
            {
                return userpermissionforms.DisplayOrder;
            }
            set
            {
                userpermissionforms.DisplayOrder = value;
            }
        }

        public string PermissionID
        {
            get
            {
                return userpermissionforms.PermissionID;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // The wrapper is created once, so it is kept even if SetOriginalSapObject
                    // later swaps the COM object.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(userpermissionforms.UserFields, this);
                    // The delegate reads userpermissionforms when it is called, so it uses
                    // whichever COM object is held at that moment.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => userpermissionforms.UserFields, NameProperty = @"UserFields" });
                }
                return userfields;
            }
        }

        public int Count
        {
            get
            {
                return userpermissionforms.Count;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            userpermissionforms.SetCurrentLine(LineNum);
            // Execute runs only after the COM call has returned.
            this.Execute(this.OriginalSapObject, @"SetCurrentLine");
        }

        public void Add()
        {
            userpermissionforms.Add();
            this.Execute(this.OriginalSapObject, @"Add");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return userpermissionforms;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null is
            // assigned as is.
            this.userpermissionforms = (SAPbobsCOM.UserPermissionForms)newObject;
        }
    }
}
