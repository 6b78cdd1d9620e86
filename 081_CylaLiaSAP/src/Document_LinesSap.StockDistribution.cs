/*
 * Exposes a set of document-line properties by forwarding each get and set straight to the
 * document_lines field, so nothing is cached or stored here. Enum-typed properties go through
 * Wrapper.Wrapper.ConvertEnum so that callers see this layer's enum types rather than the
 * SAPbobsCOM ones.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        /// <summary>
        /// The value is boxed to object before ConvertEnum, and the setter converts the opposite
        /// way into SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum DistributeExpense { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)document_lines.DistributeExpense); set => document_lines.DistributeExpense = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value); }
        public string ShipToCode { get => document_lines.ShipToCode; set => document_lines.ShipToCode = value; }
        public double RowTotalFC { get => document_lines.RowTotalFC; set => document_lines.RowTotalFC = value; }
        /// <summary>
        /// From here down to BaseOpenQuantity the properties have getters only, so callers can read
        /// these values but cannot set them through this class.
        /// </summary>
        public double RowTotalSC { get => document_lines.RowTotalSC; }
        public double LastBuyInmPrice { get => document_lines.LastBuyInmPrice; }
        public double LastBuyDistributeSumFc { get => document_lines.LastBuyDistributeSumFc; }
        public double LastBuyDistributeSumSc { get => document_lines.LastBuyDistributeSumSc; }
        public double LastBuyDistributeSum { get => document_lines.LastBuyDistributeSum; }
        public double StockDistributesumForeign { get => document_lines.StockDistributesumForeign; }
        public double StockDistributesumSystem { get => document_lines.StockDistributesumSystem; }
        public double StockDistributesum { get => document_lines.StockDistributesum; }
        public double StockInmPrice { get => document_lines.StockInmPrice; }
        /// <summary>
        /// A read-only enum: it is converted on every read, and no setter converts back.
        /// </summary>
        public BoDocumentLinePickStatus PickStatusEx { get => Wrapper.Wrapper.ConvertEnum<BoDocumentLinePickStatus>((object)document_lines.PickStatusEx); }
        public int VisualOrder { get => document_lines.VisualOrder; }
        public double BaseOpenQuantity { get => document_lines.BaseOpenQuantity; }
        public double UnitPrice { get => document_lines.UnitPrice; set => document_lines.UnitPrice = value; }
        /// <summary>
        /// Writable again: the setter maps the value into SAPbobsCOM.BoStatus before assigning it.
        /// </summary>
        public BoStatus LineStatus { get => Wrapper.Wrapper.ConvertEnum<BoStatus>((object)document_lines.LineStatus); set => document_lines.LineStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoStatus>((object)value); }
    }
}
