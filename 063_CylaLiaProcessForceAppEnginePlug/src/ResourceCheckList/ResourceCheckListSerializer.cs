/*
 * Maps a resource check list between the plugin model and the API UDO bean. ToModel copies Code,
 * Name, every U_ field and then the UDFs into a new model, converting the Checked flag from the
 * API's YesNoType enum to the model's with a cast. Update, FillNew and FillNewExtended run
 * identical steps. Each field is written to the bean only when the model value is non-null, so a
 * partial model changes just the fields it carries. Each path ends with UDFsToUdo, after the fixed
 * fields.
 */
using CylaLia.ProcessForce.API.Documents.ResourceCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCheckList
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCheckList;

public class ResourceCheckListSerializer : ProcessForceUdoBeanSerializer<ResourceCheckList, IResourceCheckList>
{
    public override ResourceCheckList ToModel(IResourceCheckList udo)
    {
        ResourceCheckList model = new ResourceCheckList();


        model.Code = udo.Code;
        model.Name = udo.Name;

        model.U_RscCode = udo.U_RscCode;
        model.U_OprCode = udo.U_OprCode;
        model.U_RtgCode = udo.U_RtgCode;
        model.U_PrpCode = udo.U_PrpCode;
        model.U_MorEntry = udo.U_MorEntry;
        model.U_RtgOprCode = udo.U_RtgOprCode;
        model.U_RtopRscCode = udo.U_RtopRscCode;
        model.U_WordCode = udo.U_WordCode;
        model.U_Remarks = udo.U_Remarks;
        model.U_CurrentWordCode = udo.U_CurrentWordCode;
        model.U_CurrentRemarks = udo.U_CurrentRemarks;
        model.U_Value = udo.U_Value;
        // The enum cast maps members by their underlying numeric value, not by name. Both
        // YesNoType enums must therefore give each member the same number, or Checked is read back
        // as a different member.
        model.U_Checked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Checked);
        model.U_EmplID = udo.U_EmplID;
        UDFsToModel(udo, model);
        return model;
    }

    public override IResourceCheckList Update(IResourceCheckList udo, ResourceCheckList model)
    {


        // Code is overwritten whenever the model supplies it, so Update can change the record's
        // Code. A null Code keeps the existing one.
        if (model.Code != null)
        {
            udo.Code = model.Code;
        }
        if (model.Name != null)
        {
            udo.Name = model.Name;
        }

        if (model.U_RscCode != null)
        {
            udo.U_RscCode = model.U_RscCode;
        }

        if (model.U_OprCode != null)
        {
            udo.U_OprCode = model.U_OprCode;
        }

        if (model.U_RtgCode != null)
        {
            udo.U_RtgCode = model.U_RtgCode;
        }

        if (model.U_PrpCode != null)
        {
            udo.U_PrpCode = model.U_PrpCode;
        }

        // Numeric fields arrive as nullable values. .Value is read only after the null check, so
        // it cannot throw here, and a missing value leaves the bean's number unchanged rather than
        // zeroing it.
        if (model.U_MorEntry != null)
        {
            udo.U_MorEntry = model.U_MorEntry.Value;
        }

        if (model.U_RtgOprCode != null)
        {
            udo.U_RtgOprCode = model.U_RtgOprCode.Value;
        }

        if (model.U_RtopRscCode != null)
        {
            udo.U_RtopRscCode = model.U_RtopRscCode.Value;
        }

        if (model.U_WordCode != null)
        {
            udo.U_WordCode = model.U_WordCode;
        }

        if (model.U_Remarks != null)
        {
            udo.U_Remarks = model.U_Remarks;
        }

        if (model.U_CurrentWordCode != null)
        {
            udo.U_CurrentWordCode = model.U_CurrentWordCode;
        }

        if (model.U_CurrentRemarks != null)
        {
            udo.U_CurrentRemarks = model.U_CurrentRemarks;
        }

        if (model.U_Value != null)
        {
            // The model value goes through an explicit double cast before it is stored on the
            // bean.
            udo.U_Value = (double)model.U_Value.Value;
        }

        if (model.U_Checked != null)
        {
            // This is the reverse of the cast in ToModel, again by numeric value, so a model
            // member reaches the bean as the API member with the same number.
            udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
        }

        if (model.U_EmplID != null)
        {
            udo.U_EmplID = model.U_EmplID.Value;
        }
        // UDFsToUdo runs after the fixed fields and gets the same true flag in all three write
        // paths.
        UDFsToUdo(udo, model, true);
        return udo;
    }
    /// <summary>
    /// Applies the same null-skipping rules as Update to a new bean, so every field the model
    /// leaves null keeps the bean's starting value.
    /// </summary>
    public override IResourceCheckList FillNew(IResourceCheckList udo, ResourceCheckList model)
    {
        if (model.Code != null)
        {
            udo.Code = model.Code;
        }
        if (model.Name != null)
        {
            udo.Name = model.Name;
        }

        if (model.U_RscCode != null)
        {
            udo.U_RscCode = model.U_RscCode;
        }

        if (model.U_OprCode != null)
        {
            udo.U_OprCode = model.U_OprCode;
        }

        if (model.U_RtgCode != null)
        {
            udo.U_RtgCode = model.U_RtgCode;
        }

        if (model.U_PrpCode != null)
        {
            udo.U_PrpCode = model.U_PrpCode;
        }

        if (model.U_MorEntry != null)
        {
            udo.U_MorEntry = model.U_MorEntry.Value;
        }

        if (model.U_RtgOprCode != null)
        {
            udo.U_RtgOprCode = model.U_RtgOprCode.Value;
        }

        if (model.U_RtopRscCode != null)
        {
            udo.U_RtopRscCode = model.U_RtopRscCode.Value;
        }

        if (model.U_WordCode != null)
        {
            udo.U_WordCode = model.U_WordCode;
        }

        if (model.U_Remarks != null)
        {
            udo.U_Remarks = model.U_Remarks;
        }

        if (model.U_CurrentWordCode != null)
        {
            udo.U_CurrentWordCode = model.U_CurrentWordCode;
        }

        if (model.U_CurrentRemarks != null)
        {
            udo.U_CurrentRemarks = model.U_CurrentRemarks;
        }

        if (model.U_Value != null)
        {
            udo.U_Value = (double)model.U_Value.Value;
        }

        if (model.U_Checked != null)
        {
            udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
        }

        if (model.U_EmplID != null)
        {
            udo.U_EmplID = model.U_EmplID.Value;
        }
        UDFsToUdo(udo, model, true);
        return udo;
    }

    /// <summary>
    /// Unlike the holidays serializer's FillNewExtended, this one writes no extra fields through
    /// the indexer. It sets exactly the fields FillNew sets, under the same null checks.
    /// </summary>
    protected override IResourceCheckList FillNewExtended(IResourceCheckList udo, ResourceCheckList model)
    {
        if (model.Code != null)
        {
            udo.Code = model.Code;
        }
        if (model.Name != null)
        {
            udo.Name = model.Name;
        }

        if (model.U_RscCode != null)
        {
            udo.U_RscCode = model.U_RscCode;
        }

        if (model.U_OprCode != null)
        {
            udo.U_OprCode = model.U_OprCode;
        }

        if (model.U_RtgCode != null)
        {
            udo.U_RtgCode = model.U_RtgCode;
        }

        if (model.U_PrpCode != null)
        {
            udo.U_PrpCode = model.U_PrpCode;
        }

        if (model.U_MorEntry != null)
        {
            udo.U_MorEntry = model.U_MorEntry.Value;
        }

        if (model.U_RtgOprCode != null)
        {
            udo.U_RtgOprCode = model.U_RtgOprCode.Value;
        }

        if (model.U_RtopRscCode != null)
        {
            udo.U_RtopRscCode = model.U_RtopRscCode.Value;
        }

        if (model.U_WordCode != null)
        {
            udo.U_WordCode = model.U_WordCode;
        }

        if (model.U_Remarks != null)
        {
            udo.U_Remarks = model.U_Remarks;
        }

        if (model.U_CurrentWordCode != null)
        {
            udo.U_CurrentWordCode = model.U_CurrentWordCode;
        }

        if (model.U_CurrentRemarks != null)
        {
            udo.U_CurrentRemarks = model.U_CurrentRemarks;
        }

        if (model.U_Value != null)
        {
            udo.U_Value = (double)model.U_Value.Value;
        }

        if (model.U_Checked != null)
        {
            udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
        }

        if (model.U_EmplID != null)
        {
            udo.U_EmplID = model.U_EmplID.Value;
        }
        // The UDFs are copied last here as well, so all three write paths leave the bean in the
        // same state for the same model.
        UDFsToUdo(udo, model, true);

        return udo;
    }
}
}
