/*
 * Wraps an SAPbobsCOM.DownPaymentsToDrawDetails COM object behind the DownPaymentsToDrawDetails
 * interface, and each property reads or writes the matching member of the held COM object. Enum
 * properties map between the COM enum types and this layer's enums through Wrapper.ConvertEnum.
 * SetCurrentLine and Add call the COM method first, then pass the COM object and the method name
 * to the inherited Execute. One field holds the COM reference, reached through OriginalSapObject
 * and Get/SetOriginalSapObject. After DisposeImp clears that field, any later member call on this
 * instance dereferences null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{

    /// <summary>
    /// Ties this class to the COM type it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.DownPaymentsToDrawDetails))]
    class DownPaymentsToDrawDetailsSap : BaseCom.BaseCOMBridge, DownPaymentsToDrawDetails, IBaseSap
    {
        private SAPbobsCOM.DownPaymentsToDrawDetails downpaymentstodrawdetails;
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// The private setter lets DisposeImp clear the reference without exposing a public setter.
        /// </summary>
        public SAPbobsCOM.DownPaymentsToDrawDetails OriginalSapObject { get => downpaymentstodrawdetails; private set => downpaymentstodrawdetails = value; }
        public DownPaymentsToDrawDetailsSap(SAPbobsCOM.DownPaymentsToDrawDetails __downpaymentstodrawdetails)
        {

            downpaymentstodrawdetails = __downpaymentstodrawdetails;
        }
        public string Token { get => token; set => token = value; }
        public int RowNum { get => downpaymentstodrawdetails.RowNum; set => downpaymentstodrawdetails.RowNum = value; }
        public int SeqNum => downpaymentstodrawdetails.SeqNum;

        public int DocEntry => downpaymentstodrawdetails.DocEntry;

        public string VatGroupCode { get => downpaymentstodrawdetails.VatGroupCode; set => downpaymentstodrawdetails.VatGroupCode = value; }
        public double VatPercent => downpaymentstodrawdetails.VatPercent;

        public double AmountToDraw { get => downpaymentstodrawdetails.AmountToDraw; set => downpaymentstodrawdetails.AmountToDraw = value; }
        public double AmountToDrawFC { get => downpaymentstodrawdetails.AmountToDrawFC; set => downpaymentstodrawdetails.AmountToDrawFC = value; }
        public double AmountToDrawSC { get => downpaymentstodrawdetails.AmountToDrawSC; set => downpaymentstodrawdetails.AmountToDrawSC = value; }
        public double Tax { get => downpaymentstodrawdetails.Tax; set => downpaymentstodrawdetails.Tax = value; }
        public double TaxFC { get => downpaymentstodrawdetails.TaxFC; set => downpaymentstodrawdetails.TaxFC = value; }
        public double TaxSC { get => downpaymentstodrawdetails.TaxSC; set => downpaymentstodrawdetails.TaxSC = value; }
        /// <summary>
        /// Read-only, so the enum is converted only from the COM value to the wrapper's value.
        /// </summary>
        public BoYesNoEnum IsGrossLine => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(downpaymentstodrawdetails.IsGrossLine);

        public double GrossAmountToDraw { get => downpaymentstodrawdetails.GrossAmountToDraw; set => downpaymentstodrawdetails.GrossAmountToDraw = value; }
        public double GrossAmountToDrawFC { get => downpaymentstodrawdetails.GrossAmountToDrawFC; set => downpaymentstodrawdetails.GrossAmountToDrawFC = value; }
        public double GrossAmountToDrawSC { get => downpaymentstodrawdetails.GrossAmountToDrawSC; set => downpaymentstodrawdetails.GrossAmountToDrawSC = value; }
        /// <summary>
        /// Converts in both directions, COM enum to wrapper enum on get and back on set.
        /// </summary>
        public LineTypeEnum LineType { get => Wrapper.Wrapper.ConvertEnum<LineTypeEnum>(downpaymentstodrawdetails.LineType); set => downpaymentstodrawdetails.LineType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LineTypeEnum>(value); }
        public int Count => downpaymentstodrawdetails.Count;

        public int DocInternalID => downpaymentstodrawdetails.DocInternalID;

        public BoYesNoEnum TaxAdjust => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(downpaymentstodrawdetails.TaxAdjust);

        public void SetCurrentLine(int LineNum)
        {
            downpaymentstodrawdetails.SetCurrentLine(LineNum);
            // Execute receives the same object and the name of the method that just ran.
            Execute(OriginalSapObject, "SetCurrentLine");

        }
        public void Add()
        {
            downpaymentstodrawdetails.Add();
            Execute(OriginalSapObject, "Add");

        }

        public override void DisposeImp()
        {
            // Released before the field is nulled, while the reference is still available to pass.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;


        }

        public override object GetOriginalSapObject()
        {
            return downpaymentstodrawdetails;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked only at runtime, so an object of another type
            // throws a RuntimeBinderException here.
            downpaymentstodrawdetails = (dynamic)newObject;

        }
    }
}
