/*
 * Exposes the wrapped production-order object through get and set overrides, and wraps its Add and
 * Update calls so that each call's int result is kept and Execute is then given that object and
 * the method's name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ProductionOrdersSap : BaseCOMBridge, ProductionOrders
    {

        #region INTERFACE BARRIER

        public override object GetOriginalSapObject() => productionorders;

        public override void SetOriginalSapObject(object newObject)
        {
            // Because the field is dynamic, a wrong object type is only caught when one of its
            // members is called.
            productionorders = (dynamic)newObject;
        }


        private int AddOrder()
        {

            int result = productionorders.Add();
            // Execute runs after Add, and Add's return code is passed back as it was.
            Execute(OriginalSapObject, "Add");
            return result;

        }

        private int UpdateOrder()
        {
            int result = productionorders.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }


        #endregion






    }
}
