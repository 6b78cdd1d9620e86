/*
 * Converts one forecast row between its API object and the plugin's row model. ToModel copies
 * every field, U_LineNum included. Update and FillNew write only non-null model fields and leave
 * U_LineNum alone, while FillNewExtended also writes U_LineNum. User-defined fields are copied
 * through UDFsToModel and UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Forecast
{
    public class RowsSerializer: ProcessForceUdoChildBeanSerializer<Models.Models.Forecast.Rows, IRows>
    {
        public override Models.Models.Forecast.Rows ToModel(IRows udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new Models.Models.Forecast.Rows();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_RevCode = udoChild.U_RevCode;
            model.U_BranchCode = udoChild.U_BranchCode;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_Date = udoChild.U_Date;
            model.U_Quantity = udoChild.U_Quantity;
            // The line number is copied so the row can later be matched back to its API row.
            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);

            return model;
        }

       /// <summary>
       /// A null model field keeps the row's current value, so no field can be cleared to null this
       /// way; U_LineNum is never written.
       /// </summary>
       public override IRows Update(IRows udoChild, Models.Models.Forecast.Rows model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_BranchCode != null) udoChild.U_BranchCode = model.U_BranchCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Date != null) udoChild.U_Date = model.U_Date.Value;
            // The model quantity is converted to double, the type the API row property takes.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;

            UDFsToUdo(udoChild, model);

            return udoChild;
        }
        /// <summary>
        /// Has the same body as Update, writing only non-null fields and leaving U_LineNum
        /// untouched.
        /// </summary>
        public override IRows FillNew(IRows udoChild, Models.Models.Forecast.Rows model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_BranchCode != null) udoChild.U_BranchCode = model.U_BranchCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Date != null) udoChild.U_Date = model.U_Date.Value;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;

            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        /// <summary>
        /// Differs from FillNew only by writing U_LineNum first.
        /// </summary>
        protected override IRows FillNewExtended(IRows udoChild, Models.Models.Forecast.Rows model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // U_LineNum is set through the name indexer keyed by the property name and
            // unconditionally, so the model's number replaces whatever the row held.
            udoChild[nameof(IRows.U_LineNum)] = model.U_LineNum;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udoChild.U_RevCode = model.U_RevCode;
            if (model.U_BranchCode != null) udoChild.U_BranchCode = model.U_BranchCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Date != null) udoChild.U_Date = model.U_Date.Value;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;

            UDFsToUdo(udoChild, model);

            return udoChild;
        }
    }
}
