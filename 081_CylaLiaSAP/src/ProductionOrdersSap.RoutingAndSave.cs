/*
 * Exposes routing, allocation, passport and attachment settings of a wrapped production order
 * object, and saves it to file or XML. The enum properties translate values between the local enum
 * types and the SAPbobsCOM enums in both directions. Each save method first calls the wrapped
 * object, then passes the original SAP object and the operation name to Execute.
 */
using System.Security.AccessControl;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;

namespace CylaLia.SAP {
    internal partial class ProductionOrdersSap : BaseCOMBridge, ProductionOrders {
        public ResourceAllocationEnum RoutingDateCalculation {
            get {
                // Reading converts the wrapped SAPbobsCOM value into the local
                // ResourceAllocationEnum.
                return Wrapper.Wrapper.ConvertEnum<ResourceAllocationEnum>
                    (productionorders.RoutingDateCalculation);
            }
            set {
                productionorders.RoutingDateCalculation =
                    Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceAllocationEnum>(value);
            }
        }

        public BoUpdateAllocationEnum UpdateAllocation {
            get {
                return Wrapper.Wrapper.ConvertEnum<BoUpdateAllocationEnum>(productionorders.UpdateAllocation);
            }
            set { productionorders.UpdateAllocation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoUpdateAllocationEnum>(value); }
        }

        public string SAPPassport {
            // Read-only here: there is no setter.
            get { return productionorders.SAPPassport; }
        }

        public int AttachmentEntry {
            get { return productionorders.AttachmentEntry; }
            set { productionorders.AttachmentEntry = value; }
        }

        public void SaveToFile(string bstrFileName) {
            productionorders.SaveToFile(bstrFileName);
            // Runs only after the wrapped SaveToFile returns.
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName) {
            // The ref argument is passed straight through, so any value the wrapped SaveXML
            // assigns reaches the caller.
            productionorders.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }
    }
}
