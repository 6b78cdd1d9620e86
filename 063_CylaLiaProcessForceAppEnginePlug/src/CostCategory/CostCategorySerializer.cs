/*
 * Converts cost category records between the API's ICostCategory object and the G.CostCategory
 * model. ToModel copies Code, Name, DocEntry, Object, LogInst and UserSign along with the U_
 * fields. Update and FillNew write only the U_ fields back onto the udo. FillNewExtended also
 * writes the six header values through the udo's string indexer. Each write path skips null model
 * values except U_CostCode, and each ends with UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Documents.Costing.CostCategory;
using System;
using G = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostCategory;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CostCategory
{
    public class CostCategorySerializer : ProcessForceUdoBeanSerializer<G.CostCategory, ICostCategory>
    {
        /// <summary>
        /// Reads every field, header values included, so the model reflects the udo's current
        /// state.
        /// </summary>
        public override G.CostCategory ToModel(ICostCategory udo)
        {
            var model = new G.CostCategory();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_CostCode=(udo.U_CostCode);
            model.U_CostName = udo.U_CostName;
            model.U_Active = udo.U_Active;
            model.U_Default = udo.U_Default;
            model.U_DfltCostPriceList = udo.U_DfltCostPriceList;
            UDFsToModel(udo, model);
            return model;
        }
        
        
        /// <summary>
        /// Skips null values for every field, so a partial update keeps the stored values.
        /// </summary>
        public override ICostCategory Update(ICostCategory udo, G.CostCategory model)
        {
            // Code, Name, DocEntry, Object, LogInst and UserSign are not written here at all, so
            // Update cannot change them even when the model sets them.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_CostCode != null)
                udo.U_CostCode = model.U_CostCode;
            if (model.U_CostName != null)
                udo.U_CostName = model.U_CostName;
            if (model.U_Active != null)
                udo.U_Active = model.U_Active;
            if (model.U_Default != null)
                udo.U_Default = model.U_Default;
            if (model.U_DfltCostPriceList != null)
                udo.U_DfltCostPriceList = model.U_DfltCostPriceList;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Writes the same U_ fields as Update. The one difference is that U_CostCode is copied
        /// even when it is null.
        /// </summary>
        public override ICostCategory FillNew(ICostCategory udo, G.CostCategory model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // There is no null check here, so the model's U_CostCode always replaces the udo's
            // value, null included.
            udo.U_CostCode = model.U_CostCode;
            if (model.U_CostName != null)
                udo.U_CostName = model.U_CostName;
            if (model.U_Active != null)
                udo.U_Active = model.U_Active;
            if (model.U_Default != null)
                udo.U_Default = model.U_Default;
            if (model.U_DfltCostPriceList != null)
                udo.U_DfltCostPriceList = model.U_DfltCostPriceList;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Starts by writing the six header fields through the string indexer without null checks,
        /// so a null in the model is written as null. It then repeats FillNew's U_ field handling.
        /// </summary>
        protected override ICostCategory FillNewExtended(ICostCategory udo, G.CostCategory model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // As in FillNew, U_CostCode is copied unconditionally, after the header fields have
            // already been written.
            udo.U_CostCode = model.U_CostCode;
            if (model.U_CostName != null)
                udo.U_CostName = model.U_CostName;
            if (model.U_Active != null)
                udo.U_Active = model.U_Active;
            if (model.U_Default != null)
                udo.U_Default = model.U_Default;
            if (model.U_DfltCostPriceList != null)
                udo.U_DfltCostPriceList = model.U_DfltCostPriceList;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
