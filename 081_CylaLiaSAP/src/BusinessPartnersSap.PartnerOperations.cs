/*
 * Wraps a SAPbobsCOM.BusinessPartners COM object behind the BusinessPartners interface, exposing
 * it through the original-object getter and setter. Remove2, Add2 and Update2 each call the
 * matching COM method, pass the object and method name to Execute, and return the COM result.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public override object GetOriginalSapObject()
        {
            return businesspartners;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not a
            // SAPbobsCOM.BusinessPartners; null passes through.
            businesspartners = (SAPbobsCOM.BusinessPartners)newObject;
        }


        #region BusinessPartners Members





        private int Remove2()
        {
            // Execute runs after the COM call whatever code it returned, and that code is returned
            // unchanged.
            int Commit = businesspartners.Remove();
            Execute(OriginalSapObject, "Remove");
            return Commit;
        }

        private int Add2()
        {
            int Commit = businesspartners.Add();
            Execute(OriginalSapObject, "Add");
            return Commit;
        }

        private class Test : IArrayMapper<BoYesNoEnum>
        {
            private SAPbobsCOM.BusinessPartners origObj;
            public Test(SAPbobsCOM.BusinessPartners p)
            {
                this.origObj = p;
            }

            public BoYesNoEnum this[int pos]
            {
                get
                {
                    // Casts the value at pos to the COM enum, then converts it to the wrapper
                    // enum; the setter converts the other way.
                    return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((SAPbobsCOM.BoYesNoEnum)origObj[pos]);
                }
                set
                {
                    origObj[pos] = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
            }
        }

        private int Update2()
        {
            int Commit = businesspartners.Update();
            Execute(OriginalSapObject, "Update");
            return Commit;
        }


        #endregion
    }
}
