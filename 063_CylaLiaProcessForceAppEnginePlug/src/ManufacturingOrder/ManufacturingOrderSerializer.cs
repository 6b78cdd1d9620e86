/*
 * Builds a plain model tree from a manufacturing order UDO bean in one pass. ToModel copies the
 * header values first, then walks each child collection of the bean and turns every row that
 * passes IsRowFilled into a new model row in a freshly created list. The routing operation rows
 * get nested lists of their own: input/output lines, properties, relations and resources come from
 * separate flat child tables of the same bean and are matched to each operation by key values.
 * UDFsToModel is called once for the header and once for every row it creates, each time after
 * that object's standard values are set. The method keeps no state between calls and depends on no
 * prior call.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Resources;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
  public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, API.Documents.ManufacturingOrder.IManufacturingOrder>
  {
    /// <summary>
    /// Reads udo and returns a new model. The header comes first, then Items, Coproducts, Scraps,
    /// Phantoms, SalesOrders, RoutingOperations (with their nested children) and Attachments. Each
    /// model list is assigned a new List before it is filled, so every list on the result is
    /// non-null and is simply empty when the bean has no filled rows of that kind. Nothing in this
    /// method assigns to udo.
    /// </summary>
    public override Models.Models.ManufacturingOrder.ManufacturingOrder ToModel(API.Documents.ManufacturingOrder.IManufacturingOrder udo)
    {
      // A new model is created on every call, so results of separate calls share no model objects
      // or lists.
      Models.Models.ManufacturingOrder.ManufacturingOrder model = new Models.Models.ManufacturingOrder.ManufacturingOrder();

      // Header values are copied one to one with no conversion, defaulting or validation, so null
      // or zero values in the bean reach the model unchanged.
      model.U_ItemCode = udo.U_ItemCode;
      model.U_BOMCode = udo.U_BOMCode;
      model.U_RtgCode = udo.U_RtgCode;
      model.U_RtgName = udo.U_RtgName;
      model.DocEntry = udo.DocEntry;
      model.DocNum = udo.DocNum;
      model.Period = udo.Period;
      model.Instance = udo.Instance;
      model.Series = udo.Series;
      model.Object = udo.Object;
      model.LogInst = udo.LogInst;
      model.UserSign = udo.UserSign;
      model.Status = udo.Status;
      model.U_Description = udo.U_Description;
      // An enum cast converts by underlying numeric value and is not checked against the target's
      // declared members. A value with no matching member, say 7, arrives as
      // (ManufacturingOrderStatus)7 rather than failing, and null stays null in the nullable
      // target.
      model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingOrderStatus?)(udo.U_Status);
      model.U_Revision = udo.U_Revision;
      model.U_RevisionName = udo.U_RevisionName;
      model.U_Quantity = udo.U_Quantity;
      model.U_BatchSize = udo.U_BatchSize;
      model.U_ActualQty = udo.U_ActualQty;
      model.U_InventoryUoM = udo.U_InventoryUoM;
      // Dates and times are kept as separate properties here and in every child row. Each pair is
      // copied as it stands and is never combined or normalised.
      model.U_RequiredDate = udo.U_RequiredDate;
      model.U_RequiredTime = udo.U_RequiredTime;
      model.U_PlannedStartDate = udo.U_PlannedStartDate;
      model.U_PlannedStartTime = udo.U_PlannedStartTime;
      model.U_PlannedEndDate = udo.U_PlannedEndDate;
      model.U_PlannedEndTime = udo.U_PlannedEndTime;
      model.U_Priority = udo.U_Priority;
      // The scheduling method goes through the same unchecked numeric enum conversion as U_Status.
      model.U_SchedulingMtd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PF_MORSchedulingMthd?)(udo.U_SchedulingMtd);
      model.U_Warehouse = udo.U_Warehouse;
      model.U_Factor = udo.U_Factor;
      model.U_OcrCode = udo.U_OcrCode;
      model.U_OcrCode2 = udo.U_OcrCode2;
      model.U_Remarks = udo.U_Remarks;
      model.U_OcrCode3 = udo.U_OcrCode3;
      model.U_OcrCode4 = udo.U_OcrCode4;
      model.U_OcrCode5 = udo.U_OcrCode5;
      model.U_Project = udo.U_Project;
      // Cost totals are copied from the bean, not recomputed. U_CostTotal in the model is whatever
      // the bean holds, even if it differs from the sum of the fixed and variable parts.
      model.U_FixedCost = udo.U_FixedCost;
      model.U_VariableCost = udo.U_VariableCost;
      model.U_ActCost = udo.U_ActCost;
      model.U_ItemCost = udo.U_ItemCost;
      model.U_ItemResources = udo.U_ItemResources;
      model.U_CostTotal = udo.U_CostTotal;
      model.U_Price = udo.U_Price;
      model.U_ProdType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ProductionType?)(udo.U_ProdType);
      // Both the DocEntry and the DocNum of the parent order are copied as plain values. No parent
      // document is loaded or checked.
      model.U_ParentMorDocEntry = udo.U_ParentMorDocEntry;
      model.U_ParentMorDocNum = udo.U_ParentMorDocNum;
      model.U_AbsManTime = udo.U_AbsManTime;
      model.U_CloseDate = udo.U_CloseDate;
      model.U_SubcontractorCode = udo.U_SubcontractorCode;
      model.U_JrnlTransId = udo.U_JrnlTransId;
      model.U_TotalQty = udo.U_TotalQty;
      // Yield values and their formula texts are copied side by side, and the formulas are never
      // evaluated here. The model therefore carries whatever yields were last stored with the
      // bean.
      model.U_ActualYield = udo.U_ActualYield;
      model.U_Yield = udo.U_Yield;
      model.U_ItemYield = udo.U_ItemYield;
      model.U_CoproductYield = udo.U_CoproductYield;
      model.U_ScrapYield = udo.U_ScrapYield;
      model.U_YieldFormula = udo.U_YieldFormula;
      model.U_ItemFormula = udo.U_ItemFormula;
      model.U_ScrapFormula = udo.U_ScrapFormula;
      model.U_CoproductFormula = udo.U_CoproductFormula;
      model.U_Instructions = udo.U_Instructions;
      model.U_TechInstructions = udo.U_TechInstructions;
      model.U_DistNumber = udo.U_DistNumber;
      model.U_Classification = udo.U_Classification;
      // U_Freeze and U_IsRescheduled map to the nullable YesNoType through the same numeric cast
      // as the other enums.
      model.U_Freeze = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Freeze);
      model.U_ReworkQty = udo.U_ReworkQty;
      model.U_RecommendationStartDate = udo.U_RecommendationStartDate;
      model.U_RecommendationStartTime = udo.U_RecommendationStartTime;
      model.U_RecommendationEndDate = udo.U_RecommendationEndDate;
      model.U_RecommendationEndTime = udo.U_RecommendationEndTime;
      model.U_IsRescheduled = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsRescheduled);

      // Header user-defined values are handled only after all standard header properties are set.
      // Each row below follows the same order: standard fields first, then UDFsToModel with the
      // source row and its model counterpart.
      UDFsToModel(udo, model);

      // The list is always replaced, so a model object reused by a caller would lose earlier
      // Items. The same holds for every other child list.
      model.Items = new List<ManufacturingOrderItems>();
      // The `as` cast lets IsRowFilled be called through IAdvancedUDOChildBean on each row. Only
      // rows for which it returns true become model rows. ToList materialises the filtered rows so
      // that List.ForEach can run over them in source order.
      udo.Items.Where(udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItems =>
      {
        var item = new ManufacturingOrderItems();
        // The new row is appended before its fields are filled, so model order follows the
        // filtered source order. Three source rows that are filled, empty and filled give a list
        // of two.
        model.Items.Add(item);

        item.U_Sequence = udoItems.U_Sequence;
        item.U_ItemCode = udoItems.U_ItemCode;
        item.U_Description = udoItems.U_Description;
        item.U_Revision = udoItems.U_Revision;
        item.U_Factor = udoItems.U_Factor;
        item.U_FactorDescription = udoItems.U_FactorDescription;
        item.U_Quantity = udoItems.U_Quantity;
        item.U_Result = udoItems.U_Result;
        item.U_BatchResult = udoItems.U_BatchResult;
        item.U_Formula = udoItems.U_Formula;
        item.U_InventoryUoM = udoItems.U_InventoryUoM;
        item.U_Type = udoItems.U_Type;
        item.U_ScrapPercentage = udoItems.U_ScrapPercentage;
        item.U_IssueType = udoItems.U_IssueType;
        item.U_Remarks = udoItems.U_Remarks;
        item.U_BaseQty = udoItems.U_BaseQty;
        item.U_PlannedQty = udoItems.U_PlannedQty;
        item.U_ActualQty = udoItems.U_ActualQty;
        item.U_WhsCode = udoItems.U_WhsCode;
        item.U_Editable = udoItems.U_Editable;
        item.U_BaseLine = udoItems.U_BaseLine;
        item.U_OcrCode = udoItems.U_OcrCode;
        item.U_OcrCode2 = udoItems.U_OcrCode2;
        item.U_OcrCode3 = udoItems.U_OcrCode3;
        item.U_OcrCode4 = udoItems.U_OcrCode4;
        item.U_OcrCode5 = udoItems.U_OcrCode5;
        item.U_Project = udoItems.U_Project;
        // U_AcptLowerQty, U_SubRecepitItem and U_Origin use nullable enum targets, so a null
        // source value passes through as null.
        item.U_AcptLowerQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_AcptLowerQty);
        item.U_StartDate = udoItems.U_StartDate;
        item.U_EndDate = udoItems.U_EndDate;
        // U_Locked is cast to the non-nullable YesNoType, unlike the nullable enum casts around
        // it. The model property therefore always holds an enum value.
        item.U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoItems.U_Locked);
        item.U_ResidualQty = udoItems.U_ResidualQty;
        item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoItems.U_Origin);
        item.U_ItemCost = udoItems.U_ItemCost;
        item.U_FixedCost = udoItems.U_FixedCost;
        item.U_VariableCost = udoItems.U_VariableCost;
        item.U_ItemResources = udoItems.U_ItemResources;
        item.U_CostTotal = udoItems.U_CostTotal;
        item.U_SubRecepitItem = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_SubRecepitItem);
        item.U_BOMBaseCode = udoItems.U_BOMBaseCode;
        item.U_Yield = udoItems.U_Yield;
        item.U_ActCost = udoItems.U_ActCost;
        item.U_BinCode = udoItems.U_BinCode;
        // Source line numbers are kept, not renumbered. If rows with LineNum 1, 2 and 3 are
        // filled, empty and filled, the model rows carry LineNum 1 and 3, leaving a gap where the
        // unfilled row was.
        item.U_BaseWIPLineNum = udoItems.U_BaseWIPLineNum;
        item.U_LineNum = udoItems.U_LineNum;

        UDFsToModel(udoItems, item);
      });

      // Coproducts follow the Items pattern. The field set differs: U_Price is present, while the
      // scrap percentage, residual quantity and bin code are not.
      model.Coproducts = new List<ManufacturingOrderCoproducts>();
      udo.Coproducts.Where(udoCoproducts => (udoCoproducts as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoCoproducts =>
      {
        var item = new ManufacturingOrderCoproducts();
        model.Coproducts.Add(item);

        item.U_Sequence = udoCoproducts.U_Sequence;
        item.U_ItemCode = udoCoproducts.U_ItemCode;
        item.U_Description = udoCoproducts.U_Description;
        item.U_Revision = udoCoproducts.U_Revision;
        item.U_Factor = udoCoproducts.U_Factor;
        item.U_FactorDescription = udoCoproducts.U_FactorDescription;
        item.U_Quantity = udoCoproducts.U_Quantity;
        item.U_Result = udoCoproducts.U_Result;
        item.U_BatchResult = udoCoproducts.U_BatchResult;
        item.U_Formula = udoCoproducts.U_Formula;
        item.U_InventoryUoM = udoCoproducts.U_InventoryUoM;
        item.U_Type = udoCoproducts.U_Type;
        item.U_IssueType = udoCoproducts.U_IssueType;
        item.U_Remarks = udoCoproducts.U_Remarks;
        item.U_BaseQty = udoCoproducts.U_BaseQty;
        item.U_PlannedQty = udoCoproducts.U_PlannedQty;
        item.U_ActualQty = udoCoproducts.U_ActualQty;
        item.U_WhsCode = udoCoproducts.U_WhsCode;
        item.U_Editable = udoCoproducts.U_Editable;
        item.U_BaseLine = udoCoproducts.U_BaseLine;
        item.U_OcrCode = udoCoproducts.U_OcrCode;
        item.U_OcrCode2 = udoCoproducts.U_OcrCode2;
        item.U_OcrCode3 = udoCoproducts.U_OcrCode3;
        item.U_OcrCode4 = udoCoproducts.U_OcrCode4;
        item.U_OcrCode5 = udoCoproducts.U_OcrCode5;
        item.U_Project = udoCoproducts.U_Project;
        // Coproduct and scrap rows carry their own U_Price, separate from the header U_Price.
        item.U_Price = udoCoproducts.U_Price;
        item.U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoCoproducts.U_Locked);
        item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoCoproducts.U_Origin);
        item.U_ItemCost = udoCoproducts.U_ItemCost;
        item.U_FixedCost = udoCoproducts.U_FixedCost;
        item.U_VariableCost = udoCoproducts.U_VariableCost;
        item.U_ItemResources = udoCoproducts.U_ItemResources;
        item.U_CostTotal = udoCoproducts.U_CostTotal;
        item.U_Yield = udoCoproducts.U_Yield;
        item.U_StartDate = udoCoproducts.U_StartDate;
        item.U_EndDate = udoCoproducts.U_EndDate;
        item.U_ActCost = udoCoproducts.U_ActCost;
        item.U_BaseWIPLineNum = udoCoproducts.U_BaseWIPLineNum;
        item.U_LineNum = udoCoproducts.U_LineNum;

        UDFsToModel(udoCoproducts, item);
      });

      // Scrap rows are handled like coproducts, with the same filter and field order.
      model.Scraps = new List<ManufacturingOrderScraps>();
      udo.Scraps.Where(udoScraps => (udoScraps as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoScraps =>
      {
        var item = new ManufacturingOrderScraps();
        model.Scraps.Add(item);

        item.U_Sequence = udoScraps.U_Sequence;
        item.U_ItemCode = udoScraps.U_ItemCode;
        item.U_Description = udoScraps.U_Description;
        item.U_Revision = udoScraps.U_Revision;
        item.U_Factor = udoScraps.U_Factor;
        item.U_FactorDescription = udoScraps.U_FactorDescription;
        item.U_Quantity = udoScraps.U_Quantity;
        item.U_Result = udoScraps.U_Result;
        item.U_BatchResult = udoScraps.U_BatchResult;
        item.U_Formula = udoScraps.U_Formula;
        item.U_InventoryUoM = udoScraps.U_InventoryUoM;
        // Only scrap rows convert U_Type to an enum (ScrapType). Items, coproducts and phantoms
        // copy U_Type without conversion.
        item.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ScrapType?)(udoScraps.U_Type);
        item.U_IssueType = udoScraps.U_IssueType;
        item.U_Remarks = udoScraps.U_Remarks;
        item.U_BaseQty = udoScraps.U_BaseQty;
        item.U_PlannedQty = udoScraps.U_PlannedQty;
        item.U_ActualQty = udoScraps.U_ActualQty;
        item.U_WhsCode = udoScraps.U_WhsCode;
        item.U_Editable = udoScraps.U_Editable;
        item.U_BaseLine = udoScraps.U_BaseLine;
        item.U_OcrCode = udoScraps.U_OcrCode;
        item.U_OcrCode2 = udoScraps.U_OcrCode2;
        item.U_OcrCode3 = udoScraps.U_OcrCode3;
        item.U_OcrCode4 = udoScraps.U_OcrCode4;
        item.U_OcrCode5 = udoScraps.U_OcrCode5;
        item.U_Project = udoScraps.U_Project;
        item.U_Price = udoScraps.U_Price;
        item.U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoScraps.U_Locked);
        item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoScraps.U_Origin);
        item.U_ItemCost = udoScraps.U_ItemCost;
        item.U_FixedCost = udoScraps.U_FixedCost;
        item.U_VariableCost = udoScraps.U_VariableCost;
        item.U_ItemResources = udoScraps.U_ItemResources;
        item.U_CostTotal = udoScraps.U_CostTotal;
        item.U_Yield = udoScraps.U_Yield;
        item.U_StartDate = udoScraps.U_StartDate;
        item.U_EndDate = udoScraps.U_EndDate;
        item.U_ActCost = udoScraps.U_ActCost;
        item.U_BaseWIPLineNum = udoScraps.U_BaseWIPLineNum;
        item.U_LineNum = udoScraps.U_LineNum;

        UDFsToModel(udoScraps, item);
      });

      // Phantom rows carry a reduced field set. There are no planned or base quantities,
      // warehouse, cost, project or date fields, so those stay at their model defaults.
      model.Phantoms = new List<ManufacturingOrderPhantoms>();
      udo.Phantoms.Where(udoPhantoms => (udoPhantoms as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoPhantoms =>
      {
        var item = new ManufacturingOrderPhantoms();
        model.Phantoms.Add(item);

        item.U_Sequence = udoPhantoms.U_Sequence;
        item.U_ItemCode = udoPhantoms.U_ItemCode;
        item.U_Description = udoPhantoms.U_Description;
        item.U_Factor = udoPhantoms.U_Factor;
        item.U_FactorDescription = udoPhantoms.U_FactorDescription;
        item.U_Quantity = udoPhantoms.U_Quantity;
        item.U_Result = udoPhantoms.U_Result;
        item.U_BatchResult = udoPhantoms.U_BatchResult;
        item.U_Formula = udoPhantoms.U_Formula;
        item.U_InventoryUoM = udoPhantoms.U_InventoryUoM;
        item.U_Type = udoPhantoms.U_Type;
        item.U_IssueType = udoPhantoms.U_IssueType;
        item.U_Remarks = udoPhantoms.U_Remarks;
        item.U_ActualQty = udoPhantoms.U_ActualQty;
        item.U_Editable = udoPhantoms.U_Editable;
        item.U_Revision = udoPhantoms.U_Revision;
        item.U_BaseLine = udoPhantoms.U_BaseLine;
        item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoPhantoms.U_Origin);
        item.U_LineNum = udoPhantoms.U_LineNum;

        UDFsToModel(udoPhantoms, item);
      });

      // Sales order rows record the linked sales document's entry, number and line as plain
      // values. No document lookup takes place.
      model.SalesOrders = new List<ManufacturingOrderSalesOrders>();
      udo.SalesOrders.Where(udoSalesOrders => (udoSalesOrders as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoSalesOrders =>
      {
        var item = new ManufacturingOrderSalesOrders();
        model.SalesOrders.Add(item);

        item.U_DocEntry = udoSalesOrders.U_DocEntry;
        item.U_DocNo = udoSalesOrders.U_DocNo;
        item.U_LineNo = udoSalesOrders.U_LineNo;
        item.U_ItemCode = udoSalesOrders.U_ItemCode;
        item.U_ItemName = udoSalesOrders.U_ItemName;
        item.U_Quantity = udoSalesOrders.U_Quantity;
        item.U_WhsCode = udoSalesOrders.U_WhsCode;
        // U_IsViaMRP uses the nullable YesNoType conversion, so null stays null.
        item.U_IsViaMRP = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoSalesOrders.U_IsViaMRP);
        item.U_LineNum = udoSalesOrders.U_LineNum;

        UDFsToModel(udoSalesOrders, item);
      });

      // Each filled routing operation becomes a model row, and its children are collected inside
      // this loop. The bean holds those children in flat tables covering all operations. Every
      // child table is scanned once per operation, so 10 operations and 200 resource rows cost
      // 2,000 predicate checks for resources alone.
      model.RoutingOperations = new List<ManufacturingOrderRoutingOperations>();
      udo.RoutingOperations.Where(udoRoutingOperations => (udoRoutingOperations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperations =>
      {
        var item = new ManufacturingOrderRoutingOperations();
        model.RoutingOperations.Add(item);

        item.U_MorCode = udoRoutingOperations.U_MorCode;
        item.U_RevCode = udoRoutingOperations.U_RevCode;
        item.U_RtgCode = udoRoutingOperations.U_RtgCode;
        item.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
        item.U_OprCode = udoRoutingOperations.U_OprCode;
        item.U_OprSequence = udoRoutingOperations.U_OprSequence;
        item.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
        item.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
        item.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
        // Operation status converts by numeric value to PFOperationStatus, unchecked like the
        // other enum casts.
        item.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PFOperationStatus?)(udoRoutingOperations.U_Status);
        item.U_BaseLine = udoRoutingOperations.U_BaseLine;
        item.U_Remarks = udoRoutingOperations.U_Remarks;
        item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoRoutingOperations.U_Origin);
        item.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
        item.U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_QCActive);
        item.U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_Rounding);
        item.U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_ForceExecOrder);
        item.U_QCTestDocEntry = udoRoutingOperations.U_QCTestDocEntry;
        item.U_OperStartTime = udoRoutingOperations.U_OperStartTime;
        item.U_OperStartDate = udoRoutingOperations.U_OperStartDate;
        item.U_OperEndTime = udoRoutingOperations.U_OperEndTime;
        item.U_OperEndDate = udoRoutingOperations.U_OperEndDate;
        item.U_TotalSeconds = udoRoutingOperations.U_TotalSeconds;
        item.U_Result = udoRoutingOperations.U_Result;
        item.U_BaseMorCode = udoRoutingOperations.U_BaseMorCode;
        item.U_BaseRevCode = udoRoutingOperations.U_BaseRevCode;
        item.U_BaseRtgCode = udoRoutingOperations.U_BaseRtgCode;
        item.U_BaseRtgOprCode = udoRoutingOperations.U_BaseRtgOprCode;
        item.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_IgnoreYield);
        item.U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_HasRelations);
        // U_RelationType and U_HasRelations are copied as flags only. The relation rows themselves
        // are attached further down by line number.
        item.U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OperationRelationType?)(udoRoutingOperations.U_RelationType);
        item.U_LineNum = udoRoutingOperations.U_LineNum;

        // The operation's user-defined values are handled before its nested lists are built, so
        // UDFsToModel sees the operation model without children.
        UDFsToModel(udoRoutingOperations, item);
        // The input/output list is created even when no rows match, so every operation model has a
        // non-null list.
        item.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();
        // Input/output rows belong to this operation when routing code, routing-operation code and
        // operation code all equal the operation's. IsRowFilled is checked last, and because &&
        // short-circuits it runs only for rows whose keys match. Two operations sharing all three
        // codes would each receive the same rows.
        udo.RoutingOperationInputOutput.
          Where(udoRoutingOperationInputOutput => udoRoutingOperations.U_RtgCode == udoRoutingOperationInputOutput.U_RtgCode
          && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationInputOutput.U_RtgOprCode
          && udoRoutingOperations.U_OprCode == udoRoutingOperationInputOutput.U_OprCode
          && (udoRoutingOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutput =>
          {
            // Input/output lines are appended before their fields are set, so nested order follows
            // the source table order.
            var subItem = new ManufacturingOrderRoutingOperationInputOutput();
            item.RoutingOperationInputOutput.Add(subItem);

            subItem.U_IOOprCode = udoRoutingOperationInputOutput.U_IOOprCode;
            subItem.U_ItemCode = udoRoutingOperationInputOutput.U_ItemCode;
            subItem.U_MorCode = udoRoutingOperationInputOutput.U_MorCode;
            subItem.U_RevCode = udoRoutingOperationInputOutput.U_RevCode;
            // Direction and item type are nullable enums converted by numeric value.
            subItem.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoRoutingOperationInputOutput.U_Direction);
            subItem.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoRoutingOperationInputOutput.U_ItemType);
            subItem.U_BaseLine = udoRoutingOperationInputOutput.U_BaseLine;
            subItem.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationInputOutput.U_InTimeCalc);
            subItem.U_Quantity = udoRoutingOperationInputOutput.U_Quantity;
            subItem.U_Ratio = udoRoutingOperationInputOutput.U_Ratio;
            subItem.U_LineNum = udoRoutingOperationInputOutput.U_LineNum;

            UDFsToModel(udoRoutingOperationInputOutput, subItem);
            subItem.RoutingOperationInputOutputProperties = new List<ManufacturingOrderRoutingOperationInputOutputProperties>();
            // Property rows for an input/output line also have to match its U_IOOprCode. The other
            // three keys are compared with the input/output row's own values, which equal the
            // operation's because the outer filter already required that.
            udo.RoutingOperationInputOutputProperties.
              Where(udoRoutingOperationInputOutputProperties => udoRoutingOperationInputOutput.U_RtgCode == udoRoutingOperationInputOutputProperties.U_RtgCode
              && udoRoutingOperationInputOutput.U_RtgOprCode == udoRoutingOperationInputOutputProperties.U_RtgOprCode
              && udoRoutingOperationInputOutput.U_OprCode == udoRoutingOperationInputOutputProperties.U_OprCode
              && udoRoutingOperationInputOutput.U_IOOprCode == udoRoutingOperationInputOutputProperties.U_IOOprCode
              && (udoRoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutputProperties =>
              {
                // Each matching property row yields one inner model object, added to the
                // input/output line's list in source order.
                var subIteminner = new ManufacturingOrderRoutingOperationInputOutputProperties();
                subItem.RoutingOperationInputOutputProperties.Add(subIteminner);

                subIteminner.U_PrpCode = udoRoutingOperationInputOutputProperties.U_PrpCode;
                subIteminner.U_MorCode = udoRoutingOperationInputOutputProperties.U_MorCode;
                subIteminner.U_RevCode = udoRoutingOperationInputOutputProperties.U_RevCode;
                // The condition type converts to the nullable ConditionType. The value range
                // bounds U_PrpConValue and U_PrpConValueTo are copied without comparison or
                // checking.
                subIteminner.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationInputOutputProperties.U_PrpConType);
                subIteminner.U_PrpConValue = udoRoutingOperationInputOutputProperties.U_PrpConValue;
                subIteminner.U_PrpConValueTo = udoRoutingOperationInputOutputProperties.U_PrpConValueTo;
                subIteminner.U_UnitOfMeasure = udoRoutingOperationInputOutputProperties.U_UnitOfMeasure;
                subIteminner.U_WordCode = udoRoutingOperationInputOutputProperties.U_WordCode;
                subIteminner.U_Remarks = udoRoutingOperationInputOutputProperties.U_Remarks;
                subIteminner.U_LineNum = udoRoutingOperationInputOutputProperties.U_LineNum;

                // User-defined values for the innermost property row are handled after its
                // standard fields, matching the order used at every level.
                UDFsToModel(udoRoutingOperationInputOutputProperties, subIteminner);


              });
          });
        // Operation-level properties come from a different table than the input/output properties
        // above. A property row therefore attaches either to the operation or to one of its
        // input/output lines, depending on which table it sits in.
        item.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();
        // Matching uses the same three codes as the input/output rows, with no fourth key. Every
        // filled property row of the table that carries this operation's codes lands here.
        udo.RoutingOperationProperties.
          Where(udoRoutingOperationProperties => udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode
          && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode
          && udoRoutingOperations.U_OprCode == udoRoutingOperationProperties.U_OprCode
          && (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
          {
            var subItem = new ManufacturingOrderRoutingOperationProperties();
            item.RoutingOperationProperties.Add(subItem);

            subItem.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
            subItem.U_MorCode = udoRoutingOperationProperties.U_MorCode;
            subItem.U_RevCode = udoRoutingOperationProperties.U_RevCode;
            subItem.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationProperties.U_PrpConType);
            subItem.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
            subItem.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
            subItem.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
            subItem.U_WordCode = udoRoutingOperationProperties.U_WordCode;
            subItem.U_Remarks = udoRoutingOperationProperties.U_Remarks;
            subItem.U_LineNum = udoRoutingOperationProperties.U_LineNum;

            UDFsToModel(udoRoutingOperationProperties, subItem);
          });
        // Relations are linked by line number rather than by codes.
        item.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
        // A relation row belongs to this operation when its U_BaseLine equals the operation's
        // U_LineNum. With an operation on LineNum 3, only relation rows whose U_BaseLine is 3 are
        // attached.
        udo.RoutingOperationRelations.
          Where(udoRoutingOperationRelations => udoRoutingOperations.U_LineNum == udoRoutingOperationRelations.U_BaseLine
          && (udoRoutingOperationRelations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationRelations =>
          {
            var subItem = new ManufacturingOrderRoutingOperationRelations();
            item.RoutingOperationRelations.Add(subItem);

            // U_POprLine is copied as a bare line number and is not resolved into a reference to
            // another operation model.
            subItem.U_POprLine = udoRoutingOperationRelations.U_POprLine;
            subItem.U_LineNum = udoRoutingOperationRelations.U_LineNum;

            UDFsToModel(udoRoutingOperationRelations, subItem);
          });
        // The resources list is created fresh for every operation, so an operation with no
        // matching resource rows has an empty list.
        item.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
        // Resource rows are matched on routing code, routing-operation code and operation code,
        // the same three keys used for input/output rows.
        udo.RoutingOperationResources.
          Where(udoRoutingOperationResources => udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode
          && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode
          && udoRoutingOperations.U_OprCode == udoRoutingOperationResources.U_OprCode
          && (udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
          {
            var subItem = new ManufacturingOrderRoutingOperationResources();
            item.RoutingOperationResources.Add(subItem);

            subItem.U_RscCode = udoRoutingOperationResources.U_RscCode;
            subItem.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
            subItem.U_MorCode = udoRoutingOperationResources.U_MorCode;
            subItem.U_RevCode = udoRoutingOperationResources.U_RevCode;
            // Each of the four time phases (queue, setup, run, stock) carries a time, a time cost,
            // a fixed cost and a variable cost, copied individually. Nothing is totalled here.
            subItem.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
            subItem.U_QTimeCost = udoRoutingOperationResources.U_QTimeCost;
            subItem.U_QFixedCost = udoRoutingOperationResources.U_QFixedCost;
            subItem.U_QVariableCost = udoRoutingOperationResources.U_QVariableCost;
            subItem.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
            subItem.U_STimeCost = udoRoutingOperationResources.U_STimeCost;
            subItem.U_SFixedCost = udoRoutingOperationResources.U_SFixedCost;
            subItem.U_SVariableCost = udoRoutingOperationResources.U_SVariableCost;
            subItem.U_RunTime = udoRoutingOperationResources.U_RunTime;
            subItem.U_RTimeCost = udoRoutingOperationResources.U_RTimeCost;
            subItem.U_RFixedCost = udoRoutingOperationResources.U_RFixedCost;
            subItem.U_RVariableCost = udoRoutingOperationResources.U_RVariableCost;
            subItem.U_StockTime = udoRoutingOperationResources.U_StockTime;
            subItem.U_LTimeCost = udoRoutingOperationResources.U_LTimeCost;
            subItem.U_LFixedCost = udoRoutingOperationResources.U_LFixedCost;
            subItem.U_LVariableCost = udoRoutingOperationResources.U_LVariableCost;
            // U_RscType is cast to the non-nullable ResourceType, so the model value is never
            // null.
            subItem.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoRoutingOperationResources.U_RscType);
            subItem.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
            subItem.U_MachineLineNum = udoRoutingOperationResources.U_MachineLineNum;
            // Each phase has its own rate type, converted separately to the nullable RateType.
            subItem.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_RunRate);
            subItem.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_StockRate);
            subItem.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_SetupRate);
            subItem.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_QueueRate);
            subItem.U_Remarks = udoRoutingOperationResources.U_Remarks;
            subItem.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_HasCycles);
            subItem.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
            subItem.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
            // The stored totals per phase are copied as they are and are not derived from the
            // times above.
            subItem.U_TotalSeconds = udoRoutingOperationResources.U_TotalSeconds;
            subItem.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
            subItem.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
            subItem.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
            subItem.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
            // Start and end dates and times are copied per phase as separate values, eight dates
            // and eight times in all.
            subItem.U_RunStartDate = udoRoutingOperationResources.U_RunStartDate;
            subItem.U_RunStartTime = udoRoutingOperationResources.U_RunStartTime;
            subItem.U_SetupStartDate = udoRoutingOperationResources.U_SetupStartDate;
            subItem.U_SetupStartTime = udoRoutingOperationResources.U_SetupStartTime;
            subItem.U_QueueStartDate = udoRoutingOperationResources.U_QueueStartDate;
            subItem.U_QueueStartTime = udoRoutingOperationResources.U_QueueStartTime;
            subItem.U_StockStartDate = udoRoutingOperationResources.U_StockStartDate;
            subItem.U_StockStartTime = udoRoutingOperationResources.U_StockStartTime;
            subItem.U_RunEndDate = udoRoutingOperationResources.U_RunEndDate;
            subItem.U_RunEndTime = udoRoutingOperationResources.U_RunEndTime;
            subItem.U_SetupEndDate = udoRoutingOperationResources.U_SetupEndDate;
            subItem.U_SetupEndTime = udoRoutingOperationResources.U_SetupEndTime;
            subItem.U_QueueEndDate = udoRoutingOperationResources.U_QueueEndDate;
            subItem.U_QueueEndTime = udoRoutingOperationResources.U_QueueEndTime;
            subItem.U_StockEndDate = udoRoutingOperationResources.U_StockEndDate;
            subItem.U_StockEndTime = udoRoutingOperationResources.U_StockEndTime;
            // The issue type converts to the nullable IssueType by numeric value.
            subItem.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoRoutingOperationResources.U_IssueType);
            subItem.U_Qty = udoRoutingOperationResources.U_Qty;
            subItem.U_PlannedQty = udoRoutingOperationResources.U_PlannedQty;
            subItem.U_BaseRscLine = udoRoutingOperationResources.U_BaseRscLine;
            // U_Active is cast to the non-nullable YesNoType, like U_Locked on the item rows.
            subItem.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRoutingOperationResources.U_Active);
            subItem.U_Project = udoRoutingOperationResources.U_Project;
            subItem.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
            subItem.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
            subItem.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
            subItem.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
            subItem.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
            subItem.U_Freeze = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_Freeze);
            // The actual run, setup, queue and stock values and the actual cost are copied as they
            // stand next to the planned ones, with no comparison.
            subItem.U_ActRun = udoRoutingOperationResources.U_ActRun;
            subItem.U_ActSetup = udoRoutingOperationResources.U_ActSetup;
            subItem.U_ActQueue = udoRoutingOperationResources.U_ActQueue;
            subItem.U_ActStock = udoRoutingOperationResources.U_ActStock;
            subItem.U_ActCost = udoRoutingOperationResources.U_ActCost;
            subItem.U_LineNum = udoRoutingOperationResources.U_LineNum;

            // The resource's user-defined values are handled before its property list is built,
            // following the same order as the operation level.
            UDFsToModel(udoRoutingOperationResources, subItem);
            // The property list is assigned before filtering, so resources without properties
            // still get an empty list.
            subItem.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();
            // Resource properties are matched on routing code, routing-operation code,
            // operation code and the resource's routing-operation resource code, so each
            // resource receives only the property rows whose U_RtOpRscCode matches it.
            udo.RoutingOperationResourceProperties.
              Where(udoRoutingOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingOperationResourceProperties.U_RtgCode
              && udoRoutingOperationResources.U_RtgOprCode == udoRoutingOperationResourceProperties.U_RtgOprCode
              && udoRoutingOperationResources.U_OprCode == udoRoutingOperationResourceProperties.U_OprCode
              && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingOperationResourceProperties.U_RtOpRscCode
              && (udoRoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationResourceProperties =>
              {
                // Each matching resource property becomes one inner model object, appended in
                // source order.
                var subItemInner = new ManufacturingOrderRoutingOperationResourceProperties();
                subItem.RoutingOperationResourceProperties.Add(subItemInner);

                // U_RtOpRscCode, the key used to pick this row, is kept on the model row as well.
                subItemInner.U_RtOpRscCode = udoRoutingOperationResourceProperties.U_RtOpRscCode;
                subItemInner.U_PrpCode = udoRoutingOperationResourceProperties.U_PrpCode;
                subItemInner.U_MorCode = udoRoutingOperationResourceProperties.U_MorCode;
                subItemInner.U_RevCode = udoRoutingOperationResourceProperties.U_RevCode;
                // The condition type is a nullable ConditionType. The from/to values are copied
                // unchanged.
                subItemInner.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationResourceProperties.U_PrpConType);
                subItemInner.U_PrpConValue = udoRoutingOperationResourceProperties.U_PrpConValue;
                subItemInner.U_PrpConValueTo = udoRoutingOperationResourceProperties.U_PrpConValueTo;
                subItemInner.U_UnitOfMeasure = udoRoutingOperationResourceProperties.U_UnitOfMeasure;
                subItemInner.U_WordCode = udoRoutingOperationResourceProperties.U_WordCode;
                subItemInner.U_Remarks = udoRoutingOperationResourceProperties.U_Remarks;
                subItemInner.U_LineNum = udoRoutingOperationResourceProperties.U_LineNum;

                // The innermost resource property row gets its user-defined values last,
                // completing the deepest level of the tree.
                UDFsToModel(udoRoutingOperationResourceProperties, subItemInner);
              });

          });
      });

      // Attachments hang off the header, not off any operation. They use the same filled-row
      // filter and are kept in source order.
      model.Attachments = new List<ManufacturingOrderAttachments>();
      udo.Attachments.Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAttachments =>
      {
        var item = new ManufacturingOrderAttachments();
        model.Attachments.Add(item);

        // Attachment rows carry DocEntry, Object and LogInst like the header, copied without
        // comparing them to the header values.
        item.DocEntry = udoAttachments.DocEntry;
        item.Object = udoAttachments.Object;
        item.LogInst = udoAttachments.LogInst;
        // Path and file name values are copied as text only. The file system is never touched, so
        // missing files go unnoticed here.
        item.U_FullPath = udoAttachments.U_FullPath;
        item.U_AttPath = udoAttachments.U_AttPath;
        item.U_AttFileName = udoAttachments.U_AttFileName;
        item.U_AttDate = udoAttachments.U_AttDate;
        item.U_LineNum = udoAttachments.U_LineNum;

        UDFsToModel(udoAttachments, item);
      });
      // The returned tree holds only the filled rows. Child rows whose keys match no filled
      // operation do not appear anywhere in it.
      return model;
    }
  }
}
