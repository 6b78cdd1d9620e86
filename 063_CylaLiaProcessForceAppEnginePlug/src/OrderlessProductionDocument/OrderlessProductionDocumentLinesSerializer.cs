using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OrderlessProductionDocument
{
    /// <summary>
    /// Maps one OrderlessProductionDocumentLines row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class OrderlessProductionDocumentLinesSerializer : ProcessForceUdoChildBeanSerializer<OrderlessProductionDocumentLines, IOrderlessProductionDocumentLines>
    {
        /// <summary>
        /// U_DocEntry, U_DocNum, U_MorLine and U_LineNum are copied to the model as well, but
        /// neither Update nor FillNew writes them back.
        /// </summary>
        public override OrderlessProductionDocumentLines ToModel(IOrderlessProductionDocumentLines udoChild)
        {
            var model = new OrderlessProductionDocumentLines();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_RevCode = udoChild.U_RevCode;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_Qty = udoChild.U_Qty;
            model.U_RtgCode = udoChild.U_RtgCode;
            model.U_ItemType = udoChild.U_ItemType;
            model.U_BomCode = udoChild.U_BomCode;
            model.U_Classification = udoChild.U_Classification;
            model.U_Price = udoChild.U_Price;
            model.U_DocEntry = udoChild.U_DocEntry;
            model.U_DocNum = udoChild.U_DocNum;
            model.U_MorLine = udoChild.U_MorLine;
            model.U_BaseLine = udoChild.U_BaseLine;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IOrderlessProductionDocumentLines Update(IOrderlessProductionDocumentLines udoChild, OrderlessProductionDocumentLines model)
        {
            // Every assignment is guarded, so a null in the model leaves the stored value as it is
            // and cannot clear a field. U_DocEntry, U_DocNum and U_MorLine are read by ToModel but
            // never written here.
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_Classification != null) udoChild.U_Classification = model.U_Classification;
            if (model.U_Price != null) udoChild.U_Price = model.U_Price.Value;
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same fields as Update. A new row's U_DocEntry, U_DocNum, U_MorLine and U_LineNum are
        /// left as the row holds them, not taken from the model.
        /// </summary>
        public override IOrderlessProductionDocumentLines FillNew(IOrderlessProductionDocumentLines udoChild, OrderlessProductionDocumentLines model)
        {
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_Classification != null) udoChild.U_Classification = model.U_Classification;
            if (model.U_Price != null) udoChild.U_Price = model.U_Price.Value;
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
