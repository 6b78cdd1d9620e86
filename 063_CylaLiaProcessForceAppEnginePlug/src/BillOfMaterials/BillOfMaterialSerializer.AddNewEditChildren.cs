/*
 * Copies incoming bill-of-material child models onto the matching child collections of a
 * bill-of-material document bean, either adding rows or editing existing ones. Each method first
 * puts the collection's cursor on its last row and appends a row only when that last row is
 * already filled, so the properties written afterwards land on that current row. Fields are copied
 * only when the model supplies them (non-null reference or nullable with a value), and each method
 * then copies extra user-defined fields through UDFsToUdo. Routings and routing-operation
 * resources can first delete their existing dependent rows and then add new ones, while resource
 * properties and input/output properties either append a row (line number 0) or edit an existing
 * row found by line number.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using BillOfMaterialModels = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
  public partial class BillOfMaterialSerializer :
    ProcessForceUdoBeanSerializer<BillOfMaterialModels.BillOfMaterial, IBillOfMaterial>
  {
    /// <summary>
    /// Writes one item model into the Items collection, reusing a trailing empty row or appending
    /// one, and copies only the fields the model supplies.
    /// </summary>
    private void AddNewEditItems(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialItems items)
    {
      // Count - 1 is the last row index; for example, with 3 rows the cursor goes to index 2, and
      // if that row is filled Add makes 4 rows and the cursor moves to index 3.
      udo.Items.SetCurrentLine(udo.Items.Count - 1);
      // Appending only when the last row is filled reuses a blank trailing row, so that row is not
      // left empty behind the new one.
      if (udo.Items.IsRowFilled())
      {
        udo.Items.Add();
        udo.Items.SetCurrentLine(udo.Items.Count - 1);
      }

      // Each guard skips absent values, so a null or empty nullable leaves whatever the current
      // row already holds rather than clearing it.
      if (items.U_Sequence.HasValue) udo.Items.U_Sequence = items.U_Sequence.Value;
      if (items.U_ItemCode != null) udo.Items.U_ItemCode = items.U_ItemCode;
      if (items.U_Revision != null) udo.Items.U_Revision = items.U_Revision;
      if (items.U_Description != null) udo.Items.U_Description = items.U_Description;
      // The bean property is set from a double, so the model value is cast to double before
      // assignment.
      if (items.U_Factor.HasValue) udo.Items.U_Factor = (double) items.U_Factor.Value;
      if (items.U_FactorDescription != null) udo.Items.U_FactorDescription = items.U_FactorDescription;
      if (items.U_Quantity.HasValue) udo.Items.U_Quantity = (double) items.U_Quantity.Value;
      if (items.U_Formula != null) udo.Items.U_Formula = items.U_Formula;
      if (items.U_InventoryUoM != null) udo.Items.U_InventoryUoM = items.U_InventoryUoM;
      if (items.U_ScrapPercentage.HasValue) udo.Items.U_ScrapPercentage = (double) items.U_ScrapPercentage.Value;
      if (items.U_IssueType != null) udo.Items.U_IssueType = items.U_IssueType;
      if (items.U_Remarks != null) udo.Items.U_Remarks = items.U_Remarks;
      if (items.U_WhsCode != null) udo.Items.U_WhsCode = items.U_WhsCode;
      if (items.U_Price.HasValue) udo.Items.U_Price = (double) items.U_Price.Value;
      if (items.U_PriceList.HasValue) udo.Items.U_PriceList = items.U_PriceList.Value;
      if (items.U_Currency != null) udo.Items.U_Currency = items.U_Currency;
      if (items.U_OccrCode != null) udo.Items.U_OccrCode = items.U_OccrCode;
      if (items.U_OcrCode != null) udo.Items.U_OcrCode = items.U_OcrCode;
      if (items.U_OcrCode2 != null) udo.Items.U_OcrCode2 = items.U_OcrCode2;
      if (items.U_OcrCode3 != null) udo.Items.U_OcrCode3 = items.U_OcrCode3;
      if (items.U_OcrCode4 != null) udo.Items.U_OcrCode4 = items.U_OcrCode4;
      if (items.U_OcrCode5 != null) udo.Items.U_OcrCode5 = items.U_OcrCode5;
      if (items.U_Project != null) udo.Items.U_Project = items.U_Project;
      // The model's value is cast straight to the API's YesNoType enumeration, so it must match
      // that enum's underlying values.
      if (items.U_SubRecepitItem.HasValue) udo.Items.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_SubRecepitItem.Value);
      if (items.U_Yield.HasValue) udo.Items.U_Yield = (double) items.U_Yield.Value;
      if (items.U_BinCode != null) udo.Items.U_BinCode = items.U_BinCode;

      //UDFs
      UDFsToUdo(udo.Items, items, true);
    }


    /// <summary>
    /// Writes one co-product model into the CoProducts collection, using the same last-row reuse or
    /// append step and the same skip-if-absent field copying as items.
    /// </summary>
    private void AddNewEditCoProducts(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialCoProducts coProducts)
    {
      // The cursor is moved before any field is set, because every later assignment writes to
      // whatever row is current.
      udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
      if (udo.CoProducts.IsRowFilled())
      {
        udo.CoProducts.Add();
        udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
      }

      if (coProducts.U_Sequence.HasValue) udo.CoProducts.U_Sequence = coProducts.U_Sequence.Value;
      if (coProducts.U_ItemCode != null) udo.CoProducts.U_ItemCode = coProducts.U_ItemCode;
      if (coProducts.U_Revision != null) udo.CoProducts.U_Revision = coProducts.U_Revision;
      if (coProducts.U_Description != null) udo.CoProducts.U_Description = coProducts.U_Description;
      if (coProducts.U_Factor.HasValue) udo.CoProducts.U_Factor = (double) coProducts.U_Factor.Value;
      if (coProducts.U_FactorDescription != null) udo.CoProducts.U_FactorDescription = coProducts.U_FactorDescription;
      if (coProducts.U_Quantity.HasValue) udo.CoProducts.U_Quantity = (double) coProducts.U_Quantity.Value;
      if (coProducts.U_Formula != null) udo.CoProducts.U_Formula = coProducts.U_Formula;
      if (coProducts.U_InventoryUoM != null) udo.CoProducts.U_InventoryUoM = coProducts.U_InventoryUoM;
      if (coProducts.U_IssueType != null) udo.CoProducts.U_IssueType = coProducts.U_IssueType;
      if (coProducts.U_Remarks != null) udo.CoProducts.U_Remarks = coProducts.U_Remarks;
      if (coProducts.U_WhsCode != null) udo.CoProducts.U_WhsCode = coProducts.U_WhsCode;
      if (coProducts.U_OcrCode != null) udo.CoProducts.U_OcrCode = coProducts.U_OcrCode;
      if (coProducts.U_OcrCode2 != null) udo.CoProducts.U_OcrCode2 = coProducts.U_OcrCode2;
      if (coProducts.U_OcrCode3 != null) udo.CoProducts.U_OcrCode3 = coProducts.U_OcrCode3;
      if (coProducts.U_OcrCode4 != null) udo.CoProducts.U_OcrCode4 = coProducts.U_OcrCode4;
      if (coProducts.U_OcrCode5 != null) udo.CoProducts.U_OcrCode5 = coProducts.U_OcrCode5;
      if (coProducts.U_Project != null) udo.CoProducts.U_Project = coProducts.U_Project;
      if (coProducts.U_CostPrcnt.HasValue) udo.CoProducts.U_CostPrcnt = (double) coProducts.U_CostPrcnt.Value;
      // The cost type is cast to the API's CoproductScrapCostType enumeration, the same type that
      // scrap rows use.
      if (coProducts.U_CostType.HasValue) udo.CoProducts.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(coProducts.U_CostType.Value);
      if (coProducts.U_Yield.HasValue) udo.CoProducts.U_Yield = (double) coProducts.U_Yield.Value;

      //UDFs
      UDFsToUdo(udo.CoProducts, coProducts, true);
    }


    /// <summary>
    /// Writes one scrap model into the Scraps collection, positioned on a reused trailing row or a
    /// new appended row, copying only supplied fields.
    /// </summary>
    private void AddNewEditScraps(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialScraps scraps)
    {
      udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
      if (udo.Scraps.IsRowFilled())
      {
        udo.Scraps.Add();
        udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
      }

      if (scraps.U_Sequence.HasValue) udo.Scraps.U_Sequence = scraps.U_Sequence.Value;
      if (scraps.U_ItemCode != null) udo.Scraps.U_ItemCode = scraps.U_ItemCode;
      if (scraps.U_Revision != null) udo.Scraps.U_Revision = scraps.U_Revision;
      if (scraps.U_Description != null) udo.Scraps.U_Description = scraps.U_Description;
      if (scraps.U_Factor.HasValue) udo.Scraps.U_Factor = (double) scraps.U_Factor.Value;
      if (scraps.U_FactorDescription != null) udo.Scraps.U_FactorDescription = scraps.U_FactorDescription;
      if (scraps.U_Quantity.HasValue) udo.Scraps.U_Quantity = (double) scraps.U_Quantity.Value;
      if (scraps.U_Formula != null) udo.Scraps.U_Formula = scraps.U_Formula;
      if (scraps.U_InventoryUoM != null) udo.Scraps.U_InventoryUoM = scraps.U_InventoryUoM;
      // The scrap type value is cast to the API's ScrapType enumeration, so the model must carry
      // that enum's underlying values.
      if (scraps.U_Type.HasValue) udo.Scraps.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(scraps.U_Type.Value);
      if (scraps.U_IssueType != null) udo.Scraps.U_IssueType = scraps.U_IssueType;
      if (scraps.U_Remarks != null) udo.Scraps.U_Remarks = scraps.U_Remarks;
      if (scraps.U_WhsCode != null) udo.Scraps.U_WhsCode = scraps.U_WhsCode;
      if (scraps.U_OcrCode != null) udo.Scraps.U_OcrCode = scraps.U_OcrCode;
      if (scraps.U_OcrCode2 != null) udo.Scraps.U_OcrCode2 = scraps.U_OcrCode2;
      if (scraps.U_OcrCode3 != null) udo.Scraps.U_OcrCode3 = scraps.U_OcrCode3;
      if (scraps.U_OcrCode4 != null) udo.Scraps.U_OcrCode4 = scraps.U_OcrCode4;
      if (scraps.U_OcrCode5 != null) udo.Scraps.U_OcrCode5 = scraps.U_OcrCode5;
      if (scraps.U_Project != null) udo.Scraps.U_Project = scraps.U_Project;
      if (scraps.U_Yield.HasValue) udo.Scraps.U_Yield = (double) scraps.U_Yield.Value;
      if (scraps.U_CostPrcnt.HasValue) udo.Scraps.U_CostPrcnt = (double) scraps.U_CostPrcnt.Value;
      if (scraps.U_CostType.HasValue) udo.Scraps.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(scraps.U_CostType.Value);

      //UDFs
      UDFsToUdo(udo.Scraps, scraps, true);
    }


    /// <summary>
    /// Writes one phantom model into the Phantoms collection by reusing or appending the last row,
    /// then copying the small set of supplied fields and the user-defined fields.
    /// </summary>
    private void AddNewEditPhantoms(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialPhantoms phantoms)
    {
      udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
      if (udo.Phantoms.IsRowFilled())
      {
        udo.Phantoms.Add();
        udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
      }

      // Only these item, sequence, text, formula, factor, quantity and unit fields are copied for
      // phantoms; any other field on the row keeps its existing or default value.
      if (phantoms.U_ItemCode != null) udo.Phantoms.U_ItemCode = phantoms.U_ItemCode;
      if (phantoms.U_Sequence.HasValue) udo.Phantoms.U_Sequence = phantoms.U_Sequence.Value;
      if (phantoms.U_Description != null) udo.Phantoms.U_Description = phantoms.U_Description;
      if (phantoms.U_Remarks != null) udo.Phantoms.U_Remarks = phantoms.U_Remarks;
      if (phantoms.U_Formula != null) udo.Phantoms.U_Formula = phantoms.U_Formula;
      if (phantoms.U_Factor.HasValue) udo.Phantoms.U_Factor = (double) phantoms.U_Factor.Value;
      if (phantoms.U_Quantity.HasValue) udo.Phantoms.U_Quantity = (double) phantoms.U_Quantity.Value;
      if (phantoms.U_FactorDescription != null) udo.Phantoms.U_FactorDescription = phantoms.U_FactorDescription;
      if (phantoms.U_InventoryUoM != null) udo.Phantoms.U_InventoryUoM = phantoms.U_InventoryUoM;

      //udfs
      UDFsToUdo(udo.Phantoms, phantoms, true);
    }


    /// <summary>
    /// Writes one attachment model into the Attachments collection, reusing a blank trailing row or
    /// appending one, then copying the supplied path, file name and date.
    /// </summary>
    private void AddNewEditAttachments(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialAttachments attachments)
    {
      udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
      if (udo.Attachments.IsRowFilled())
      {
        udo.Attachments.Add();
        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
      }

      if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
      if (attachments.U_AttPath != null) udo.Attachments.U_AttPath = attachments.U_AttPath;
      if (attachments.U_AttFileName != null) udo.Attachments.U_AttFileName = attachments.U_AttFileName;
      // The date is copied only when present, so an edited row keeps its stored date if the model
      // leaves it empty.
      if (attachments.U_AttDate.HasValue) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;

      //UDFs
      UDFsToUdo(udo.Attachments, attachments, true);
    }

    /// <summary>
    /// Writes one routing row and then rebuilds that routing's operations: unless WithDefauls is
    /// set, existing operation rows with the same routing code are deleted, and each model
    /// operation is then added through AddRecord.
    /// </summary>
    private void AddNewEditRoutings(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRouting routings)
    {
      udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
      if (udo.Routings.IsRowFilled())
      {
        udo.Routings.Add();
        udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
      }

      // A null routing code leaves the current row's code in place, and that row's code, not the
      // model's, is what the operation deletion below matches on.
      if (routings.U_RtgCode != null) udo.Routings.U_RtgCode = routings.U_RtgCode;
      if (routings.U_IsDefault != null) udo.Routings.U_IsDefault = routings.U_IsDefault;
      if (routings.U_IsRollUpDefault != null) udo.Routings.U_IsRollUpDefault = routings.U_IsRollUpDefault;
      if (routings.U_Remarks != null) udo.Routings.U_Remarks = routings.U_Remarks;
      if (routings.U_TechInstructions != null) udo.Routings.U_TechInstructions = routings.U_TechInstructions;
      if (routings.U_ValidF.HasValue) udo.Routings.U_ValidF = routings.U_ValidF.Value;
      if (routings.U_ValidT.HasValue) udo.Routings.U_ValidT = routings.U_ValidT.Value;

      //udfs
      UDFsToUdo(udo.Routings, routings, true);

      // An absent operation list becomes an empty list so the ForEach at the end runs safely and
      // adds nothing.
      if (routings.RoutingOperations == null)
        routings.RoutingOperations = new List<BillOfMaterialModels.BillOfMaterialRoutingOperations>();
      // The operation rows are read through the master bean's Childs list, so the filter sees
      // operation rows for every routing on the document, not only the cursor row.
      var childs = (udo.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
      // When WithDefauls is true no rows are deleted, so the model operations are added alongside
      // the ones already stored for this routing.
      if (!routings.WithDefauls.Value)
      {
        // Row indexes are deleted highest first, so each deletion cannot shift a row still waiting
        // to be deleted; for rows at 1, 4 and 6, deleting 6 then 4 then 1 keeps each index valid.
        foreach (var rowIndex in childs.Where(childBean =>
                     (childBean as IBillOfMaterialRoutingOperations).U_RtgCode == udo.Routings.U_RtgCode
                   ).Select(childBean => childBean.GetRowIndex()).OrderByDescending(index => index))
          udo.RoutingOperations.DelRowAtPos(rowIndex);
      }

      // Operations are added only after the deletion, so the newly appended rows are never matched
      // and removed by the filter above.
      routings.RoutingOperations.ForEach(routingOperationsItem => this.AddRecord(udo, routingOperationsItem));
    }

    /// <summary>
    /// Writes one routing-operation resource row, then, unless WithDefauls is set, deletes the
    /// property rows keyed to this resource, and adds or edits each model property through
    /// AddNewEditResourceProperties.
    /// </summary>
    private void AddNewEditResources(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRoutingOperationResources routingsOperationResources)
    {
      udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
      if (udo.RoutingOperationResources.IsRowFilled())
      {
        udo.RoutingOperationResources.Add();
        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
      }

      // The three key codes are assigned even when null, because the property deletion and the
      // property rows below take their keys from this row.
      udo.RoutingOperationResources.U_RtgCode = routingsOperationResources.U_RtgCode;
      udo.RoutingOperationResources.U_RtgOprCode = routingsOperationResources.U_RtgOprCode;
      udo.RoutingOperationResources.U_RtgResCode = routingsOperationResources.U_RtgResCode;
      if (routingsOperationResources.U_OprCode != null) udo.RoutingOperationResources.U_OprCode = routingsOperationResources.U_OprCode;
      if (routingsOperationResources.U_ResCode != null) udo.RoutingOperationResources.U_ResCode = routingsOperationResources.U_ResCode;
      // Quantity is written only when the model has no formula; with a non-empty formula the row's
      // quantity is left as it is.
      if (routingsOperationResources.U_Quantity.HasValue && string.IsNullOrEmpty(routingsOperationResources.Formula))
        udo.RoutingOperationResources.U_Quantity = (double) routingsOperationResources.U_Quantity.Value;
      if (routingsOperationResources.U_Setting.HasValue) udo.RoutingOperationResources.U_Setting = routingsOperationResources.U_Setting.Value;
      if (routingsOperationResources.U_Teardown.HasValue) udo.RoutingOperationResources.U_Teardown = routingsOperationResources.U_Teardown.Value;
      if (routingsOperationResources.U_ProductionRate.HasValue)
        udo.RoutingOperationResources.U_ProductionRate = (double) routingsOperationResources.U_ProductionRate.Value;
      if (routingsOperationResources.U_Yield.HasValue) udo.RoutingOperationResources.U_Yield = (double) routingsOperationResources.U_Yield.Value;
      if (routingsOperationResources.U_OnFly.HasValue) udo.RoutingOperationResources.U_OnFly = routingsOperationResources.U_OnFly.Value;
      if (routingsOperationResources.U_Hours.HasValue) udo.RoutingOperationResources.U_Hours = routingsOperationResources.U_Hours.Value;
      if (routingsOperationResources.U_ActivityType != null) udo.RoutingOperationResources.U_ActivityType = routingsOperationResources.U_ActivityType;
      if (routingsOperationResources.U_ActivityCode != null) udo.RoutingOperationResources.U_ActivityCode = routingsOperationResources.U_ActivityCode;
      if (routingsOperationResources.U_UnitOfMeasure != null) udo.RoutingOperationResources.U_UnitOfMeasure = routingsOperationResources.U_UnitOfMeasure;

      //udfs
      UDFsToUdo(udo.RoutingOperationResources, routingsOperationResources);

      // The master bean is read once and its Childs list is reused both for deletion and for
      // looking up existing property rows by line number.
      var routingsOperationResourcesPropertiesMasterBean = (udo.RoutingOperationResourcesProperties as IAdvancedUDOChildBean).IMasterBean;
      var childs = routingsOperationResourcesPropertiesMasterBean.Childs;
      // A null property list becomes empty so the final ForEach adds nothing instead of failing.
      if (routingsOperationResources.RoutingOperationResourcesProperties == null)
        routingsOperationResources.RoutingOperationResourcesProperties = new List<BillOfMaterialModels.BillOfMaterialRoutingOperationResourceProperties>();
      // A property row is deleted only when all three of routing, operation and resource codes
      // match the current resource row; ToList materialises the indexes before any deletion, and
      // descending order keeps the remaining indexes valid.
      if (!routingsOperationResources.WithDefauls.Value)
        childs.Where(childBean =>
            (childBean as IBillOfMaterialRoutingOperationResourcesProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
            (childBean as IBillOfMaterialRoutingOperationResourcesProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourcesProperties).U_RtgResCode == udo.RoutingOperationResources.U_RtgResCode
          ).Select(childBean => childBean.GetRowIndex()).OrderByDescending(index => index).ToList().ForEach(index => udo.RoutingOperationResourcesProperties.DelRowAtPos(index));
      // Each property is written against the same master bean and Childs list captured above.
      routingsOperationResources.RoutingOperationResourcesProperties.ForEach(resourceProperties =>
        this.AddNewEditResourceProperties(udo, routingsOperationResourcesPropertiesMasterBean, childs, resourceProperties)
      );
    }


    /// <summary>
    /// Adds or edits one resource property row: line number 0 appends or reuses the trailing row,
    /// any other number edits the existing row with that line number, and the keys always come from
    /// the current resource row.
    /// </summary>
    private void AddNewEditResourceProperties(IBillOfMaterial udo, IUDOChildBean routingsOperationResourcesPropertiesMasterBean, List<IUDOChildBean> childs,
      BillOfMaterialModels.BillOfMaterialRoutingOperationResourceProperties resourceProperties)
    {
      // The row to write is chosen first, so the field copying below works the same for a new row
      // and for an edited one.
      IBillOfMaterialRoutingOperationResourcesProperties properties = null;
      // A zero line number marks a new property, since stored rows are looked up by their non-zero
      // line numbers below.
      if (resourceProperties.U_LineNum == 0)
      {
        // For new rows the cursor is moved to the last row, appending one only when that row is
        // already filled.
        udo.RoutingOperationResourcesProperties.SetCurrentLine(udo.RoutingOperationResourcesProperties.Count - 1);
        if (udo.RoutingOperationResourcesProperties.IsRowFilled())
        {
          udo.RoutingOperationResourcesProperties.Add();
          udo.RoutingOperationResourcesProperties.SetCurrentLine(udo.RoutingOperationResourcesProperties.Count - 1);
        }

        properties = udo.RoutingOperationResourcesProperties;
      }
      else
      {
        // For edits the matching row object is taken from Childs and written directly, so the
        // collection cursor is not moved; the first row with that line number wins.
        properties = childs.FirstOrDefault(childBean =>
          (childBean as IBillOfMaterialRoutingOperationResourcesProperties).U_LineNum == resourceProperties.U_LineNum) as IBillOfMaterialRoutingOperationResourcesProperties;
        if (properties == null)
        {
          // A missing line number fails the whole call; for example, line number 7 with no
          // matching row throws NotFoundException naming U_LineNum and "7".
          throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationResourcesProperties.U_LineNum),
            $"{resourceProperties.U_LineNum}");
        }
      }

      // The routing, operation and resource codes are copied from the current resource row rather
      // than from the property model, so every property row stays keyed to its parent resource.
      properties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
      properties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
      if (resourceProperties.U_OprCode != null) properties.U_OprCode = resourceProperties.U_OprCode;
      properties.U_RtgResCode = udo.RoutingOperationResources.U_RtgResCode;
      if (resourceProperties.U_ResCode != null) properties.U_ResCode = resourceProperties.U_ResCode;
      if (resourceProperties.U_PrpCode != null) properties.U_PrpCode = resourceProperties.U_PrpCode;
      // The condition type is assigned without a cast here, unlike the operation and input/output
      // property rows, which cast to ConditionType.
      if (resourceProperties.U_PrpConType.HasValue) properties.U_PrpConType = resourceProperties.U_PrpConType.Value;
      if (resourceProperties.U_PrpConValue.HasValue) properties.U_PrpConValue = (double) resourceProperties.U_PrpConValue.Value;
      if (resourceProperties.U_PrpConValueTo.HasValue) properties.U_PrpConValueTo = (double) resourceProperties.U_PrpConValueTo.Value;
      if (resourceProperties.U_UnitOfMeasure != null) properties.U_UnitOfMeasure = resourceProperties.U_UnitOfMeasure;
      if (resourceProperties.U_WordCode != null) properties.U_WordCode = resourceProperties.U_WordCode;
      if (resourceProperties.U_Remarks != null) properties.U_Remarks = resourceProperties.U_Remarks;

      //udfs
      UDFsToUdo(properties, resourceProperties, true);
    }

    /// <summary>
    /// Writes one routing-operation property row by reusing or appending the last row, setting its
    /// routing and operation keys, and copying the supplied condition and descriptive fields.
    /// </summary>
    private void AddNewEditProperties(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRoutingOperationProperties routingsOperationProperties)
    {
      udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
      if (udo.RoutingOperationProperties.IsRowFilled())
      {
        udo.RoutingOperationProperties.Add();
        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
      }

      // Both keys are assigned unconditionally, so a null code in the model is written to the row
      // as null.
      udo.RoutingOperationProperties.U_RtgCode = routingsOperationProperties.U_RtgCode;
      udo.RoutingOperationProperties.U_RtgOprCode = routingsOperationProperties.U_RtgOprCode;
      if (routingsOperationProperties.U_OprCode != null) udo.RoutingOperationProperties.U_OprCode = routingsOperationProperties.U_OprCode;
      if (routingsOperationProperties.U_PrpCode != null) udo.RoutingOperationProperties.U_PrpCode = routingsOperationProperties.U_PrpCode;
      // The condition type is cast to the API's ConditionType enumeration before it is stored.
      if (routingsOperationProperties.U_PrpConType.HasValue) udo.RoutingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationProperties.U_PrpConType.Value);
      if (routingsOperationProperties.U_PrpConValue.HasValue) udo.RoutingOperationProperties.U_PrpConValue = (double) routingsOperationProperties.U_PrpConValue.Value;
      if (routingsOperationProperties.U_PrpConValueTo.HasValue)
        udo.RoutingOperationProperties.U_PrpConValueTo = (double) routingsOperationProperties.U_PrpConValueTo.Value;
      if (routingsOperationProperties.U_UnitOfMeasure != null) udo.RoutingOperationProperties.U_UnitOfMeasure = routingsOperationProperties.U_UnitOfMeasure;
      if (routingsOperationProperties.U_WordCode != null) udo.RoutingOperationProperties.U_WordCode = routingsOperationProperties.U_WordCode;
      if (routingsOperationProperties.U_Remarks != null) udo.RoutingOperationProperties.U_Remarks = routingsOperationProperties.U_Remarks;

      //udfs
      UDFsToUdo(udo.RoutingOperationProperties, routingsOperationProperties);
    }

    /// <summary>
    /// Adds or edits one property of an operation input/output row: line number 0 appends or reuses
    /// the trailing row, otherwise the row with that line number is edited, and its three keys come
    /// from the given input/output row.
    /// </summary>
    private void AddNewEditRoutingsOperationInputOutputProperties(IBillOfMaterial udo, IUDOChildBean routingsOperationInputOutputPropertiesMasterBean,
      List<IUDOChildBean> childs,
      BillOfMaterialModels.BillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputProperties,
      IBillOfMaterialRoutingOperationInputOutput routingsOperationInputOutputItem)
    {
      IBillOfMaterialRoutingOperationInputOutputProperties properties = null;
      // Zero selects the append path; any other value must name an existing row or the call
      // throws.
      if (routingsOperationInputOutputProperties.U_LineNum == 0)
      {
        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
        if (udo.RoutingsOperationInputOutputProperties.IsRowFilled())
        {
          udo.RoutingsOperationInputOutputProperties.Add();
          udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
        }

        properties = udo.RoutingsOperationInputOutputProperties;
      }
      else
      {
        // The lookup walks the Childs list passed in and writes to the found bean directly,
        // leaving the collection cursor where it was.
        properties = childs.FirstOrDefault(childBean =>
          (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;
        if (properties == null)
        {
          // The exception carries the fully qualified property name as text and the requested line
          // number, for example "5".
          throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum",
            $"{routingsOperationInputOutputProperties.U_LineNum}");
        }
      }

      // Keys come from the input/output row passed in, which is the collection's current row, so
      // the property follows its parent even when the model holds other codes.
      properties.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;
      properties.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;
      properties.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;
      if (routingsOperationInputOutputProperties.U_PrpCode != null) properties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
      if (routingsOperationInputOutputProperties.U_OprCode != null) properties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
      if (routingsOperationInputOutputProperties.U_PrpConType.HasValue) properties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
      if (routingsOperationInputOutputProperties.U_PrpConValue.HasValue) properties.U_PrpConValue = (double) routingsOperationInputOutputProperties.U_PrpConValue.Value;
      if (routingsOperationInputOutputProperties.U_PrpConValueTo.HasValue)
        properties.U_PrpConValueTo = (double) routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
      if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) properties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
      if (routingsOperationInputOutputProperties.U_WordCode != null) properties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
      if (routingsOperationInputOutputProperties.U_Remarks != null) properties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;

      //udfs
      UDFsToUdo(properties, routingsOperationInputOutputProperties, true);
    }

    /// <summary>
    /// Writes one operation input/output row with its three key codes, then adds or edits each of
    /// its property models; unlike routings and resources, no existing property rows are deleted
    /// first.
    /// </summary>
    private void AddNewEditRoutingsOperationInputOutput(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRoutingOperationInputOutput routingsOperationInputOutputItem)
    {
      udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
      if (udo.RoutingsOperationInputOutput.IsRowFilled())
      {
        udo.RoutingsOperationInputOutput.Add();
        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
      }

      // The keys are set unconditionally because the properties below copy them from this row.
      udo.RoutingsOperationInputOutput.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;
      udo.RoutingsOperationInputOutput.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;
      udo.RoutingsOperationInputOutput.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;

      // The property master bean and its Childs list are read once and shared by every property in
      // the loop.
      var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean;
      var childs = routingsOperationInputOutputPropertiesMasterBean.Childs;
      // An absent property list becomes empty so the loop below is skipped without error.
      if (routingsOperationInputOutputItem.RoutingOperationInputOutputProperties == null)
        routingsOperationInputOutputItem.RoutingOperationInputOutputProperties = new List<BillOfMaterialModels.BillOfMaterialRoutingOperationInputOutputProperties>();

      // The current input/output row is passed as the parent, so each property takes its keys from
      // the row just written.
      routingsOperationInputOutputItem.RoutingOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
        this.AddNewEditRoutingsOperationInputOutputProperties(udo, routingsOperationInputOutputPropertiesMasterBean, childs, routingsOperationInputOutputProperties,
          udo.RoutingsOperationInputOutput)
      );
    }

    /// <summary>
    /// Writes one operation relation row by reusing or appending the last row, setting the routing
    /// and operation keys, and copying the supplied first, from and to operation codes and remarks.
    /// </summary>
    private void AddNewEditRelations(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRoutingOperationRelations routingsOperationRelation)
    {
      udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
      if (udo.RoutingOperationRelations.IsRowFilled())
      {
        udo.RoutingOperationRelations.Add();
        udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
      }

      // The routing and operation codes are set even when null, while the linked operation codes
      // below are written only when supplied.
      udo.RoutingOperationRelations.U_RtgCode = routingsOperationRelation.U_RtgCode;
      udo.RoutingOperationRelations.U_RtgOprCode = routingsOperationRelation.U_RtgOprCode;
      if (routingsOperationRelation.U_RtgOprFirstCode != null) udo.RoutingOperationRelations.U_RtgOprFirstCode = routingsOperationRelation.U_RtgOprFirstCode;
      if (routingsOperationRelation.U_FromRtgOprCode != null) udo.RoutingOperationRelations.U_FromRtgOprCode = routingsOperationRelation.U_FromRtgOprCode;
      if (routingsOperationRelation.U_ToRtgOprCode != null) udo.RoutingOperationRelations.U_ToRtgOprCode = routingsOperationRelation.U_ToRtgOprCode;
      if (routingsOperationRelation.U_Remarks != null) udo.RoutingOperationRelations.U_Remarks = routingsOperationRelation.U_Remarks;

      //udfs
      UDFsToUdo(udo.RoutingOperationRelations, routingsOperationRelation, true);
    }

    /// <summary>
    /// Appends or reuses one routing-operation row and copies the supplied operation fields; the
    /// routings method calls it for each operation after any deletion.
    /// </summary>
    private void AddRecord(IBillOfMaterial udo, BillOfMaterialModels.BillOfMaterialRoutingOperations routingOperationsItem)
    {
      udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
      if (udo.RoutingOperations.IsRowFilled())
      {
        udo.RoutingOperations.Add();
        udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
      }

      // The routing code is always copied, even when null, so the new operation row carries the
      // key that the routings deletion filter matches on.
      udo.RoutingOperations.U_RtgCode = routingOperationsItem.U_RtgCode;
      if (routingOperationsItem.U_OprCode != null) udo.RoutingOperations.U_OprCode = routingOperationsItem.U_OprCode;
      if (routingOperationsItem.U_WorkCell != null) udo.RoutingOperations.U_WorkCell = routingOperationsItem.U_WorkCell;
      if (routingOperationsItem.U_ProcessType != null) udo.RoutingOperations.U_ProcessType = routingOperationsItem.U_ProcessType;
      if (routingOperationsItem.U_ConsumptionLedging != null) udo.RoutingOperations.U_ConsumptionLedging = routingOperationsItem.U_ConsumptionLedging;
      if (routingOperationsItem.U_IsCrucial != null) udo.RoutingOperations.U_IsCrucial = routingOperationsItem.U_IsCrucial;
      if (routingOperationsItem.U_TechInstructions != null) udo.RoutingOperations.U_TechInstructions = routingOperationsItem.U_TechInstructions;
      if (routingOperationsItem.U_Remarks != null) udo.RoutingOperations.U_Remarks = routingOperationsItem.U_Remarks;
      // Allocation and batch size come from model properties without the U_ prefix and are written
      // only when they hold a value.
      if (routingOperationsItem.InputOutputAllocation.HasValue) udo.RoutingOperations.U_InputOutputAllocation = routingOperationsItem.InputOutputAllocation.Value;
      if (routingOperationsItem.BatchSize.HasValue) udo.RoutingOperations.U_BatchSize = routingOperationsItem.BatchSize.Value;

      //udfs
      UDFsToUdo(udo.RoutingOperations, routingOperationsItem);
    }

    /// <summary>
    /// The constructor sets no state; every method in this part works only on the document bean and
    /// model it is given.
    /// </summary>
    public BillOfMaterialSerializer()
    {
    }
  }
}
