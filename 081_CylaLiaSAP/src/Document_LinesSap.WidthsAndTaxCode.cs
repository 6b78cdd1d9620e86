/*
 * Exposes width, address and tax fields of a document line by passing each get and set straight to
 * the wrapped document_lines object, so reads and writes always reflect its current state. Only
 * TaxType differs: it converts between this library's BoTaxTypes and SAPbobsCOM.BoTaxTypes in both
 * directions through Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {

        #region Document_Lines Members

        /// <summary>
        /// The unit is a plain int, passed through unchanged with no range check here.
        /// </summary>
        public int Width1Unit
        {
            get
            {
                return document_lines.Width1Unit;
            }
            set
            {
                document_lines.Width1Unit = value;
            }
        }

        public double Width2
        {
            get
            {
                return document_lines.Width2;
            }
            set
            {
                document_lines.Width2 = value;
            }
        }

        public int Width2Unit
        {
            get
            {
                return document_lines.Width2Unit;
            }
            set
            {
                document_lines.Width2Unit = value;
            }
        }

        public string Address
        {
            get
            {
                return document_lines.Address;
            }
            set
            {
                document_lines.Address = value;
            }
        }

        public string TaxCode
        {
            get
            {
                return document_lines.TaxCode;
            }
            set
            {
                document_lines.TaxCode = value;
            }
        }

        /// <summary>
        /// Callers see the library's BoTaxTypes rather than the SAPbobsCOM enum.
        /// </summary>
        public BoTaxTypes TaxType
        {
            get
            {
                // Each read converts the SAPbobsCOM value into the library enum.
                return Wrapper.Wrapper.ConvertEnum<BoTaxTypes>(document_lines.TaxType);
            }
            set
            {
                // Each write converts the opposite way before storing it on document_lines.
                document_lines.TaxType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTaxTypes>(value);
            }
        }

        #endregion
    }
}
