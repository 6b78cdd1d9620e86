/*
 * Maps item-detail attachment rows between an API child object and a plain model, in both
 * directions. ToModel copies every listed field and the user-defined fields into a new model.
 * Update and FillNew copy only the four path, file and date fields, and only those that are
 * non-null in the model. FillNewExtended also writes Code, Object, LogInst and U_LineNum through
 * the child's string indexer, then does the same conditional copy.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public class ItemDetailsAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<ItemDetailsAttachments,
            IItemDetailsAttachments
    >
  {
    /// <summary>
    /// Reads every field unconditionally, including Code, Object, LogInst and U_LineNum, which
    /// Update and FillNew never write back.
    /// </summary>
    public override ItemDetailsAttachments ToModel (IItemDetailsAttachments udoChild)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      var model = new ItemDetailsAttachments ();
      
      model.Code = udoChild.Code;
      model.Object = udoChild.Object;
      model.LogInst = udoChild.LogInst;
      model.U_FullPath = udoChild.U_FullPath;
      model.U_AttPath = udoChild.U_AttPath;
      model.U_AttFileName = udoChild.U_AttFileName;
      model.U_AttDate = udoChild.U_AttDate;
      model.U_LineNum = udoChild.U_LineNum;
      UDFsToModel(udoChild, model);
      return model;
    }

    public override IItemDetailsAttachments Update (IItemDetailsAttachments udoChild, ItemDetailsAttachments model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      
      // A null model field means "leave unchanged": a model with only U_AttFileName set changes
      // just the file name and keeps the stored path and date.
      if(model.U_FullPath != null)
      {
        udoChild.U_FullPath = model.U_FullPath;
      }
      if(model.U_AttPath != null)
      {
        udoChild.U_AttPath = model.U_AttPath;
      }
      if(model.U_AttFileName != null)
      {
        udoChild.U_AttFileName = model.U_AttFileName;
      }
      if(model.U_AttDate != null)
      {
        // U_AttDate is nullable on the model, so .Value is read only after the null check.
        udoChild.U_AttDate = model.U_AttDate.Value;
      }
      // User-defined fields are copied after the fixed fields, in the same way in all three write
      // methods.
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    /// <summary>
    /// Same conditional copy as Update, so the key fields keep whatever the new child already
    /// holds.
    /// </summary>
    public override IItemDetailsAttachments FillNew (IItemDetailsAttachments udoChild, ItemDetailsAttachments model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      
      if(model.U_FullPath != null)
      {
        udoChild.U_FullPath = model.U_FullPath;
      }
      if(model.U_AttPath != null)
      {
        udoChild.U_AttPath = model.U_AttPath;
      }
      if(model.U_AttFileName != null)
      {
        udoChild.U_AttFileName = model.U_AttFileName;
      }
      if(model.U_AttDate != null)
      {
        udoChild.U_AttDate = model.U_AttDate.Value;
      }
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    protected override IItemDetailsAttachments FillNewExtended (IItemDetailsAttachments udoChild, ItemDetailsAttachments model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      // Key fields are written by name through the indexer, without a null check, before the
      // conditional fields.
      udoChild["Code"] = model.Code;
      udoChild["Object"] = model.Object;
      udoChild["LogInst"] = model.LogInst;
      udoChild["U_LineNum"] = model.U_LineNum;
      
      if(model.U_FullPath != null)
      {
        udoChild.U_FullPath = model.U_FullPath;
      }
      if(model.U_AttPath != null)
      {
        udoChild.U_AttPath = model.U_AttPath;
      }
      if(model.U_AttFileName != null)
      {
        udoChild.U_AttFileName = model.U_AttFileName;
      }
      if(model.U_AttDate != null)
      {
        udoChild.U_AttDate = model.U_AttDate.Value;
      }
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
  }
}
