/*
 * Wraps an SAP DI API sales-opportunity object. Each operation calls the matching SAP method, then
 * passes the operation name to Execute on OriginalSapObject, and returns SAP's own result.
 * SetOriginalSapObject must run first, since every other method uses the field it sets.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class SalesOpportunitiesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunities
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other object type.
            this.salesopportunities = ((SAPbobsCOM.SalesOpportunities)(newObject));
        }


        private int AddOpportunity()
        {
            // SAP returns 0 on success and a nonzero error code otherwise; Execute runs whatever
            // the result.
            int result = this.salesopportunities.Add();
            Execute(OriginalSapObject, "Add");
            return result;
        }

        private int UpdateOpportunity()
        {
            int result = this.salesopportunities.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        private int RemoveOpportunity()
        {
            int result = this.salesopportunities.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }

        /// <summary>
        /// Reaches into its Owner's SAP object, so Owner and OpprId must both be set before
        /// FetchByKey is called.
        /// </summary>
        private sealed class SalesOpportunityKeyLookup
        {
            public SalesOpportunitiesSap Owner;
            public int OpprId;

            internal bool FetchByKey()
            {
                // True when an opportunity with this key exists and its data is loaded into the
                // owner's object.
                bool result = this.Owner.salesopportunities.GetByKey(this.OpprId);
                this.Owner.Execute(this.Owner.OriginalSapObject, "GetByKey");
                return result;
            }
        }
    }
}
