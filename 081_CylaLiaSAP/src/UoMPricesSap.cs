/*
 * Wraps one SAP DI API UoMPrices COM object behind the program's own UoMPrices interface, so
 * callers never touch the COM type directly. Each property reads or writes the same-named member
 * of the wrapped object, and only Auto converts between the wrapper's and the COM library's
 * BoYesNoEnum. Add, SetCurrentLine and Delete first call the COM method and then pass the object
 * and the method name to the base class's Execute. DisposeImp releases the COM object and clears
 * the reference, so the instance must not be used afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UoMPrices))]
    internal class UoMPricesSap : BaseCOMBridge, UoMPrices
    {
        /// <summary>
        /// Every member reads this field without a null check, so after DisposeImp or a null from
        /// SetOriginalSapObject each access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.UoMPrices uomprices;

        public SAPbobsCOM.UoMPrices OriginalSapObject
        {
            get { return uomprices; }
            private set { uomprices = value; }
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;

        public UoMPricesSap(SAPbobsCOM.UoMPrices __uomprices)
        {
            uomprices = __uomprices;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return uomprices.Count; }
        }

        public int PriceList
        {
            get { return uomprices.PriceList; }
            set { uomprices.PriceList = value; }
        }

        public int UoMEntry
        {
            get { return uomprices.UoMEntry; }
            set { uomprices.UoMEntry = value; }
        }

        public double ReduceBy
        {
            get { return uomprices.ReduceBy; }
            set { uomprices.ReduceBy = value; }
        }

        public double Price
        {
            get { return uomprices.Price; }
            set { uomprices.Price = value; }
        }

        public string Currency
        {
            get { return uomprices.Currency; }
            set { uomprices.Currency = value; }
        }

        public double AdditionalReduceBy1
        {
            get { return uomprices.AdditionalReduceBy1; }
            set { uomprices.AdditionalReduceBy1 = value; }
        }

        public double AdditionalPrice1
        {
            get { return uomprices.AdditionalPrice1; }
            set { uomprices.AdditionalPrice1 = value; }
        }

        public string AdditionalCurrency1
        {
            get { return uomprices.AdditionalCurrency1; }
            set { uomprices.AdditionalCurrency1 = value; }
        }

        public double AdditionalReduceBy2
        {
            get { return uomprices.AdditionalReduceBy2; }
            set { uomprices.AdditionalReduceBy2 = value; }
        }

        public double AdditionalPrice2
        {
            get { return uomprices.AdditionalPrice2; }
            set { uomprices.AdditionalPrice2 = value; }
        }

        public string AdditionalCurrency2
        {
            get { return uomprices.AdditionalCurrency2; }
            set { uomprices.AdditionalCurrency2 = value; }
        }

        /// <summary>
        /// ConvertEnum maps the value across the two enum types in each direction, so a get or set
        /// never passes the other library's enum through.
        /// </summary>
        public BoYesNoEnum Auto
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(uomprices.Auto); }
            set { uomprices.Auto = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public void Add()
        {
            uomprices.Add();
            Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// The per-line properties act on the line selected here, so call this before reading or
        /// writing a line other than the current one.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            uomprices.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            uomprices.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// The reference is cleared after the release so that no later call can reach the released
        /// COM object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return uomprices;
        }

        /// <summary>
        /// The dynamic conversion is checked at run time, so an object that is not a UoMPrices
        /// fails with a binder exception on this assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            uomprices = (dynamic)newObject;
        }
    }
}
