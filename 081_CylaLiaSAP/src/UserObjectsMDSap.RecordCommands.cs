/*
 * Holds a dynamically typed SAP user-object handle that callers can read or replace, and runs Add,
 * Update or Remove on it, returning each call's integer result after passing the object and
 * operation name to Execute.
 */
namespace CylaLia.SAP
{
    #region

    using CylaLia.BaseLayer.DI;
    using SAP.Wrapper;
    using System.Collections.Generic;
    using BaseLayer.DI;
    using BaseCom;

    #endregion
    
    partial class UserObjectsMDSap : BaseCOMBridge, UserObjectsMD
    {
        public override object GetOriginalSapObject()
        {
            return this.userobjectsmd;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, a wrong object type fails only when a record method is
            // called.
            this.userobjectsmd = (dynamic)newObject;
        }
        private int AddRecord()
        {
            // The SAP call runs before Execute, and its integer is returned unchanged.
            int added = this.userobjectsmd.Add();
            Execute(this.OriginalSapObject, "Add");
            return added;
        }

        private int UpdateRecord()
        {
            int updated = this.userobjectsmd.Update();
            Execute(this.OriginalSapObject, "Update");
            return updated;
        }
        private int RemoveRecord()
        {
            int removed = this.userobjectsmd.Remove();
            Execute(this.OriginalSapObject, "Remove");
            return removed;
        }
    }
}
