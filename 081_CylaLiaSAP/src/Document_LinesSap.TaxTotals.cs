/*
 * Exposes a document line's tax, total and unit-of-measure values by forwarding each property to
 * the document_lines field, with no caching or checks in between. NetTaxAmountSC and
 * TotalEqualizationTax have only getters, so they cannot be set through this class. DeferredTax is
 * the only property that converts, mapping between the DI and SAPbobsCOM yes/no enums in both
 * directions.
 */
using CylaLia.BaseLayer;

using DI = CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, DI.Document_Lines, IBaseSap
    {
        /// <summary>
        /// A set writes through at once and nothing is stored locally, so a later get returns
        /// whatever document_lines then reports.
        /// </summary>
        public double NetTaxAmountFC
        {
            get
            {
                return document_lines.NetTaxAmountFC;
            }
            set
            {
                document_lines.NetTaxAmountFC = value;
            }
        }

        public double NetTaxAmountSC
        {
            get
            {
                return document_lines.NetTaxAmountSC;
            }
        }

        public double LineTotal
        {
            get
            {
                return document_lines.LineTotal;
            }
            set
            {
                document_lines.LineTotal = value;
            }
        }

        public double TaxPercentagePerRow
        {
            get
            {
                return document_lines.TaxPercentagePerRow;
            }
            set
            {
                document_lines.TaxPercentagePerRow = value;
            }
        }

        public double TaxTotal
        {
            get
            {
                return document_lines.TaxTotal;
            }
            set
            {
                document_lines.TaxTotal = value;
            }
        }

        /// <summary>
        /// The two enum types are distinct, so each direction goes through Wrapper.ConvertEnum
        /// instead of a plain cast.
        /// </summary>
        public DI.BoYesNoEnum DeferredTax
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(document_lines.DeferredTax);
            }
            set
            {
                document_lines.DeferredTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double TotalEqualizationTax
        {
            get
            {
                return document_lines.TotalEqualizationTax;
            }
        }

        /// <summary>
        /// The string is handed over as given, with no trimming or validation here.
        /// </summary>
        public string MeasureUnit
        {
            get
            {
                return document_lines.MeasureUnit;
            }
            set
            {
                document_lines.MeasureUnit = value;
            }
        }
    }
}
