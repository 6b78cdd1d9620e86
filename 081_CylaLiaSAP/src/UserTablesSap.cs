/*
 * Wraps an SAP COM UserTables collection behind the UserTables interface. Count reads straight
 * through to the COM object, while Item wraps each fetched table and records it in the base
 * class's disposables list. DisposeImp releases the COM object, and the Get/SetOriginalSapObject
 * overrides let the base class read or swap the wrapped instance.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserTables))]
    partial class UserTablesSap : BaseCOMBridge, UserTables
    {

        [Log]
        public SAPbobsCOM.UserTables OriginalSapObject
        {
            get
            {
                return usertables;
            }
            private set
            {
                usertables = value;
            }
        }
        private SAPbobsCOM.UserTables usertables;

        public UserTablesSap(SAPbobsCOM.UserTables __usertables) 
        {
            usertables = __usertables;
        }
        
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        private string token;

        public int Count
        {
            get { return usertables.Count; }
        }

        [Log]
        public CylaLia.BaseLayer.DI.UserTable Item(object Index)
        {
            // The raw UserTable returned for Index is wrapped with this object as its parent.
            var tmp_reso = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserTable>(usertables.Item(Index), this);
            // The lambda re-reads usertables.Item with the same Index, so the entry can fetch the
            // underlying COM value again.
            this.disposables.Add(new DisposeDecriptor(){
                BaseObject = tmp_reso, 
                GetOriginSAPValueMethod = () => usertables.Item(Index), 
                NameMethod = "Item"
            });
            this.Execute(this.OriginalSapObject, "Item");

            return tmp_reso;
        }


        [Log]
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field means later Count or Item calls throw rather than use a released
            // object.
            this.OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return this.usertables;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime and fails if newObject is not a
            // UserTables.
            usertables = (dynamic)newObject;
        }
    }
}
