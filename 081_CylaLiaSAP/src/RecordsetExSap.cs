/*
 * Adapts a SAPbobsCOM RecordsetEx COM object to the RecordsetEx interface by forwarding each call
 * to the held object, with enum results converted and column values wrapped. DoQuery passes the
 * held object to the base Execute after the query runs, and DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RecordsetEx))]
    class RecordsetExSap : BaseCOMBridge, RecordsetEx
    {
        public SAPbobsCOM.RecordsetEx OriginalSapObject
        {
            get => recordsetex;
            private set => recordsetex = value;
        }

        public RecordsetExSap(SAPbobsCOM.RecordsetEx __recordsetex)
        {
            this.recordsetex = __recordsetex;
        }
        public string Token
        {
            get => ptg;
            set => ptg = value;
        }

        public int ColumnsCount { get => recordsetex.ColumnsCount; }

        public bool EoF { get => recordsetex.EoF; }

        public void DoQuery(String QueryStr)
        {
            recordsetex.DoQuery(QueryStr);
            Execute(OriginalSapObject, "DoQuery");
        }


        public BoFieldTypes GetColumnType(object Index)
        {
            return Wrapper.Wrapper.ConvertEnum<BoFieldTypes>(recordsetex.GetColumnType(Index));
        }

        public object GetColumnValue(object Index)
        {
            // Raw column values are not returned directly; they go through Wrapper.GetWrapper with
            // this instance as the second argument.
            return Wrapper.Wrapper.GetWrapper(recordsetex.GetColumnValue(Index), this);
        }

        public bool MoveNext()
        {
            return recordsetex.MoveNext();
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After release, the field is null, so later member calls throw NullReferenceException
            // instead of touching the released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return recordsetex;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A non-RecordsetEx argument throws InvalidCastException, while null is accepted.
            recordsetex = (SAPbobsCOM.RecordsetEx)newObject;
        }

        /// <summary>
        /// Only the Token property reads or writes this field.
        /// </summary>
        string ptg;


        SAPbobsCOM.RecordsetEx recordsetex;
    }
}
