/*
 * Adapts an SAP DI API landed cost item line COM object to the
 * CylaLia.BaseLayer.DI.LandedCost_ItemLine interface by forwarding each property to the wrapped
 * object, so callers see its live values. Token is kept only in this wrapper and is not passed to
 * the COM object.
 */
namespace CylaLia.SAP
{
    using SAPbobsCOM;
    using BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using Wrapper;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LandedCost_ItemLine))]
    partial class LandedCost_ItemLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_ItemLine
    {
        private SAPbobsCOM.LandedCost_ItemLine landedcost_itemline;
        public SAPbobsCOM.LandedCost_ItemLine OriginalSapObject {
            get { return landedcost_itemline; }
            private set { landedcost_itemline = value; }
        }


        /// <summary>
        /// Stores the object without a null check, so a null argument only fails when a property
        /// other than Token is first read.
        /// </summary>
        public LandedCost_ItemLineSap(SAPbobsCOM.LandedCost_ItemLine __landedcost_itemline)
        {
            landedcost_itemline = __landedcost_itemline;
        }

        #region IBaseSap Members
        private string token;
        public string Token {
            get { return token; }
            set { token = value; }
        }
        #endregion


        /// <summary>
        /// DocEntry, LineNumber, Number and ItemDescription are get-only here, so this wrapper
        /// offers no way to set them.
        /// </summary>
        public int DocEntry
        {
            get { return landedcost_itemline.DocEntry; }
        }

        public int LineNumber
        {
            get { return landedcost_itemline.LineNumber; }
        }

        public CylaLia.BaseLayer.DI.LandedCostBaseDocumentTypeEnum BaseDocumentType
        {
            // ConvertEnum runs on each get and set, turning the SAP enum into the interface enum
            // and back, and nothing is cached.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LandedCostBaseDocumentTypeEnum>((object)landedcost_itemline.BaseDocumentType); }
            set { landedcost_itemline.BaseDocumentType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LandedCostBaseDocumentTypeEnum>((object)value); }
        }

        public int BaseEntry
        {
            get { return landedcost_itemline.BaseEntry; }
            set { landedcost_itemline.BaseEntry = value; }
        }

        public string Number
        {
            get { return landedcost_itemline.Number; }
        }

        public string ItemDescription
        {
            get { return landedcost_itemline.ItemDescription; }
        }
    }
}
