/*
 * Converts costed bill of materials records between the API's ICostedBillOfMaterials object and
 * the G.CostedBillOfMaterials model. ToModel copies the header values, codes, quantities, four
 * yes/no flags, the U_TC cost totals with their Prct shares, and the remarks. On the way in,
 * numeric and flag values are nullable on the model and are written only when HasValue is true.
 * String values are written only when they are non-null. Update and FillNew have identical bodies.
 * FillNewExtended first writes DocEntry, Object, LogInst and UserSign through the string indexer,
 * then does the same work as FillNew. Each path ends with UDFsToModel or UDFsToUdo.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using System;
using G = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostedBillOfMaterials;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CostedBillOfMaterials
{
    public class CostedBillOfMaterialsSerializer : ProcessForceUdoBeanSerializer<G.CostedBillOfMaterials, ICostedBillOfMaterials>
    {
        /// <summary>
        /// Assigns every udo value to a new model. Numeric values go straight into the model's
        /// properties, and flags are converted with the casts below.
        /// </summary>
        public override G.CostedBillOfMaterials ToModel(ICostedBillOfMaterials udo)
        {
            var model = new G.CostedBillOfMaterials();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_RevCode = udo.U_RevCode;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_RtgCode = udo.U_RtgCode;
            model.U_CostCategoryCode = udo.U_CostCategoryCode;
            model.U_Quantity=(udo.U_Quantity);
            model.U_BatchSize=(udo.U_BatchSize);
            model.U_CCBatchSize=(udo.U_CCBatchSize);
            model.U_Yield=(udo.U_Yield);
            // An explicit cast between enum types converts by the underlying number, not by member
            // name. The API YesNoType value is therefore reinterpreted as the model's YesNoType
            // with the same numeric value, made nullable. The two enums must keep matching numbers
            // for this to stay correct.
            model.U_UseRealRMCosts=((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseRealRMCosts));
            model.U_UseFGBatchSize=((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseFGBatchSize));
            model.U_UseCPCosts=((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseCPCosts));
            model.U_UseSCCosts=((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseSCCosts));
            // These cost values and their Prct counterparts are copied as stored. ToModel does no
            // calculation, so any total the udo holds is what the model receives.
            model.U_TCMaterial=(udo.U_TCMaterial);
            model.U_TCResources=(udo.U_TCResources);
            model.U_TCFixedOH=(udo.U_TCFixedOH);
            model.U_TCVariableOH=(udo.U_TCVariableOH);
            model.U_TCTotal=(udo.U_TCTotal);
            model.U_TCMaterialPrct=(udo.U_TCMaterialPrct);
            model.U_TCResourcesPrct=(udo.U_TCResourcesPrct);
            model.U_TCFixedOHPrct=(udo.U_TCFixedOHPrct);
            model.U_TCVariableOHPrct=(udo.U_TCVariableOHPrct);
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            return model;
        }
        
        
        /// <summary>
        /// Every field is optional. Strings are skipped when null, and nullable numbers and flags
        /// are skipped when HasValue is false. For example, with U_Quantity 5 and U_Yield null, the
        /// udo's quantity becomes 5.0 and its yield is kept. DocEntry, Object, LogInst and UserSign
        /// are never written here.
        /// </summary>
        public override ICostedBillOfMaterials Update(ICostedBillOfMaterials udo, G.CostedBillOfMaterials model)
        {
            // Code and Name are written like the other fields here, so Update can rename or recode
            // the udo when the model supplies them.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null)
                udo.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;
            if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            // The HasValue guard is needed: casting a null nullable value throws
            // InvalidOperationException, so an unset quantity would fail the whole update instead
            // of being skipped.
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BatchSize.HasValue)
                udo.U_BatchSize = (double)model.U_BatchSize;
            if (model.U_CCBatchSize.HasValue)
                udo.U_CCBatchSize = (double)model.U_CCBatchSize;
            if (model.U_Yield.HasValue)
                udo.U_Yield = (double)model.U_Yield;
            // This is the reverse of the ToModel cast, mapping the model enum to the API YesNoType
            // by underlying number. It only runs once HasValue confirms a value is present.
            if (model.U_UseRealRMCosts.HasValue)
                udo.U_UseRealRMCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseRealRMCosts;
            if (model.U_UseFGBatchSize.HasValue)
                udo.U_UseFGBatchSize = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseFGBatchSize;
            if (model.U_UseCPCosts.HasValue)
                udo.U_UseCPCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseCPCosts;
            if (model.U_UseSCCosts.HasValue)
                udo.U_UseSCCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseSCCosts;
            // The U_TC cost values and Prct shares are written one by one. Nothing here checks
            // that the shares add up or agree with U_TCTotal, so the model must supply consistent
            // numbers.
            if (model.U_TCMaterial.HasValue)
                udo.U_TCMaterial = (double)model.U_TCMaterial;
            if (model.U_TCResources.HasValue)
                udo.U_TCResources = (double)model.U_TCResources;
            if (model.U_TCFixedOH.HasValue)
                udo.U_TCFixedOH = (double)model.U_TCFixedOH;
            if (model.U_TCVariableOH.HasValue)
                udo.U_TCVariableOH = (double)model.U_TCVariableOH;
            if (model.U_TCTotal.HasValue)
                udo.U_TCTotal = (double)model.U_TCTotal;
            if (model.U_TCMaterialPrct.HasValue)
                udo.U_TCMaterialPrct = (double)model.U_TCMaterialPrct;
            if (model.U_TCResourcesPrct.HasValue)
                udo.U_TCResourcesPrct = (double)model.U_TCResourcesPrct;
            if (model.U_TCFixedOHPrct.HasValue)
                udo.U_TCFixedOHPrct = (double)model.U_TCFixedOHPrct;
            if (model.U_TCVariableOHPrct.HasValue)
                udo.U_TCVariableOHPrct = (double)model.U_TCVariableOHPrct;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            // This runs after all the fixed fields are set, so it sees the udo in its updated
            // state.
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// The body matches Update field for field, so a new udo receives only what the model fills
        /// in and keeps its own values for everything else.
        /// </summary>
        public override ICostedBillOfMaterials FillNew(ICostedBillOfMaterials udo, G.CostedBillOfMaterials model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null)
                udo.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;
            if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BatchSize.HasValue)
                udo.U_BatchSize = (double)model.U_BatchSize;
            if (model.U_CCBatchSize.HasValue)
                udo.U_CCBatchSize = (double)model.U_CCBatchSize;
            if (model.U_Yield.HasValue)
                udo.U_Yield = (double)model.U_Yield;
            if (model.U_UseRealRMCosts.HasValue)
                udo.U_UseRealRMCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseRealRMCosts;
            if (model.U_UseFGBatchSize.HasValue)
                udo.U_UseFGBatchSize = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseFGBatchSize;
            if (model.U_UseCPCosts.HasValue)
                udo.U_UseCPCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseCPCosts;
            if (model.U_UseSCCosts.HasValue)
                udo.U_UseSCCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseSCCosts;
            if (model.U_TCMaterial.HasValue)
                udo.U_TCMaterial = (double)model.U_TCMaterial;
            if (model.U_TCResources.HasValue)
                udo.U_TCResources = (double)model.U_TCResources;
            if (model.U_TCFixedOH.HasValue)
                udo.U_TCFixedOH = (double)model.U_TCFixedOH;
            if (model.U_TCVariableOH.HasValue)
                udo.U_TCVariableOH = (double)model.U_TCVariableOH;
            if (model.U_TCTotal.HasValue)
                udo.U_TCTotal = (double)model.U_TCTotal;
            if (model.U_TCMaterialPrct.HasValue)
                udo.U_TCMaterialPrct = (double)model.U_TCMaterialPrct;
            if (model.U_TCResourcesPrct.HasValue)
                udo.U_TCResourcesPrct = (double)model.U_TCResourcesPrct;
            if (model.U_TCFixedOHPrct.HasValue)
                udo.U_TCFixedOHPrct = (double)model.U_TCFixedOHPrct;
            if (model.U_TCVariableOHPrct.HasValue)
                udo.U_TCVariableOHPrct = (double)model.U_TCVariableOHPrct;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Like FillNew, but it first writes the four header values through the string indexer,
        /// since the typed interface here sets only Code, Name and the U_ fields.
        /// </summary>
        protected override ICostedBillOfMaterials FillNewExtended(ICostedBillOfMaterials udo, G.CostedBillOfMaterials model)
        {
            // These four are written without null checks, so a null in the model is written to the
            // udo as null.
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // Unlike the header values above, Code and Name are only written when non-null.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null)
                udo.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;
            if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            // Uses the same HasValue guards as Update, so an unset number never reaches the cast.
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity;
            if (model.U_BatchSize.HasValue)
                udo.U_BatchSize = (double)model.U_BatchSize;
            if (model.U_CCBatchSize.HasValue)
                udo.U_CCBatchSize = (double)model.U_CCBatchSize;
            if (model.U_Yield.HasValue)
                udo.U_Yield = (double)model.U_Yield;
            // The flags use the same numeric enum mapping as Update.
            if (model.U_UseRealRMCosts.HasValue)
                udo.U_UseRealRMCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseRealRMCosts;
            if (model.U_UseFGBatchSize.HasValue)
                udo.U_UseFGBatchSize = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseFGBatchSize;
            if (model.U_UseCPCosts.HasValue)
                udo.U_UseCPCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseCPCosts;
            if (model.U_UseSCCosts.HasValue)
                udo.U_UseSCCosts = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_UseSCCosts;
            if (model.U_TCMaterial.HasValue)
                udo.U_TCMaterial = (double)model.U_TCMaterial;
            if (model.U_TCResources.HasValue)
                udo.U_TCResources = (double)model.U_TCResources;
            if (model.U_TCFixedOH.HasValue)
                udo.U_TCFixedOH = (double)model.U_TCFixedOH;
            if (model.U_TCVariableOH.HasValue)
                udo.U_TCVariableOH = (double)model.U_TCVariableOH;
            if (model.U_TCTotal.HasValue)
                udo.U_TCTotal = (double)model.U_TCTotal;
            if (model.U_TCMaterialPrct.HasValue)
                udo.U_TCMaterialPrct = (double)model.U_TCMaterialPrct;
            if (model.U_TCResourcesPrct.HasValue)
                udo.U_TCResourcesPrct = (double)model.U_TCResourcesPrct;
            if (model.U_TCFixedOHPrct.HasValue)
                udo.U_TCFixedOHPrct = (double)model.U_TCFixedOHPrct;
            if (model.U_TCVariableOHPrct.HasValue)
                udo.U_TCVariableOHPrct = (double)model.U_TCVariableOHPrct;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            // This runs last, after both the indexer writes and the typed field writes.
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
