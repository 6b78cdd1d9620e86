/*
 * Converts weight document lines between the plugin's model and the ProcessForce child bean, in
 * both directions. ToModel copies every typed column into a new model, casts numeric and status
 * values to their nullable model types, and then lets the base class copy the user-defined fields.
 * Update, FillNew and FillNewExtended write model values back onto a child bean under one shared
 * rule: a column is set only when the model value is non-null, so an unset model property leaves
 * the bean's current value in place. FillNewExtended differs only in that it also writes the line
 * number, through the bean's string indexer, before the typed columns.
 */
using CylaLia.ProcessForce.API.Core;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess
{
  using API = CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;

  public class WeightDocumentLineSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.WeightProcess.WeightDocumentLine, API.IWeightDocumentLine>
  {
    public override Models.Models.WeightProcess.WeightDocumentLine ToModel(API.IWeightDocumentLine udoChild)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      // Each nullable model property gets the bean value cast to its nullable type, so a model
      // built here always carries a value for these columns. U_LineNum alone is cast to a plain
      // int.
      var result = new Models.Models.WeightProcess.WeightDocumentLine()
      {
        U_ItemCode = udoChild.U_ItemCode,
        U_PlannedQuantity = (double?)udoChild.U_PlannedQuantity,
        U_BaseLineNum = (int?)udoChild.U_BaseLineNum,
        U_Qty = (double?)udoChild.U_Qty,
        U_EmpID = (int?)udoChild.U_EmpID,
        U_BatchNumber = udoChild.U_BatchNumber,
        U_WhsCode = udoChild.U_WhsCode,
        U_BinCode = udoChild.U_BinCode,
        U_LineStatus = (Enums.WeightDocumentLineStatus?)udoChild.U_LineStatus,
        U_WeightScaleSerialNumber = udoChild.U_WeightScaleSerialNumber,
        U_WeightScaleName = udoChild.U_WeightScaleName,
        U_Remarks = udoChild.U_Remarks,
        U_LastWeightTolerance = (double?)udoChild.U_LastWeightTolerance,

        U_LineNum = (int)udoChild.U_LineNum,
      };

      // The base class copies user-defined fields after the typed columns, into the same result
      // object.
      UDFsToModel(udoChild, result);
      return result;
    }

    public override API.IWeightDocumentLine Update(API.IWeightDocumentLine udoChild, Models.Models.WeightProcess.WeightDocumentLine model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      // A null string or an empty nullable means "not supplied". For example, a model with U_Qty =
      // 12.5 and U_Remarks = null sets the quantity to 12.5 and keeps the bean's existing remarks.
      // Under this rule, Update cannot set a column back to null.
      if (model.U_ItemCode != null)
      {
        udoChild.U_ItemCode = model.U_ItemCode;
      }
      if (model.U_PlannedQuantity.HasValue)
      {
        udoChild.U_PlannedQuantity = (double)model.U_PlannedQuantity;
      }
      if (model.U_BaseLineNum.HasValue)
      {
        udoChild.U_BaseLineNum = (int)model.U_BaseLineNum;
      }
      if (model.U_Qty.HasValue)
      {
        udoChild.U_Qty = (double)model.U_Qty;
      }
      if (model.U_EmpID.HasValue)
      {
        udoChild.U_EmpID = (int)model.U_EmpID;
      }
      if (model.U_BatchNumber != null)
      {
        udoChild.U_BatchNumber = model.U_BatchNumber;
      }
      if (model.U_WhsCode != null)
      {
        udoChild.U_WhsCode = model.U_WhsCode;
      }
      if (model.U_BinCode != null)
      {
        udoChild.U_BinCode = model.U_BinCode;
      }
      if (model.U_LineStatus.HasValue)
      {
        // The status is converted from the model enum to the API enum by numeric value, and
        // ToModel converts it back the same way. Both enums must keep matching member values for a
        // status to survive the round trip.
        udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.WeightDocumentLineStatus)model.U_LineStatus;
      }
      if (model.U_WeightScaleSerialNumber != null)
      {
        udoChild.U_WeightScaleSerialNumber = model.U_WeightScaleSerialNumber;
      }
      if (model.U_WeightScaleName != null)
      {
        udoChild.U_WeightScaleName = model.U_WeightScaleName;
      }
      if (model.U_Remarks != null)
      {
        udoChild.U_Remarks = model.U_Remarks;
      }
      if (model.U_LastWeightTolerance.HasValue)
      {
        udoChild.U_LastWeightTolerance = (double)model.U_LastWeightTolerance;
      }

      // User-defined fields are written last, after all typed columns, with the same true flag
      // that the fill methods pass.
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    /// <summary>
    /// Uses the same conditional writes as Update, applied to a newly created child. Any column
    /// left null in the model keeps whatever value the new bean starts with.
    /// </summary>
    public override API.IWeightDocumentLine FillNew(API.IWeightDocumentLine udoChild, Models.Models.WeightProcess.WeightDocumentLine model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      if (model.U_ItemCode != null)
      {
        udoChild.U_ItemCode = model.U_ItemCode;
      }
      if (model.U_PlannedQuantity.HasValue)
      {
        udoChild.U_PlannedQuantity = (double)model.U_PlannedQuantity;
      }
      if (model.U_BaseLineNum.HasValue)
      {
        udoChild.U_BaseLineNum = (int)model.U_BaseLineNum;
      }
      if (model.U_Qty.HasValue)
      {
        udoChild.U_Qty = (double)model.U_Qty;
      }
      if (model.U_EmpID.HasValue)
      {
        udoChild.U_EmpID = (int)model.U_EmpID;
      }
      if (model.U_BatchNumber != null)
      {
        udoChild.U_BatchNumber = model.U_BatchNumber;
      }
      if (model.U_WhsCode != null)
      {
        udoChild.U_WhsCode = model.U_WhsCode;
      }
      if (model.U_BinCode != null)
      {
        udoChild.U_BinCode = model.U_BinCode;
      }
      if (model.U_LineStatus.HasValue)
      {
        udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.WeightDocumentLineStatus)model.U_LineStatus;
      }
      if (model.U_WeightScaleSerialNumber != null)
      {
        udoChild.U_WeightScaleSerialNumber = model.U_WeightScaleSerialNumber;
      }
      if (model.U_WeightScaleName != null)
      {
        udoChild.U_WeightScaleName = model.U_WeightScaleName;
      }
      if (model.U_Remarks != null)
      {
        udoChild.U_Remarks = model.U_Remarks;
      }
      if (model.U_LastWeightTolerance.HasValue)
      {
        udoChild.U_LastWeightTolerance = (double)model.U_LastWeightTolerance;
      }

      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    protected override API.IWeightDocumentLine FillNewExtended(API.IWeightDocumentLine udoChild, Models.Models.WeightProcess.WeightDocumentLine model)
    {
      var parent = (udoChild as IAdvancedUDOChildBean).Parent;
      // U_LineNum is written through the string indexer, not a typed setter, and with no null
      // check. It is set before all other columns.
      udoChild["U_LineNum"] = model.U_LineNum;
      if (model.U_ItemCode != null)
      {
        udoChild.U_ItemCode = model.U_ItemCode;
      }
      if (model.U_PlannedQuantity.HasValue)
      {
        udoChild.U_PlannedQuantity = (double)model.U_PlannedQuantity;
      }
      if (model.U_BaseLineNum.HasValue)
      {
        udoChild.U_BaseLineNum = (int)model.U_BaseLineNum;
      }
      if (model.U_Qty.HasValue)
      {
        udoChild.U_Qty = (double)model.U_Qty;
      }
      if (model.U_EmpID.HasValue)
      {
        udoChild.U_EmpID = (int)model.U_EmpID;
      }
      if (model.U_BatchNumber != null)
      {
        udoChild.U_BatchNumber = model.U_BatchNumber;
      }
      if (model.U_WhsCode != null)
      {
        udoChild.U_WhsCode = model.U_WhsCode;
      }
      if (model.U_BinCode != null)
      {
        udoChild.U_BinCode = model.U_BinCode;
      }
      if (model.U_LineStatus.HasValue)
      {
        udoChild.U_LineStatus = (global::CylaLia.ProcessForce.API.Enumerators.WeightDocumentLineStatus)model.U_LineStatus;
      }
      if (model.U_WeightScaleSerialNumber != null)
      {
        udoChild.U_WeightScaleSerialNumber = model.U_WeightScaleSerialNumber;
      }
      if (model.U_WeightScaleName != null)
      {
        udoChild.U_WeightScaleName = model.U_WeightScaleName;
      }
      if (model.U_Remarks != null)
      {
        udoChild.U_Remarks = model.U_Remarks;
      }
      if (model.U_LastWeightTolerance.HasValue)
      {
        udoChild.U_LastWeightTolerance = (double)model.U_LastWeightTolerance;
      }

      // Ends the same way as the other write paths, so UDF handling is identical across Update,
      // FillNew and FillNewExtended.
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
  }
}
