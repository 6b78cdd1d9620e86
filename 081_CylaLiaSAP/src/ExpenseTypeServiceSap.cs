/*
 * Wraps a SAPbobsCOM ExpenseTypeService COM object behind the CylaLia ExpenseTypeService
 * interface. Each call unwraps its wrapper arguments to their COM objects, calls the COM service,
 * and wraps any result through Wrapper.GetWrapper with this bridge as parent. Get and Add also
 * record their result in disposables, and every data operation then calls Execute with the
 * operation's name.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.ExpenseTypeService))]
    class ExpenseTypeServiceSap : BaseCOMBridge, ExpenseTypeService
    {
        /// <summary>
        /// Raw COM service used by every member; DisposeImp sets it to null, so later calls throw
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ExpenseTypeService expensetypeservice;
        private string token;

        public SAPbobsCOM.ExpenseTypeService OriginalSapObject
        {
            get
            {
                return expensetypeservice;
            }
            private set
            {
                expensetypeservice = value;
            }
        }
        public ExpenseTypeServiceSap(SAPbobsCOM.ExpenseTypeService __expensetypeservice)
        {
            expensetypeservice = __expensetypeservice;
        }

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
        public object GetDataInterface(ExpenseTypeServiceDataInterfaces enumMSDI)
        {
            // The caller's enum is converted to the SAPbobsCOM enum before the COM call.
            var _private0 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExpenseTypeServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper((expensetypeservice.GetDataInterface(_private0)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper((expensetypeservice.GetDataInterfaceFromXMLFile(bstrFileName)), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper((expensetypeservice.GetDataInterfaceFromXMLString(bstrXMLString)), this);
        }
        public ExpenseTypeData Get(ExpenseTypeParams pIExpenseTypeParams)
        {
            // The 'as' cast yields null for any ExpenseTypeParams that is not
            // ExpenseTypeParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.ExpenseTypeParams _private1 = ((pIExpenseTypeParams as ExpenseTypeParamsSap).OriginalSapObject);
            var retVal1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExpenseTypeData>(expensetypeservice.Get(_private1), this);
            // The stored lambda calls Get again with the same COM params each time it runs; it
            // does not return the first result.
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal1, GetOriginSAPValueMethod = () => { return expensetypeservice.Get(_private1); }, NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return retVal1;
        }
        public ExpenseTypeParams Add(ExpenseTypeData pIExpenseTypeData)
        {
            // As in Get, only an ExpenseTypeDataSap argument unwraps without throwing.
            SAPbobsCOM.ExpenseTypeData _private2 = ((pIExpenseTypeData as ExpenseTypeDataSap).OriginalSapObject);
            var retVal2 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExpenseTypeParams>(expensetypeservice.Add(_private2), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal2, GetOriginSAPValueMethod = () => { return expensetypeservice.Add(_private2); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return retVal2;
        }
        public void Update(ExpenseTypeData pIExpenseTypeData)
        {
            SAPbobsCOM.ExpenseTypeData _private3 = ((pIExpenseTypeData as ExpenseTypeDataSap).OriginalSapObject);
            // Update returns nothing, so unlike Get and Add it records no disposable.
            expensetypeservice.Update(_private3);
            Execute(OriginalSapObject, "Update");
        }
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, since after clearing there
            // is no reference left to release.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return expensetypeservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an object that is not an
            // ExpenseTypeService throws there.
            expensetypeservice = (dynamic)newObject;
        }
    }
}
