/*
 * Exposes properties of the underlying document_lines object, mostly as direct get/set
 * pass-throughs, with the yes/no enum cast between the wrapper's BoYesNoEnum and SAPbobsCOM's.
 * Withholding tax lines are wrapped on first access, cached and registered for disposal.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    partial class Document_LinesSap : BaseCom.BaseCOMBridge, Document_Lines
    {
        public double UnitsOfMeasurment
        {
            get
            {
                return document_lines.UnitsOfMeasurment;
            }
            set
            {
                document_lines.UnitsOfMeasurment = value;
            }
        }
        public double ExciseAmount
        {
            get
            {
                return document_lines.ExciseAmount;
            }
            set
            {
                document_lines.ExciseAmount = value;
            }
        }
        /// <summary>
        /// TaxPerUnit and TotalInclTax have only getters, so callers can read these values but
        /// cannot set them through this wrapper.
        /// </summary>
        public double TaxPerUnit
        {
            get
            {
                return document_lines.TaxPerUnit;
            }
        }
        public double TotalInclTax
        {
            get
            {
                return document_lines.TotalInclTax;
            }
        }
        public string CountryOrg
        {
            get
            {
                return document_lines.CountryOrg;
            }
            set
            {
                document_lines.CountryOrg = value;
            }
        }
        public string SWW
        {
            get
            {
                return document_lines.SWW;
            }
            set
            {
                document_lines.SWW = value;
            }
        }
        public BoYesNoEnum ConsumerSalesForecast
        {
            get
            {
                // The casts map by numeric value, so both BoYesNoEnum types must keep matching
                // underlying values.
                return (BoYesNoEnum)document_lines.ConsumerSalesForecast;
            }
            set
            {
                document_lines.ConsumerSalesForecast = (SAPbobsCOM.BoYesNoEnum)value;
            }
        }

        /// <summary>
        /// The null check means the COM collection is wrapped once and one DisposeDecriptor is
        /// added; later reads return the cached wrapper, and the descriptor's delegate re-reads the
        /// COM property when needed.
        /// </summary>
        public WithholdingTaxLines WithholdingTaxLines { get { if (withholdingtaxlines == null) { withholdingtaxlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxLines>(document_lines.WithholdingTaxLines, this); disposables.Add(new DisposeDecriptor { BaseObject = withholdingtaxlines, GetOriginSAPValueMethod = () => document_lines.WithholdingTaxLines, NameProperty = "WithholdingTaxLines" }); } return withholdingtaxlines; } }
    }
}
