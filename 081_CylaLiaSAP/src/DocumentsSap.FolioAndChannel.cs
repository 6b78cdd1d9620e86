/*
 * Exposes manual-number, folio, document-subtype and business-partner channel fields of the
 * wrapped documents object through the CylaLia Documents interface. Strings and integers pass
 * straight through, while enum values go through Wrapper.ConvertEnum between the CylaLia and
 * SAPbobsCOM enum types on every get and set.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public string ManualNumber { get => documents.ManualNumber; set => documents.ManualNumber = value; }
        /// <summary>
        /// Each read and write converts again, so nothing converted is cached on this wrapper.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum UseShpdGoodsAct
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.UseShpdGoodsAct);
            set => documents.UseShpdGoodsAct = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public int FolioNumber { get => documents.FolioNumber; set => documents.FolioNumber = value; }
        public CylaLia.BaseLayer.DI.BoDocumentSubType DocumentSubType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDocumentSubType>(documents.DocumentSubType); set => documents.DocumentSubType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocumentSubType>(value); }
        public string BPChannelCode { get => documents.BPChannelCode; set => documents.BPChannelCode = value; }
        public int BPChannelContact { get => documents.BPChannelContact; set => documents.BPChannelContact = value; }
    }
}
