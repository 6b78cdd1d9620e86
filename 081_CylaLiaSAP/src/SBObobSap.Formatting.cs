/*
 * Exposes SAP business-object helper queries as wrapped recordsets. Each method calls the matching
 * sbobob function and wraps the returned SAPbobsCOM.Recordset with this bridge as owner. It then
 * records the wrapper in the shared disposables list, along with a delegate that repeats the same
 * sbobob call and the method name, and passes OriginalSapObject and that name to Execute before
 * returning the wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class SBObobSap : BaseCOMBridge, BaseLayer.DI.SBObob
    {
        public Recordset GetContactEmployees(string CardCode)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetContactEmployees(CardCode), this);
            // The descriptor is added before Execute runs, so the wrapper is already listed when
            // Execute is called with this method's name.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = delegate ()
                {
                    // The delegate captures CardCode, so invoking it calls SAP again with the same
                    // argument instead of returning the recordset already wrapped.
                    return sbobob.GetContactEmployees(CardCode);
                },
                NameMethod = nameof(GetContactEmployees)
            });
            Execute(OriginalSapObject, nameof(GetContactEmployees));
            return wrapper;
        }

        public Recordset Format_DateToString(DateTime inDate)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.Format_DateToString(inDate), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = delegate ()
                {
                    return sbobob.Format_DateToString(inDate);
                },
                NameMethod = nameof(Format_DateToString)
            });
            Execute(OriginalSapObject, nameof(Format_DateToString));
            return wrapper;
        }

        public Recordset Format_StringToDate(string inStr)
        {
            // The result is a wrapped recordset, not a DateTime, so callers read the converted
            // value from the wrapper.
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.Format_StringToDate(inStr), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = delegate ()
                {
                    return sbobob.Format_StringToDate(inStr);
                },
                NameMethod = nameof(Format_StringToDate)
            });
            Execute(OriginalSapObject, nameof(Format_StringToDate));
            return wrapper;
        }

        public Recordset Format_MoneyToString(double inMoney, BoMoneyPrecisionTypes inPrecision)
        {
            // The enum is converted to the SAP type once, and both the first call and the stored
            // delegate reuse this value.
            var _inprecision =Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMoneyPrecisionTypes>(inPrecision);
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.Format_MoneyToString(inMoney, _inprecision ), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = delegate ()
                {
                    return sbobob.Format_MoneyToString(inMoney, _inprecision);
                },
                NameMethod = nameof(Format_MoneyToString)
            });
            Execute(OriginalSapObject, nameof(Format_MoneyToString));
            return wrapper;
        }
    }
}
