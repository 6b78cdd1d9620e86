/*
 * Adapts an SAPbobsCOM.FinancePeriods COM collection to the CylaLia.BaseLayer.DI.FinancePeriods
 * interface by forwarding each call to the object held in the financeperiods field. Item and Add
 * wrap the returned period with Wrapper.GetWrapper, using this instance as parent. They then
 * record a descriptor in disposables and call Execute with the method name. DisposeImp releases
 * the held COM object and clears the field.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FinancePeriods))]
    internal class FinancePeriodsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FinancePeriods
    {

        private SAPbobsCOM.FinancePeriods financeperiods;
        public SAPbobsCOM.FinancePeriods OriginalSapObject { get => financeperiods; private set => financeperiods = value; }

        public FinancePeriodsSap(SAPbobsCOM.FinancePeriods __financeperiods)
        {

            financeperiods = __financeperiods;
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        string token;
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

        public int Count
        {
            get
            {
                return financeperiods.Count;
            }
        }

        public CylaLia.BaseLayer.DI.FinancePeriod Item(object vtIndex)
        {
            // The descriptor's delegate repeats the same Item call, capturing vtIndex, so the
            // underlying period can be fetched again from the collection.
            var y = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FinancePeriod>(financeperiods.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = y,
                GetOriginSAPValueMethod = () => financeperiods.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return y;
        }

        public CylaLia.BaseLayer.DI.FinancePeriod Add()
        {
            // The new period comes back already wrapped, so callers never touch the raw COM
            // object.
            var y = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FinancePeriod>(financeperiods.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = y,
                GetOriginSAPValueMethod = () => financeperiods.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return y;
        }

        public void ToXMLFile(string bstrFileName)
        {

            financeperiods.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this call and GetXMLSchema forward without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return financeperiods.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return financeperiods.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // After the field is nulled, GetOriginalSapObject returns null and any forwarding
            // member throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return financeperiods;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object fails
            // at this assignment.
            financeperiods = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported; callers must loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
