using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OrderlessProductionTemplate
{
    /// <summary>
    /// Maps one OrderlessProductionTemplateLines row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class OrderlessProductionTemplateLinesSerializer : ProcessForceUdoChildBeanSerializer<OrderlessProductionTemplateLines, IOrderlessProductionTemplateLines>
    {
        public override OrderlessProductionTemplateLines ToModel(IOrderlessProductionTemplateLines udoChild)
        {
            var model = new OrderlessProductionTemplateLines();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_RevCode = udoChild.U_RevCode;
            model.U_RtgCode = udoChild.U_RtgCode;
            model.U_ItemType = udoChild.U_ItemType;
            model.U_BomCode = udoChild.U_BomCode;
            model.U_BaseLine = udoChild.U_BaseLine;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IOrderlessProductionTemplateLines Update(IOrderlessProductionTemplateLines udoChild, OrderlessProductionTemplateLines model)
        {
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IOrderlessProductionTemplateLines FillNew(IOrderlessProductionTemplateLines udoChild, OrderlessProductionTemplateLines model)
        {
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
