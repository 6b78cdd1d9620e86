/*
 * Maps a business-partner lead-time record between the API bean IBPLeadTime and the plugin model.
 * ToModel reads every mapped field out of the bean. Update, FillNew and FillNewExtended write the
 * model back, copying a string or nullable value only when it is set, so a missing model field
 * leaves the bean unchanged. U_LeadTime is copied unconditionally, and U_Priority goes back only
 * in FillNewExtended, through the bean's string indexer. Each direction finishes with the base
 * class UDF copy.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BPLeadTime
{
  public class BPLeadTimeSerializer : ProcessForceUdoBeanSerializer<Models.Models.BPLeadTime.BPLeadTime, IBPLeadTime>
  {
    /// <summary>
    /// Builds a new model on every call. Value-type bean fields such as U_TrnspCode are wrapped as
    /// nullables, so the model always carries a value for them, even when the bean holds its
    /// default.
    /// </summary>
    public override Models.Models.BPLeadTime.BPLeadTime ToModel(IBPLeadTime udo)
    {
      Models.Models.BPLeadTime.BPLeadTime model = new Models.Models.BPLeadTime.BPLeadTime();
      model.Code = udo.Code;
      model.U_Priority = udo.U_Priority;
      model.U_CardCode = udo.U_CardCode;
      model.U_TrnspCode = new int?(udo.U_TrnspCode);
      model.U_Address = udo.U_Address;
      // The cast converts by the underlying numeric value, so the API and model YesNoType enums
      // must keep matching numbers. A number with no model member still passes through as an
      // unnamed enum value.
      model.U_Active = new Enums.YesNoType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Active));
      model.U_Add = new Enums.YesNoType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Add));
      model.U_LeadTime = udo.U_LeadTime;
      this.UDFsToModel(udo, model);
      return model;
    }

    /// <summary>
    /// Applies a partial model to an existing bean. Null strings and valueless nullables are
    /// skipped, so a caller cannot clear a field to null this way, while an empty string is
    /// non-null and does overwrite. U_Priority is not written here.
    /// </summary>
    public override IBPLeadTime Update(IBPLeadTime udo, Models.Models.BPLeadTime.BPLeadTime model)
    {
      if (model.Code != null)
        udo.Code = model.Code;
      if (model.U_CardCode != null)
        udo.U_CardCode = model.U_CardCode;
      if (model.U_TrnspCode.HasValue)
        udo.U_TrnspCode = model.U_TrnspCode.Value;
      if (model.U_Address != null)
        udo.U_Address = model.U_Address;
      if (model.U_Active.HasValue)
        udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
      if (model.U_Add.HasValue)
        udo.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
      // U_LeadTime has no guard and overwrites the bean on every call, whatever the model holds.
      udo.U_LeadTime = model.U_LeadTime;
      this.UDFsToUdo(udo, model, true);
      return udo;
    }

    /// <summary>
    /// Follows the same field rules as Update, and the bodies are identical, so a mapping change
    /// must be repeated in Update, FillNew and FillNewExtended.
    /// </summary>
    public override IBPLeadTime FillNew(IBPLeadTime udo, Models.Models.BPLeadTime.BPLeadTime model)
    {
      if (model.Code != null)
        udo.Code = model.Code;
      if (model.U_CardCode != null)
        udo.U_CardCode = model.U_CardCode;
      if (model.U_TrnspCode.HasValue)
        udo.U_TrnspCode = model.U_TrnspCode.Value;
      if (model.U_Address != null)
        udo.U_Address = model.U_Address;
      if (model.U_Active.HasValue)
        udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
      if (model.U_Add.HasValue)
        udo.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
      udo.U_LeadTime = model.U_LeadTime;
      this.UDFsToUdo(udo, model, true);
      return udo;
    }

    /// <summary>
    /// Stores U_Priority first through the untyped indexer, boxed as object and without a null
    /// check, then runs the same guarded copies as FillNew.
    /// </summary>
    protected override IBPLeadTime FillNewExtended(IBPLeadTime udo, Models.Models.BPLeadTime.BPLeadTime model)
    {
      ((IUDOBean)udo)["U_Priority"] = (object)model.U_Priority;
      if (model.Code != null)
        udo.Code = model.Code;
      if (model.U_CardCode != null)
        udo.U_CardCode = model.U_CardCode;
      if (model.U_TrnspCode.HasValue)
        udo.U_TrnspCode = model.U_TrnspCode.Value;
      if (model.U_Address != null)
        udo.U_Address = model.U_Address;
      if (model.U_Active.HasValue)
        udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
      if (model.U_Add.HasValue)
        udo.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
      udo.U_LeadTime = model.U_LeadTime;
      this.UDFsToUdo(udo, model, true);
      return udo;
    }
  }
}
