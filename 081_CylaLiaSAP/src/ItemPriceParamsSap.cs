/*
 * Adapts an SAP Business One ItemPriceParams COM object to the
 * CylaLia.BaseLayer.DI.ItemPriceParams interface so callers can fill in price-lookup inputs
 * without touching SAPbobsCOM directly. Every property except Token reads and writes straight
 * through to the wrapped COM object, so the wrapper holds no copy of those values. The XML load
 * and save methods call the COM object first and then pass it to the inherited Execute with the
 * method's name. The wrapped object must be set before any member is used, and it is gone after
 * DisposeImp.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ItemPriceParams))]
    [Log("detailed")]
    class ItemPriceParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemPriceParams
    {
        #region private fields
        /// <summary>
        /// Single wrapped COM instance; the constructor, SetOriginalSapObject and DisposeImp are
        /// the only places that replace it.
        /// </summary>
        ItemPriceParams itempriceparams;
        /// <summary>
        /// Kept only in the wrapper and never pushed to the COM object, so it does not appear in
        /// ToXMLString output or survive FromXMLString.
        /// </summary>
        string token;
        #endregion

        #region public properties

        public ItemPriceParams OriginalSapObject
           {
               get { return itempriceparams; }
               private set { itempriceparams = value; }
           }
        #endregion

        #region constructors

        /// <summary>
        /// Takes the COM object as given; a null argument is not rejected here and only fails
        /// later, when a forwarded member is accessed.
        /// </summary>
        public ItemPriceParamsSap(ItemPriceParams __itempriceparams)
        {
            itempriceparams = __itempriceparams;
        }

        #endregion constructors

        #region methods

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

        /// <summary>
        /// Each forwarding property dereferences itempriceparams, so after DisposeImp nulls it any
        /// get or set throws NullReferenceException.
        /// </summary>
        public string CardCode
        {
            get { return itempriceparams.CardCode; }
            set { itempriceparams.CardCode = value; }
        }

        public string ItemCode
        {
            get { return itempriceparams.ItemCode; }
            set { itempriceparams.ItemCode = value; }
        }

        public int UoMEntry
        {
            get { return itempriceparams.UoMEntry; }
            set { itempriceparams.UoMEntry = value; }
        }

        public int BlanketAgreementNumber
        {
            get { return itempriceparams.BlanketAgreementNumber; }
            set { itempriceparams.BlanketAgreementNumber = value; }
        }

        public int BlanketAgreementLine
        {
            get { return itempriceparams.BlanketAgreementLine; }
            set { itempriceparams.BlanketAgreementLine = value; }
        }

        public double UoMQuantity
        {
            get { return itempriceparams.UoMQuantity; }
            set { itempriceparams.UoMQuantity = value; }
        }

        public double InventoryQuantity
        {
            get { return itempriceparams.InventoryQuantity; }
            set { itempriceparams.InventoryQuantity = value; }
        }

        public System.DateTime Date
        {
            get { return itempriceparams.Date; }
            set { itempriceparams.Date = value; }
        }

        public string Currency
        {
            get { return itempriceparams.Currency; }
            set { itempriceparams.Currency = value; }
        }

        public int PriceList
        {
            get { return itempriceparams.PriceList; }
            set { itempriceparams.PriceList = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            itempriceparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        /// <summary>
        /// Unlike the file and FromXMLString methods, this returns the COM result without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            return itempriceparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return itempriceparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            itempriceparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));

        }

        public void FromXMLString(string bstrXML)
        {
            itempriceparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));

        }

        /// <summary>
        /// Releases the COM reference and then clears it, so the wrapper cannot hand a released
        /// object to later callers.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itempriceparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // ItemPriceParams throws at this assignment.
            itempriceparams = (dynamic)newObject;
        }

        #endregion methods
    }
}
