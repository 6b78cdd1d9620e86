/*
 * Exposes four SAPbobsCOM SBObob lookups as wrapped base-layer Recordsets: account segments, a
 * table's field list, a field's valid values and object permissions. Each method follows the same
 * order. It calls the COM method, wraps the result with this bridge as owner, registers a
 * descriptor in the shared disposables list, then calls Execute with the method name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class SBObobSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SBObob
    {
        public CylaLia.BaseLayer.DI.Recordset GetAccountSegmentsByCode(string AccountCode, bool AddSeperator)
        {
            // The wrapper is typed dynamic, so its conversion to the base-layer Recordset on
            // return is checked only at run time.
            dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetAccountSegmentsByCode(AccountCode, AddSeperator), this);
            // The descriptor pairs the wrapper with a lambda that repeats the same COM call with
            // the captured arguments. This lets the original SAP value be obtained again, and
            // NameMethod tags the entry.
            disposables.Add(new DisposeDecriptor() { BaseObject = origin, GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetAccountSegmentsByCode(AccountCode, AddSeperator)), NameMethod = "GetAccountSegmentsByCode" });
            // Execute runs only after the descriptor is registered and gets the same name as
            // NameMethod.
            Execute(OriginalSapObject, "GetAccountSegmentsByCode");
            return origin;
        }

        public CylaLia.BaseLayer.DI.Recordset GetTableFieldList(string TableName)
        {
            dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetTableFieldList(TableName), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = origin, GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetTableFieldList(TableName)), NameMethod = "GetTableFieldList" });
            Execute(OriginalSapObject, "GetTableFieldList");
            return origin;
        }

        public CylaLia.BaseLayer.DI.Recordset GetFieldValidValues (string TableName, string FieldName)
        {
            dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetFieldValidValues(TableName, FieldName), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = origin, GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetFieldValidValues(TableName, FieldName)), NameMethod = "GetFieldValidValues" });
            Execute(OriginalSapObject, "GetFieldValidValues");
            return origin;
        }

        public CylaLia.BaseLayer.DI.Recordset GetObjectPermission(CylaLia.BaseLayer.DI.BoObjectTypes Object)
        {
            // The enum is converted once and captured, so the first call and the descriptor's
            // repeat call use the same SAPbobsCOM value.
            SAPbobsCOM.BoObjectTypes boObject = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(Object);
            dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(sbobob.GetObjectPermission(boObject), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = origin, GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetObjectPermission(boObject)), NameMethod = "GetObjectPermission" });
            Execute(OriginalSapObject, "GetObjectPermission");
            return origin;
            
        }
    }
}
