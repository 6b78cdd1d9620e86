/*
 * Exposes a report layout's printer, copy count, localization, first-printer flag and B1Version
 * settings by reading and writing each one straight through the reportlayout object, so nothing is
 * stored here. Only UseFirstPrinter needs translation, between this layer's yes/no enum and the
 * SAPbobsCOM one.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout
    {
        public string Printer
        {
            // No validation happens here; any string, null included, is handed to the SAP object
            // unchanged.
            get { return this.reportlayout.Printer; }
            set { reportlayout.Printer = value; }
        }

        public string PrinterFirstPage
        {
            get
            {
                return this.reportlayout.PrinterFirstPage;
            }
            set
            {
                this.reportlayout.PrinterFirstPage = value;
            }
        }

        public int NumberOfCopies
        {
            get
            {
                return this.reportlayout.NumberOfCopies;
            }
            set
            {
                // No range check is done here, so zero or negative counts reach the SAP object as
                // given.
                this.reportlayout.NumberOfCopies = value;
            }
        }

        public string Localization
        {
            get
            {
                return this.reportlayout.Localization;
            }
            set
            {
                this.reportlayout.Localization = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum UseFirstPrinter
        {
            get
            {
                // The SAP value is converted to the layer's own BoYesNoEnum so callers get that
                // type rather than SAPbobsCOM's; the setter converts the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.reportlayout.UseFirstPrinter);
            }
            set
            {
                this.reportlayout.UseFirstPrinter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string B1Version
        {
            get
            {
                return this.reportlayout.B1Version;
            }
            set
            {
                this.reportlayout.B1Version = value;
            }
        }
    }
}
