/*
 * Exposes the tax-code, credit-origin, inventory-movement and agreement fields of a document line
 * through the BaseLayer.DI.Document_Lines interface. Each get and set forwards straight to
 * document_lines; only the yes/no flag is translated between enum types.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, BaseLayer.DI.Document_Lines
    {
        /// <summary>
        /// Every read and write goes to document_lines, so this class keeps no copy of the value.
        /// </summary>
        public string CSTforPIS
        {
            get
            {
                return document_lines.CSTforPIS;
            }
            set
            {
                document_lines.CSTforPIS = value;
            }
        }

        public string CSTforCOFINS
        {
            get
            {
                return document_lines.CSTforCOFINS;
            }
            set
            {
                document_lines.CSTforCOFINS = value;
            }
        }

        public string CreditOriginCode
        {
            get
            {
                return document_lines.CreditOriginCode;
            }
            set
            {
                document_lines.CreditOriginCode = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum WithoutInventoryMovement
        {
            get
            {
                // The getter converts the SAPbobsCOM value to the BaseLayer enum and the setter
                // converts back, both through Wrapper.ConvertEnum with the target enum as its type
                // argument.
                return Wrapper.Wrapper.ConvertEnum < BaseLayer.DI.BoYesNoEnum>(document_lines.WithoutInventoryMovement);
            }
            set
            {
                document_lines.WithoutInventoryMovement = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// AgreementNo and AgreementRowNumber pass through as plain ints, with no range or pairing
        /// check here.
        /// </summary>
        public int AgreementNo
        {
            get
            {
                return document_lines.AgreementNo;
            }
            set
            {
                document_lines.AgreementNo = value;
            }
        }

        public int AgreementRowNumber
        {
            get
            {
                return document_lines.AgreementRowNumber;
            }
            set
            {
                document_lines.AgreementRowNumber = value;
            }
        }


    }
}
