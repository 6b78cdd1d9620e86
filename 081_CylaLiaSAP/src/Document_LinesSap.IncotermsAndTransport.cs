/*
 * Exposes several document line properties by forwarding each read and write to the wrapped
 * document_lines object. Integer properties pass through unchanged, while the yes/no and item-type
 * properties go through Wrapper.ConvertEnum to map between this interface's enums and the
 * SAPbobsCOM enums. Nothing is cached here, so every get reads the current value straight from
 * that object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines, IDisposable, IBaseSap
    {
        public int Incoterms
        {
            get
            {
                return document_lines.Incoterms;
            }

            set
            {
                document_lines.Incoterms = value;


            }
        }

        public int TransportMode
        {
            get
            {
                return document_lines.TransportMode;
            }

            set
            {
                document_lines.TransportMode = value;

            }
        }

        public int ParentLineNum
        {
            get
            {
                return document_lines.ParentLineNum;
            }
            set
            {
                document_lines.ParentLineNum = value;

            }
        }

        /// <summary>
        /// Has only a getter, so the item type can be read but not set through this interface.
        /// </summary>
        public BoDocItemType ItemType
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoDocItemType>(document_lines.ItemType);
            }
        }

        public BoYesNoEnum ThirdParty
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.ThirdParty);
            }

            set
            {
                // The SAP enum is named in full so the conversion targets the COM type rather than
                // the BoYesNoEnum this property exposes.
                document_lines.ThirdParty = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        public BoYesNoEnum ChangeInventoryQuantityIndependently
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.ChangeInventoryQuantityIndependently);
            }

            set
            {
                document_lines.ChangeInventoryQuantityIndependently = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
