/*
 * Forwards SBObob queries to the inner sbobob object, converting this layer's enums to their
 * SAPbobsCOM counterparts first. GetObjectKeyBySingleValue returns a COM Recordset, so it wraps
 * the result, registers the wrapper in disposables, and calls Execute before handing it back. The
 * other three methods return the string or int from sbobob as is.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class SBObobSap : BaseCOMBridge, SBObob, IBaseSap
    {
        public Recordset GetObjectKeyBySingleValue(BoObjectTypes ObjNum, string PropName, string Value, BoQueryConditions Condition)
        {
            SAPbobsCOM.BoObjectTypes _objnum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(ObjNum);
            SAPbobsCOM.BoQueryConditions _condition = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoQueryConditions>(Condition);
            // The returned value is typed dynamic, so the wrapper's actual type is settled at run
            // time and then returned as Recordset.
            dynamic objReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetObjectKeyBySingleValue(_objnum, PropName, Value, _condition), this);
            // The lambda captures the converted enums and the strings, so invoking it repeats the
            // identical COM query.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = objReturn,
                GetOriginSAPValueMethod = () => sbobob.GetObjectKeyBySingleValue(_objnum, PropName, Value, _condition),
                NameMethod = "GetObjectKeyBySingleValue"
            });
            Execute(this.OriginalSapObject, "GetObjectKeyBySingleValue");

            return objReturn;
        }
        public string ConvertEnumValueToValidValue(string enumName, int enumValue)
        {
            var objReturn = sbobob.ConvertEnumValueToValidValue(enumName, enumValue);

            return objReturn;
        }
        public int ConvertValidValueToEnumValue(string enumName, string ValidValue)
        {
            var objReturn = sbobob.ConvertValidValueToEnumValue(enumName, ValidValue);

            return objReturn;
        }
        public string GetValidValueDescription(BoObjectTypes ObjNum, string ObjectName, string PropertyName, int enumValue)
        {
            // Only ObjNum needs conversion; the names and enumValue pass through unchanged.
            SAPbobsCOM.BoObjectTypes _objnum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(ObjNum);
            var objReturn = sbobob.GetValidValueDescription(_objnum, ObjectName, PropertyName, enumValue);
           
            return objReturn;
        }
    }
}
