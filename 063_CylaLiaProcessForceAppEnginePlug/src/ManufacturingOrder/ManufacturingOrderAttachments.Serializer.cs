/*
 * Converts manufacturing order attachment rows between the ProcessForce UDO child interface and
 * the plugin's attachment model, in both directions. ToModel reads each listed field from the UDO
 * child into a new model. Update, FillNew and FillNewExtended write the model onto a UDO child
 * supplied by the caller and return that same instance. The write methods treat a null model field
 * as "leave unchanged", so a model carrying only U_AttDate changes only that typed field. Each
 * write method ends by passing both objects to the base class's UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
  public class ManufacturingOrderAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderAttachments, IManufacturingOrderAttachments>
  {
    /// <summary>
    /// DocEntry, Object, LogInst and U_LineNum are read here, but Update and FillNew never write
    /// them back. Of the write methods, only FillNewExtended sets them, through the indexer.
    /// </summary>
    public override ManufacturingOrderAttachments ToModel(IManufacturingOrderAttachments udoChild)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;


      var x = new ManufacturingOrderAttachments()
      {
        DocEntry = udoChild.DocEntry,
        Object = udoChild.Object,
        LogInst = udoChild.LogInst,
        U_FullPath = udoChild.U_FullPath,
        U_AttPath = udoChild.U_AttPath,
        U_AttFileName = udoChild.U_AttFileName,
        U_AttDate = udoChild.U_AttDate,
        U_LineNum = udoChild.U_LineNum

      };

      UDFsToModel(udoChild, x);
      return x;

    }
    public override IManufacturingOrderAttachments Update(IManufacturingOrderAttachments udoChild, ManufacturingOrderAttachments model)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;

      if (model.U_FullPath != null)
        udoChild.U_FullPath = model.U_FullPath;
      if (model.U_AttPath != null)
        udoChild.U_AttPath = model.U_AttPath;
      if (model.U_AttFileName != null)
        udoChild.U_AttFileName = model.U_AttFileName;
      // U_AttDate is nullable on the model, so .Value is read only after the null check. A null
      // date keeps whatever date the UDO child already holds.
      if (model.U_AttDate != null)
        udoChild.U_AttDate = model.U_AttDate.Value;
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
    /// <summary>
    /// Runs the same guarded assignments as Update, so any attachment field left null in the model
    /// keeps the value the new UDO child started with.
    /// </summary>
    public override IManufacturingOrderAttachments FillNew(IManufacturingOrderAttachments udoChild, ManufacturingOrderAttachments model)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;

      if (model.U_FullPath != null)
        udoChild.U_FullPath = model.U_FullPath;
      if (model.U_AttPath != null)
        udoChild.U_AttPath = model.U_AttPath;
      if (model.U_AttFileName != null)
        udoChild.U_AttFileName = model.U_AttFileName;
      if (model.U_AttDate != null)
        udoChild.U_AttDate = model.U_AttDate.Value;
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    protected override IManufacturingOrderAttachments FillNewExtended(IManufacturingOrderAttachments udoChild, ManufacturingOrderAttachments model)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;

      // These four fields are written through the string indexer and without any null check,
      // unlike the attachment fields below, so the model's values are assigned as they stand.
      udoChild["DocEntry"] = model.DocEntry;
      udoChild["Object"] = model.Object;
      udoChild["LogInst"] = model.LogInst;
      udoChild["U_LineNum"] = model.U_LineNum;
      if (model.U_FullPath != null)
        udoChild.U_FullPath = model.U_FullPath;
      if (model.U_AttPath != null)
        udoChild.U_AttPath = model.U_AttPath;
      if (model.U_AttFileName != null)
        udoChild.U_AttFileName = model.U_AttFileName;
      if (model.U_AttDate != null)
        udoChild.U_AttDate = model.U_AttDate.Value;
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
  }

}
