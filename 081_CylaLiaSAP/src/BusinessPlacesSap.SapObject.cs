/*
 * Deletes a business-places record through a dynamically typed underlying object and manages that
 * object's COM lifetime. Remove joins the transaction already open for Token, or else runs the
 * same steps once without one. In both paths it calls Remove on businessplaces, then Execute with
 * "Remove", and returns the first call's result.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    internal partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {
        public int Remove()
        {
            // With an active transaction the steps run directly, so they commit or roll back along
            // with it.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                var removeResult = businessplaces.Remove(); 
                 
                Execute(OriginalSapObject, "Remove"); 
                return removeResult;
            }

            return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var removeResult = businessplaces.Remove(); 
                      
                        Execute(OriginalSapObject, "Remove"); 
                        return removeResult;
                    },
                    Token);
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release stops later calls from reaching the released COM
            // object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return businessplaces;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            businessplaces = (dynamic)newObject;
        }
    }
}
