/*
 * Exposes the handwritten flag, print status, document and due dates, and card code and name of
 * the SAPbobsCOM documents object held in the documents field. The two enum properties pass values
 * through Wrapper.ConvertEnum on every read and write. Dates and strings pass straight through.
 * Each get or set acts directly on that shared underlying object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public BoYesNoEnum HandWritten
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.HandWritten);
            }
            set
            {
                // The setter converts to the SAPbobsCOM enum type, the reverse of the getter's
                // conversion.
                documents.HandWritten = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public PrintStatusEnum Printed
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<PrintStatusEnum>(documents.Printed);
            }
            set
            {
                documents.Printed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PrintStatusEnum>(value);
            }
        }

        public DateTime DocDate
        {
            get
            {
                return documents.DocDate;
            }
            set
            {
                // No conversion or check happens here, so the DateTime reaches the underlying
                // object as given.
                documents.DocDate = value;
            }
        }

        public DateTime DocDueDate
        {
            get
            {
                return documents.DocDueDate;
            }
            set
            {
                documents.DocDueDate = value;
            }
        }

        public string CardCode
        {
            get
            {
                return documents.CardCode;
            }
            set
            {
                // Assigned unchanged, so null or empty codes are passed on as they are.
                documents.CardCode = value;
            }
        }

        public string CardName
        {
            get
            {
                return documents.CardName;
            }
            set
            {
                documents.CardName = value;
            }
        }
    }
}
