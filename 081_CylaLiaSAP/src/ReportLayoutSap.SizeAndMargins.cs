/*
 * Exposes width, height and four margins as read-write integers that pass straight through to the
 * reportlayout field, plus a read-only Editable value returned as BoYesNoEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ReportLayoutSap : BaseCOMBridge, ReportLayout
    {
        /// <summary>
        /// Nothing is cached here; each get or set goes directly to reportlayout, so reads show its
        /// current value.
        /// </summary>
        public int Width
        {
            get { return reportlayout.Width; }
            set { reportlayout.Width = value; }
        }

        public int Height
        {
            get { return reportlayout.Height; }
            set { reportlayout.Height = value; }
        }

        public int LeftMargin
        {
            get { return reportlayout.LeftMargin; }
            set { reportlayout.LeftMargin = value; }
        }

        public int RightMargin
        {
            get { return reportlayout.RightMargin; }
            set { reportlayout.RightMargin = value; }
        }

        public int TopMargin
        {
            get { return reportlayout.TopMargin; }
            set { reportlayout.TopMargin = value; }
        }

        public int BottomMargin
        {
            get { return reportlayout.BottomMargin; }
            set { reportlayout.BottomMargin = value; }
        }

        /// <summary>
        /// Has no setter. Each read passes reportlayout.Editable through
        /// Wrapper.Wrapper.ConvertEnum to yield a BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum Editable
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.Editable); }
        }
    }
}
