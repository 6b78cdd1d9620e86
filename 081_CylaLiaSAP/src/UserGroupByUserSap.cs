/*
 * Wraps a SAP Business One DI API UserGroupByUser COM object behind the CylaLia DI interface,
 * passing property reads and writes straight through to it. Add, SetCurrentLine and Delete each
 * call the COM method first, then hand the same object and the method name to the inherited
 * Execute. DisposeImp releases the COM object and clears the reference, after which every member
 * that dereferences it throws.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserGroupByUser))]
    [Log]
    internal class UserGroupByUserSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserGroupByUser
    {
        private UserGroupByUser usergroupbyuser;

        public UserGroupByUser OriginalSapObject
        {
            get { return usergroupbyuser; }

            private set
            {
                usergroupbyuser = value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null object only fails at first member
        /// access.
        /// </summary>
        public UserGroupByUserSap(UserGroupByUser __usergroupbyuser)
        {
            usergroupbyuser = __usergroupbyuser;
        }

        /// <summary>
        /// Kept only on this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                // Read live from the COM object on each access, not cached.
                return usergroupbyuser.Count;
            }
        }

        public int GroupId
        {
            set
            {
                usergroupbyuser.GroupId = value;
            }
            get
            {
                return usergroupbyuser.GroupId;
            }
        }

        public DateTime StartDate
        {
            set
            {
                usergroupbyuser.StartDate = value;
            }
            get
            {
                return usergroupbyuser.StartDate;
            }
        }

        public DateTime DueDate
        {
            set
            {
                usergroupbyuser.DueDate = value;
            }
            get
            {
                return usergroupbyuser.DueDate;
            }
        }

        public void Add()
        {
            // If the COM call throws, Execute is never reached.
            usergroupbyuser.Add();
            Execute(this.OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            usergroupbyuser.SetCurrentLine(LineNum);
            // Execute receives only the method name, not LineNum.
            Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            usergroupbyuser.Delete();
            Execute(this.OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // Released before the field is nulled, so GetOriginalSapObject returns null
            // afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return usergroupbyuser;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime; null passes through unchanged.
            this.usergroupbyuser = (dynamic)newObject;
        }
    }
}
