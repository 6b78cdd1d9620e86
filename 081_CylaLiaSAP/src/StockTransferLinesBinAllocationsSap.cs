/*
 * Wraps a SAPbobsCOM StockTransferLinesBinAllocations COM object behind the CylaLia.BaseLayer.DI
 * interface of the same name. Each property reads and writes straight through to the wrapped
 * object, and the enum properties pass values through Wrapper.ConvertEnum in both directions.
 * SetCurrentLine and Add call the COM method first, then pass the object and method name to the
 * inherited Execute.
 */
using System;

using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(StockTransferLinesBinAllocations))]
    class StockTransferLinesBinAllocationsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransferLinesBinAllocations
    {
        StockTransferLinesBinAllocations stocktransferlinesbinallocations;
        /// <summary>
        /// Shares its backing field with every other member, so replacing the object here or in
        /// SetOriginalSapObject changes what all properties and methods act on.
        /// </summary>
        public StockTransferLinesBinAllocations OriginalSapObject { get { return stocktransferlinesbinallocations; } private set { stocktransferlinesbinallocations = value; } }
        public StockTransferLinesBinAllocationsSap(StockTransferLinesBinAllocations __stocktransferlinesbinallocations) { stocktransferlinesbinallocations = __stocktransferlinesbinallocations; }
        string rhs;
        /// <summary>
        /// Only stores the string; nothing in this class reads it.
        /// </summary>
        public string Token { get { return rhs; } set { rhs = value; } }
        public int Count { get { return stocktransferlinesbinallocations.Count; } }
        public int BinAbsEntry { get => stocktransferlinesbinallocations.BinAbsEntry; set => stocktransferlinesbinallocations.BinAbsEntry = value; }
        public double Quantity { get => stocktransferlinesbinallocations.Quantity; set => stocktransferlinesbinallocations.Quantity = value; }
        public BaseLayer.DI.BoYesNoEnum AllowNegativeQuantity { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>((object)stocktransferlinesbinallocations.AllowNegativeQuantity); set => stocktransferlinesbinallocations.AllowNegativeQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value); }
        public int SerialAndBatchNumbersBaseLine { get => stocktransferlinesbinallocations.SerialAndBatchNumbersBaseLine; set => stocktransferlinesbinallocations.SerialAndBatchNumbersBaseLine = value; }
        public BaseLayer.DI.BinActionTypeEnum BinActionType { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BinActionTypeEnum>((object)stocktransferlinesbinallocations.BinActionType); set => stocktransferlinesbinallocations.BinActionType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinActionTypeEnum>((object)value); }
        public int BaseLineNumber { get => stocktransferlinesbinallocations.BaseLineNumber; set => stocktransferlinesbinallocations.BaseLineNumber = value; }
        /// <summary>
        /// The COM call runs before Execute, so if it throws, Execute is never reached.
        /// </summary>
        public void SetCurrentLine(int LineNum) { stocktransferlinesbinallocations.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }
        public void Add() { stocktransferlinesbinallocations.Add(); Execute(OriginalSapObject, "Add"); }
        /// <summary>
        /// After this runs the field is null, so any later property or method call throws a
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return stocktransferlinesbinallocations;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // throws on assignment instead of failing to compile.
            stocktransferlinesbinallocations = (dynamic)newObject;
        }
    }
}
