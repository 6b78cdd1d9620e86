/*
 * Forwards contact add, update and key lookups to a late-bound object, then reports each operation
 * name to Execute with the original object, returning the late-bound result.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCOMBridge, Contacts, IDisposable, IBaseSap
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // Dynamic binding lets Add, Update and GetByKey resolve at run time.
            contacts = (dynamic)newObject;
        }

        private int AddContact()
        {
            int result =  contacts.Add();
            Execute(this.OriginalSapObject, "Add");
            return result;
        }

        private sealed class ContactKeyQuery
        {
            public ContactsSap Owner;
            public int ContactCode;

            /// <summary>
            /// Owner must be set first; the lookup reads Owner.contacts.
            /// </summary>
            internal bool GetByKey2()
            {
                bool result =  Owner.contacts.GetByKey(ContactCode);
                Owner.Execute(Owner.OriginalSapObject, "GetByKey");
                return result;
            }
        }

        private int UpdateContact()
        {
            int result =  contacts.Update();
            Execute(this.OriginalSapObject, "Update");
            return result;
        }
    }
}
