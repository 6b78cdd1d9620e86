/*
 * Reads and writes a document line's package quantity, text, line type, cost-of-goods-sold account
 * and costing codes, assembly warehouse and item details by forwarding each get and set to the
 * wrapped document_lines object. Only the line type needs translating between enum types; the
 * others are direct pass-throughs and this layer adds no validation.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        public double PackageQuantity
        {
            get
            {
                return this.document_lines.PackageQuantity;
            }

            set
            {
                this.document_lines.PackageQuantity = value;
            }
        }

        /// <summary>
        /// Read-only here because there is no setter.
        /// </summary>
        public string Text
        {
            get
            {
                return this.document_lines.Text;
            }
        }

        public BoDocLineType LineType
        {
            get
            {
                // ConvertEnum maps the COM value onto the wrapper's own BoDocLineType, so callers
                // of this interface see that enum instead of the SAPbobsCOM one.
                return Wrapper.Wrapper.ConvertEnum<BoDocLineType>(document_lines.LineType);
            }

            set
            {
                // The setter converts the other way, since the COM property takes
                // SAPbobsCOM.BoDocLineType.
                document_lines.LineType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocLineType>(value);
            }
        }

        public string COGSCostingCode
        {
            get
            {
                return this.document_lines.COGSCostingCode;
            }

            set
            {
                this.document_lines.COGSCostingCode = value;
            }
        }

        public string COGSAccountCode
        {
            get
            {
                return this.document_lines.COGSAccountCode;
            }

            set
            {
                this.document_lines.COGSAccountCode = value;
            }
        }

        public string ChangeAssemlyBoMWarehouse
        {
            get
            {
                return this.document_lines.ChangeAssemlyBoMWarehouse;
            }

            set
            {
                this.document_lines.ChangeAssemlyBoMWarehouse = value;
            }
        }

        /// <summary>
        /// Like the other string properties, it is forwarded without conversion.
        /// </summary>
        public string ItemDetails
        {
            get
            {
                return this.document_lines.ItemDetails;
            }

            set
            {
                this.document_lines.ItemDetails = value;
            }
        }
    }
}
