/*
 * Converts a maintenance order's document-link rows between the API row interface IDocument and
 * the plugin's Document model. ToModel copies the listed U_ fields out, reading U_LineNum through
 * the IUDOChildBean view, and then calls UDFsToModel. Update and FillNew write none of those
 * fields and only pass the row to UDFsToUdo, so a model's values for them are not stored by those
 * paths. FillNewExtended alone writes every listed field, through the string-keyed indexer and
 * without null checks.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// Like ChecklistSerializer, it declares no fields and maps a single row per call through the
    /// base-class contract.
    /// </summary>
    public class DocumentSerializer : ProcessForceUdoChildBeanSerializer<AppEngine.Plugin.Models.Models.MaintenanceOrder.Document, IDocument>
    {
        /// <summary>
        /// Builds a new model on each call. Every value is assigned with no explicit cast, unlike
        /// the enum casts in ChecklistSerializer.
        /// </summary>
        public override AppEngine.Plugin.Models.Models.MaintenanceOrder.Document ToModel(IDocument udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            var model = new AppEngine.Plugin.Models.Models.MaintenanceOrder.Document();
            model.U_OperEntry = udoChild.U_OperEntry;
            model.U_OperType = udoChild.U_OperType;
            model.U_OperLine = udoChild.U_OperLine;
            model.U_BaseEntry = udoChild.U_BaseEntry;
            model.U_BaseType = udoChild.U_BaseType;
            model.U_BaseLine = udoChild.U_BaseLine;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_ItemType = udoChild.U_ItemType;
            model.U_ItemLine = udoChild.U_ItemLine;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_AdjustEntry = udoChild.U_AdjustEntry;
            model.U_AdjustType = udoChild.U_AdjustType;
            model.U_AdjustLine = udoChild.U_AdjustLine;
            model.U_revTransId = udoChild.U_revTransId;
            model.U_SetlTransId = udoChild.U_SetlTransId;
            model.U_PickEntry = udoChild.U_PickEntry;
            model.U_PickLine = udoChild.U_PickLine;
            model.U_PickType = udoChild.U_PickType;
            model.U_DocSeries = udoChild.U_DocSeries;
            model.U_OperDocNum = udoChild.U_OperDocNum;
            model.U_ResidualQty = udoChild.U_ResidualQty;
            model.U_TimeEntry = udoChild.U_TimeEntry;
            // U_LineNum is read through the IUDOChildBean view of the row, the same interface
            // whose indexer FillNewExtended writes it back with.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// The named fields stay untouched whatever the model holds, and only UDFsToUdo acts on the
        /// row. The parent lookup still throws if udoChild is not an IAdvancedUDOChildBean.
        /// </summary>
        public override IDocument Update(IDocument udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Document model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// The body is the same as Update, so a new row filled this way receives none of the
        /// model's named fields.
        /// </summary>
        public override IDocument FillNew(IDocument udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Document model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Each field is written by its column-name key with no null checks, so a null in the model
        /// is passed to the indexer rather than skipped. The string keys are not checked by the
        /// compiler and must match the column names exactly.
        /// </summary>
        protected override IDocument FillNewExtended(IDocument udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Document model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            ((IUDOChildBean)udoChild)["U_OperEntry"] = model.U_OperEntry;
            ((IUDOChildBean)udoChild)["U_OperType"] = model.U_OperType;
            ((IUDOChildBean)udoChild)["U_OperLine"] = model.U_OperLine;
            ((IUDOChildBean)udoChild)["U_BaseEntry"] = model.U_BaseEntry;
            ((IUDOChildBean)udoChild)["U_BaseType"] = model.U_BaseType;
            ((IUDOChildBean)udoChild)["U_BaseLine"] = model.U_BaseLine;
            ((IUDOChildBean)udoChild)["U_ItemCode"] = model.U_ItemCode;
            ((IUDOChildBean)udoChild)["U_ItemType"] = model.U_ItemType;
            ((IUDOChildBean)udoChild)["U_ItemLine"] = model.U_ItemLine;
            ((IUDOChildBean)udoChild)["U_Quantity"] = model.U_Quantity;
            ((IUDOChildBean)udoChild)["U_WhsCode"] = model.U_WhsCode;
            ((IUDOChildBean)udoChild)["U_AdjustEntry"] = model.U_AdjustEntry;
            ((IUDOChildBean)udoChild)["U_AdjustType"] = model.U_AdjustType;
            ((IUDOChildBean)udoChild)["U_AdjustLine"] = model.U_AdjustLine;
            ((IUDOChildBean)udoChild)["U_revTransId"] = model.U_revTransId;
            ((IUDOChildBean)udoChild)["U_SetlTransId"] = model.U_SetlTransId;
            ((IUDOChildBean)udoChild)["U_PickEntry"] = model.U_PickEntry;
            ((IUDOChildBean)udoChild)["U_PickLine"] = model.U_PickLine;
            ((IUDOChildBean)udoChild)["U_PickType"] = model.U_PickType;
            ((IUDOChildBean)udoChild)["U_DocSeries"] = model.U_DocSeries;
            ((IUDOChildBean)udoChild)["U_OperDocNum"] = model.U_OperDocNum;
            ((IUDOChildBean)udoChild)["U_ResidualQty"] = model.U_ResidualQty;
            ((IUDOChildBean)udoChild)["U_TimeEntry"] = model.U_TimeEntry;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // Runs after all the indexer writes, so it is the last thing applied to the row.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
