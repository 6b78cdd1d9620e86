/*
 * Wraps an SAPbobsCOM ReportLayout COM object behind the CylaLia ReportLayout interface. Name,
 * Author and Remarks read and write straight through to the wrapped object, while Token lives only
 * in this wrapper. The constructor stores the COM object, which every pass-through property
 * dereferences.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.ReportLayout))]
    internal partial class ReportLayoutSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout
    {
        #region Private Declarations
        private SAPbobsCOM.ReportLayout reportlayout;
        private string tokenValue;
        private CylaLia.BaseLayer.DI.ReportLayoutItems reportlayoutitems;
        private CylaLia.BaseLayer.DI.ReportLayout_TranslationLines translationlines;
        #endregion
        #region Properties
        /// <summary>
        /// The new modifier hides the inherited member of the same name so callers get the typed
        /// COM object; the private setter limits assignment to this class.
        /// </summary>
        public new SAPbobsCOM.ReportLayout OriginalSapObject
        {
            get
            {
                return reportlayout;
            }
            private set
            {
                reportlayout = value;
            }
        }
        #endregion

        #region Constructores
        public ReportLayoutSap(SAPbobsCOM.ReportLayout __reportlayout)
        {
            this.OriginalSapObject = __reportlayout;


        }
        #endregion

        #region
        public string Token { get { return this.tokenValue; } set { this.tokenValue = value; } }
        public string Name { get { return reportlayout.Name; } set { reportlayout.Name = value; } }
        public string Author { get { return reportlayout.Author; } set { reportlayout.Author = value; } }
        public string Remarks { get { return reportlayout.Remarks; } set { reportlayout.Remarks = value; } }
        #endregion

    }
}
