/*
 * Converts one bill-of-materials routing between its business-object form and a flat model, in
 * both directions, including the routing's operation rows. The operations of every routing live in
 * a single operations collection on the parent bill of materials, linked to a routing only by a
 * matching U_RtgCode. ToModel reads that shared collection and keeps only the filled rows whose
 * code matches. Update, FillNew and FillNewExtended each copy the routing header fields and then
 * trim the matching operation rows. Each then writes every model operation into the shared
 * collection, reusing the current row when it is blank and appending a new row otherwise.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using System.Data;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
    {

        /// <summary>
        /// Builds a detached model from a routing child. Header fields and user-defined fields are
        /// copied first. Operation rows are then gathered from the parent's shared operations
        /// collection, so the routing must be attached to a parent that is an IBillOfMaterial.
        /// </summary>
        public override BillOfMaterialRouting ToModel(IBillOfMaterialRouting udoChild)
        {
            // The "as" casts yield null when the child is not an advanced bean or its parent is
            // not a bill of materials; the later read of udo.RoutingOperations then throws a
            // NullReferenceException.
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial);

            var model = new BillOfMaterialRouting();

            model.U_RtgCode = udoChild.U_RtgCode;
            model.U_IsDefault = udoChild.U_IsDefault;
            model.U_IsRollUpDefault = udoChild.U_IsRollUpDefault;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_NextRtgOprCode = udoChild.U_NextRtgOprCode;
            model.U_TechInstructions = udoChild.U_TechInstructions;
            model.U_ValidF = udoChild.U_ValidF;
            model.U_ValidT = udoChild.U_ValidT;
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied in a separate step through the base serializer, after
            // the fixed U_ fields.
            UDFsToModel(udoChild, model);

            // The list is always created, so a routing with no matching operations yields an empty
            // list rather than null.
            model.RoutingOperations = new List<BillOfMaterialRoutingOperations>();
            // A row is kept only when its U_RtgCode equals this routing's code and IsRowFilled
            // reports it as filled. With operations coded A, B, A and a blank row, routing A
            // receives the two A rows in collection order. ToList takes a snapshot of the matches
            // before the rows are copied.
            udo.RoutingOperations.Where(udoRoutingOperations => udoChild.U_RtgCode == udoRoutingOperations.U_RtgCode &&
                            (udoRoutingOperations as IAdvancedUDOChildBean).IsRowFilled()
                            ).ToList().ForEach(udoRoutingOperations =>
                           {
                               var modelRow = new BillOfMaterialRoutingOperations();

                               modelRow.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                               modelRow.U_OprCode = udoRoutingOperations.U_OprCode;
                               modelRow.U_RoutStageCode = udoRoutingOperations.U_RoutStageCode;
                               modelRow.U_ExecutionTime = udoRoutingOperations.U_ExecutionTime;
                               modelRow.U_NumberOfMen = udoRoutingOperations.U_NumberOfMen;
                               modelRow.U_TimeBetween = udoRoutingOperations.U_TimeBetween;
                               modelRow.U_ItemCode = udoRoutingOperations.U_ItemCode;
                               modelRow.U_PlannedQty = udoRoutingOperations.U_PlannedQty;
                               modelRow.U_NextOprCode = udoRoutingOperations.U_NextOprCode;
                               modelRow.U_Remarks = udoRoutingOperations.U_Remarks;
                               modelRow.U_SerialNoMandatory = udoRoutingOperations.U_SerialNoMandatory;
                               modelRow.U_IsConstant = udoRoutingOperations.U_IsConstant;
                               modelRow.U_ConstantType = udoRoutingOperations.U_ConstantType;
                               modelRow.U_LaborCost = udoRoutingOperations.U_LaborCost;
                               modelRow.U_IsCloseOperation = udoRoutingOperations.U_IsCloseOperation;
                               modelRow.U_DisableResEquipChk = udoRoutingOperations.U_DisableResEquipChk;
                               modelRow.U_LineNum = udoRoutingOperations.U_LineNum;

                               modelRow.U_OpenUoM = udoRoutingOperations.U_OpenUoM;
                               modelRow.U_ClosedUoM = udoRoutingOperations.U_ClosedUoM;
                               modelRow.U_MachineArranagementTime = udoRoutingOperations.U_MachineArranagementTime;
                               modelRow.U_TaskQty = udoRoutingOperations.U_TaskQty;
                               modelRow.U_TaskUoM = udoRoutingOperations.U_TaskUoM;
                               modelRow.U_Capacity = udoRoutingOperations.U_Capacity;
                               modelRow.U_PrepTime = udoRoutingOperations.U_PrepTime;
                               modelRow.U_PrepTimeMet = udoRoutingOperations.U_PrepTimeMet;
                               modelRow.U_TeardownTime = udoRoutingOperations.U_TeardownTime;
                               modelRow.U_TeardownTimeMet = udoRoutingOperations.U_TeardownTimeMet;
                               modelRow.U_RunTime = udoRoutingOperations.U_RunTime;
                               modelRow.U_RunTimeCycle = udoRoutingOperations.U_RunTimeCycle;
                               modelRow.U_RunTimeMet = udoRoutingOperations.U_RunTimeMet;
                               modelRow.U_FixMachineTime = udoRoutingOperations.U_FixMachineTime;
                               modelRow.U_FixMachineTimeMet = udoRoutingOperations.U_FixMachineTimeMet;
                               modelRow.U_MachineArranagementTimeMet = udoRoutingOperations.U_MachineArranagementTimeMet;
                               modelRow.U_MinLabor = udoRoutingOperations.U_MinLabor;
                               modelRow.U_MachineTime = udoRoutingOperations.U_MachineTime;
                               modelRow.U_MachineTimeUoM = udoRoutingOperations.U_MachineTimeUoM;

                               modelRow.U_MinLabor = udoRoutingOperations.U_MinLabor;
                               modelRow.U_MinCost = udoRoutingOperations.U_MinCost;
                               modelRow.U_MinLCost = udoRoutingOperations.U_MinLCost;
                               modelRow.U_LabourTime = udoRoutingOperations.U_LabourTime;
                               modelRow.U_LabourTimeCycle = udoRoutingOperations.U_LabourTimeCycle;
                               modelRow.U_LabourTimeMet = udoRoutingOperations.U_LabourTimeMet;

                               modelRow.U_MinConsumeTM = udoRoutingOperations.U_MinConsumeTM;
                               modelRow.U_MinSetup = udoRoutingOperations.U_MinSetup;
                               modelRow.U_MinSetupLCost = udoRoutingOperations.U_MinSetupLCost;
                               modelRow.U_MinTCost = udoRoutingOperations.U_MinTCost;
                               modelRow.U_MinTLCost = udoRoutingOperations.U_MinTLCost;
                               modelRow.U_Step = udoRoutingOperations.U_Step;
                               modelRow.U_FixCostCenter = udoRoutingOperations.U_FixCostCenter;
                               modelRow.U_StWhsCode = udoRoutingOperations.U_StWhsCode;
                               modelRow.U_QualityCheck = udoRoutingOperations.U_QualityCheck;

                               // Each matching operation row becomes one model row, in the order
                               // the shared collection enumerates them.
                               model.RoutingOperations.Add(modelRow);
                           });

            return model;
        }

        /// <summary>
        /// Applies a model onto an existing routing. Null header values leave the routing's current
        /// values in place. The routing's operation rows are then reduced to one surviving row, and
        /// every model operation is written into the shared collection. The same child instance is
        /// returned.
        /// </summary>
        public override IBillOfMaterialRouting Update(IBillOfMaterialRouting udoChild, BillOfMaterialRouting model)
        {
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial);
            // The code is captured before the header is overwritten. The deletion below therefore
            // finds the rows stored under the old code even when the model renames the routing.
            var rtgCode = udoChild.U_RtgCode;

            // For each header field, a null in the model means "keep the current value". A
            // non-null value, including an empty string, overwrites it.
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_IsRollUpDefault != null) udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_TechInstructions != null) udoChild.U_TechInstructions = model.U_TechInstructions;
            // The validity dates are nullable in the model and are written only when they have a
            // value.
            if (model.U_ValidF.HasValue) udoChild.U_ValidF = model.U_ValidF.Value;
            if (model.U_ValidT.HasValue) udoChild.U_ValidT = model.U_ValidT.Value;
            UDFsToUdo(udoChild, model, true);

            // A missing operations list is treated as empty. The deletion below still runs, so the
            // routing keeps only its surviving row and no new rows are written.
            if (model.RoutingOperations == null) model.RoutingOperations = new List<BillOfMaterialRoutingOperations>();
            // Childs enumerates every operation row of the parent bill of materials, for all
            // routings, not only the rows of this routing.
            var routingOperationsMasterBean = (udo.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes every operation row of this routing except the one at the last position,
            // highest position first. Deleting in descending order keeps the positions still to be deleted valid,
            // because removing a row shifts only the rows after it. With 4 rows of this routing (positions 0 to
            // 3), rows 2, 1 and 0 are removed in that order and the old row 3 survives as the only
            // row.
            foreach (var i in routingOperationsMasterBean.Where(i => (i as IAdvancedUDOChildBean).CurrentPosition != udo.RoutingOperations.Count - 1 && (i as IAdvancedUDOChildBean).GetValue("U_RtgCode").ToStr() == rtgCode.ToStr()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.RoutingOperations.DelRowAtPos(i);
            }
            // Each model row is written into one operation row, in model order. Rows are appended
            // to the single operations collection of the parent bill of materials, alongside the
            // operations of the other routings.
            model.RoutingOperations.ForEach(modelRow =>
                {
                    // CustomColumns is reset before each row is written, for every model row.
                    udo.RoutingOperations.CustomColumns = null;
                    var row = udo.RoutingOperations;
                    var curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                    if (udo.RoutingOperations.CustomColumns == null || !udo.RoutingOperations.CustomColumns.Any())
                    {
                        // Because && binds tighter than ||, the test reads as (position 0 and code
                        // set) or (code set and row not empty). A row whose U_RtgOprCode is blank
                        // is reused in place. For example, a blank row at position 0 takes the
                        // first model operation. On the next pass that row has a code, so a new
                        // row is appended.
                        if ((curpos == 0 && (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "") ||
                            (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "" && !(row as IAdvancedUDOChildBean).IsRowEmpty())
                        {
                            // Appending a row and assigning it back to udo.RoutingOperations makes
                            // the new row the current one. The next model row then tests against
                            // it. The row is marked as an add operation.
                            udo.RoutingOperations = (row as IAdvancedUDOChildBean).IMasterBean.Childs.Add() as IBillOfMaterialRoutingOperations;
                            (udo.RoutingOperations as ISimpleUDOChildBean).SetUiOperation(UserDataSourceUiOperation.uoAdd);
                            row = udo.RoutingOperations;
                            curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                        }
                    }

                    // Every operation field is copied unconditionally, including nulls, unlike the
                    // routing header above. The model row therefore fully replaces whatever the
                    // reused or new row held.
                    row.U_RtgOprCode = modelRow.U_RtgOprCode;
                    row.U_OprCode = modelRow.U_OprCode;
                    row.U_RoutStageCode = modelRow.U_RoutStageCode;
                    row.U_ExecutionTime = modelRow.U_ExecutionTime;
                    row.U_NumberOfMen = modelRow.U_NumberOfMen;
                    row.U_TimeBetween = modelRow.U_TimeBetween;
                    row.U_ItemCode = modelRow.U_ItemCode;
                    row.U_PlannedQty = modelRow.U_PlannedQty;
                    row.U_NextOprCode = modelRow.U_NextOprCode;
                    row.U_Remarks = modelRow.U_Remarks;
                    row.U_SerialNoMandatory = modelRow.U_SerialNoMandatory;
                    row.U_IsConstant = modelRow.U_IsConstant;
                    row.U_ConstantType = modelRow.U_ConstantType;
                    row.U_LaborCost = modelRow.U_LaborCost;
                    row.U_IsCloseOperation = modelRow.U_IsCloseOperation;
                    row.U_DisableResEquipChk = modelRow.U_DisableResEquipChk;
                    row.U_LineNum = modelRow.U_LineNum;

                    row.U_OpenUoM = modelRow.U_OpenUoM;
                    row.U_ClosedUoM = modelRow.U_ClosedUoM;
                    row.U_MachineArranagementTime = modelRow.U_MachineArranagementTime;
                    row.U_TaskQty = modelRow.U_TaskQty;
                    row.U_TaskUoM = modelRow.U_TaskUoM;
                    row.U_Capacity = modelRow.U_Capacity;
                    row.U_PrepTime = modelRow.U_PrepTime;
                    row.U_PrepTimeMet = modelRow.U_PrepTimeMet;
                    row.U_TeardownTime = modelRow.U_TeardownTime;
                    row.U_TeardownTimeMet = modelRow.U_TeardownTimeMet;
                    row.U_RunTime = modelRow.U_RunTime;
                    row.U_RunTimeCycle = modelRow.U_RunTimeCycle;
                    row.U_RunTimeMet = modelRow.U_RunTimeMet;
                    row.U_FixMachineTime = modelRow.U_FixMachineTime;
                    row.U_FixMachineTimeMet = modelRow.U_FixMachineTimeMet;
                    row.U_MachineArranagementTimeMet = modelRow.U_MachineArranagementTimeMet;
                    row.U_MinLabor = modelRow.U_MinLabor;
                    row.U_MachineTime = modelRow.U_MachineTime;
                    row.U_MachineTimeUoM = modelRow.U_MachineTimeUoM;

                    row.U_MinLabor = modelRow.U_MinLabor;
                    row.U_MinCost = modelRow.U_MinCost;
                    row.U_MinLCost = modelRow.U_MinLCost;
                    row.U_LabourTime = modelRow.U_LabourTime;
                    row.U_LabourTimeCycle = modelRow.U_LabourTimeCycle;
                    row.U_LabourTimeMet = modelRow.U_LabourTimeMet;

                    row.U_MinConsumeTM = modelRow.U_MinConsumeTM;
                    row.U_MinSetup = modelRow.U_MinSetup;
                    row.U_MinSetupLCost = modelRow.U_MinSetupLCost;
                    row.U_MinTCost = modelRow.U_MinTCost;
                    row.U_MinTLCost = modelRow.U_MinTLCost;
                    row.U_Step = modelRow.U_Step;
                    row.U_FixCostCenter = modelRow.U_FixCostCenter;
                    row.U_StWhsCode = modelRow.U_StWhsCode;
                    row.U_QualityCheck = modelRow.U_QualityCheck;
                });

            // The same routing instance that was passed in is returned, now changed in place.
            return udoChild;
        }

        /// <summary>
        /// Fills a newly created routing from a model, using the same null-means-keep rules for the
        /// header as Update. Existing operation rows of this routing are removed only when
        /// WithDefauls is false. Then every model operation is written through the same
        /// reuse-or-append step.
        /// </summary>
        public override IBillOfMaterialRouting FillNew(IBillOfMaterialRouting udoChild, BillOfMaterialRouting model)
        {
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial);

            // Header values are applied before the deletion below. The deletion therefore matches
            // rows against the model's routing code, not a code the routing held before.
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_IsRollUpDefault != null) udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_TechInstructions != null) udoChild.U_TechInstructions = model.U_TechInstructions;
            if (model.U_ValidF.HasValue) udoChild.U_ValidF = model.U_ValidF.Value;
            if (model.U_ValidT.HasValue) udoChild.U_ValidT = model.U_ValidT.Value;
            // User-defined fields are applied through the base serializer with the same flag as in
            // Update.
            UDFsToUdo(udoChild, model, true);

            // A null operations list is replaced by an empty one, so the write loop below simply
            // does nothing.
            if (model.RoutingOperations == null) model.RoutingOperations = new List<BillOfMaterialRoutingOperations>();
            var routingOperationsMasterBean = (udo.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, because .Value throws on null. When it is true,
            // existing rows of this routing stay and the model rows are written after them. When
            // it is false, every row of this routing except position 0 is deleted first.
            if (!model.WithDefauls.Value)
            {
                // Positions are taken in descending order. Each deletion then shifts only rows
                // beyond the ones still to be removed. With matching rows at positions 1, 3 and 4,
                // they are removed as 4, 3 and 1.
                foreach (var i in routingOperationsMasterBean.Where(i => (i as IAdvancedUDOChildBean).CurrentPosition != 0 && (i as IAdvancedUDOChildBean).GetValue("U_RtgCode").ToStr() == udoChild.U_RtgCode.ToStr()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.RoutingOperations.DelRowAtPos(i);
                }
            }
            // The write loop matches Update's: the current row is reused when its operation code
            // is blank, otherwise a new row is appended and becomes current.
            model.RoutingOperations.ForEach(modelRow =>
            {
                // CustomColumns is cleared before each row, as in Update.
                udo.RoutingOperations.CustomColumns = null;
                var row = udo.RoutingOperations;
                var curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                if (udo.RoutingOperations.CustomColumns == null || !udo.RoutingOperations.CustomColumns.Any())
                {
                    // Same reuse test as in Update. A row at position 0 that already holds an
                    // operation code causes an append even when IsRowEmpty reports it empty.
                    if ((curpos == 0 && (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "") ||
                        (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "" && !(row as IAdvancedUDOChildBean).IsRowEmpty())
                    {
                        // The appended row replaces udo.RoutingOperations as the current row, so
                        // later model rows chain onto it.
                        udo.RoutingOperations = (row as IAdvancedUDOChildBean).IMasterBean.Childs.Add() as IBillOfMaterialRoutingOperations;
                        (udo.RoutingOperations as ISimpleUDOChildBean).SetUiOperation(UserDataSourceUiOperation.uoAdd);
                        row = udo.RoutingOperations;
                        curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                    }
                }

                // All operation fields are overwritten from the model row, with nulls included.
                row.U_RtgOprCode = modelRow.U_RtgOprCode;
                row.U_OprCode = modelRow.U_OprCode;
                row.U_RoutStageCode = modelRow.U_RoutStageCode;
                row.U_ExecutionTime = modelRow.U_ExecutionTime;
                row.U_NumberOfMen = modelRow.U_NumberOfMen;
                row.U_TimeBetween = modelRow.U_TimeBetween;
                row.U_ItemCode = modelRow.U_ItemCode;
                row.U_PlannedQty = modelRow.U_PlannedQty;
                row.U_NextOprCode = modelRow.U_NextOprCode;
                row.U_Remarks = modelRow.U_Remarks;
                row.U_SerialNoMandatory = modelRow.U_SerialNoMandatory;
                row.U_IsConstant = modelRow.U_IsConstant;
                row.U_ConstantType = modelRow.U_ConstantType;
                row.U_LaborCost = modelRow.U_LaborCost;
                row.U_IsCloseOperation = modelRow.U_IsCloseOperation;
                row.U_DisableResEquipChk = modelRow.U_DisableResEquipChk;
                row.U_LineNum = modelRow.U_LineNum;

                row.U_OpenUoM = modelRow.U_OpenUoM;
                row.U_ClosedUoM = modelRow.U_ClosedUoM;
                row.U_MachineArranagementTime = modelRow.U_MachineArranagementTime;
                row.U_TaskQty = modelRow.U_TaskQty;
                row.U_TaskUoM = modelRow.U_TaskUoM;
                row.U_Capacity = modelRow.U_Capacity;
                row.U_PrepTime = modelRow.U_PrepTime;
                row.U_PrepTimeMet = modelRow.U_PrepTimeMet;
                row.U_TeardownTime = modelRow.U_TeardownTime;
                row.U_TeardownTimeMet = modelRow.U_TeardownTimeMet;
                row.U_RunTime = modelRow.U_RunTime;
                row.U_RunTimeCycle = modelRow.U_RunTimeCycle;
                row.U_RunTimeMet = modelRow.U_RunTimeMet;
                row.U_FixMachineTime = modelRow.U_FixMachineTime;
                row.U_FixMachineTimeMet = modelRow.U_FixMachineTimeMet;
                row.U_MachineArranagementTimeMet = modelRow.U_MachineArranagementTimeMet;
                row.U_MinLabor = modelRow.U_MinLabor;
                row.U_MachineTime = modelRow.U_MachineTime;
                row.U_MachineTimeUoM = modelRow.U_MachineTimeUoM;

                row.U_MinLabor = modelRow.U_MinLabor;
                row.U_MinCost = modelRow.U_MinCost;
                row.U_MinLCost = modelRow.U_MinLCost;
                row.U_LabourTime = modelRow.U_LabourTime;
                row.U_LabourTimeCycle = modelRow.U_LabourTimeCycle;
                row.U_LabourTimeMet = modelRow.U_LabourTimeMet;

                row.U_MinConsumeTM = modelRow.U_MinConsumeTM;
                row.U_MinSetup = modelRow.U_MinSetup;
                row.U_MinSetupLCost = modelRow.U_MinSetupLCost;
                row.U_MinTCost = modelRow.U_MinTCost;
                row.U_MinTLCost = modelRow.U_MinTLCost;
                row.U_Step = modelRow.U_Step;
                row.U_FixCostCenter = modelRow.U_FixCostCenter;
                row.U_StWhsCode = modelRow.U_StWhsCode;
                row.U_QualityCheck = modelRow.U_QualityCheck;
            });

            // The routing instance passed in is returned.
            return udoChild;
        }

        /// <summary>
        /// Extended fill for a new routing. It differs from FillNew in that it also writes
        /// U_NextRtgOprCode and U_LineNum through the child's indexer, unconditionally, before the
        /// header fields. These are the two routing values ToModel reads that Update and FillNew
        /// never write.
        /// </summary>
        protected override IBillOfMaterialRouting FillNewExtended(IBillOfMaterialRouting udoChild, BillOfMaterialRouting model)
        {
            // The parent bill of materials is resolved first, because the operation rows belong to
            // its shared collection, not to the routing.
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial);

            (udoChild as IUDOChildBean)["U_NextRtgOprCode"] = model.U_NextRtgOprCode;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;

            // The header rules match FillNew: null model values leave the routing's values
            // unchanged, and the dates are applied only when set.
            if (model.U_RtgCode != null) udoChild.U_RtgCode = model.U_RtgCode;
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_IsRollUpDefault != null) udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_TechInstructions != null) udoChild.U_TechInstructions = model.U_TechInstructions;
            if (model.U_ValidF.HasValue) udoChild.U_ValidF = model.U_ValidF.Value;
            if (model.U_ValidT.HasValue) udoChild.U_ValidT = model.U_ValidT.Value;
            // User-defined fields are applied after the fixed fields, as in the other fill
            // methods.
            UDFsToUdo(udoChild, model, true);

            // A null operations list becomes empty, leaving only the optional deletion below to
            // affect the rows.
            if (model.RoutingOperations == null) model.RoutingOperations = new List<BillOfMaterialRoutingOperations>();

            // The full set of operation rows of the parent is captured for the filtered deletion
            // that follows.
            var routingOperationsMasterBean = (udo.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, because .Value throws on null. When it is false,
            // every row of this routing except position 0 is removed before the model rows are written.
            if (!model.WithDefauls.Value)
            {
                // Rows are matched against the routing code already taken from the model. They are
                // deleted from the highest position down, so each remaining position stays valid.
                foreach (var i in routingOperationsMasterBean.Where(i => (i as IAdvancedUDOChildBean).CurrentPosition != 0 && (i as IAdvancedUDOChildBean).GetValue("U_RtgCode").ToStr() == udoChild.U_RtgCode.ToStr()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.RoutingOperations.DelRowAtPos(i);
                }
            }
            // Each model operation is written by the same reuse-or-append step used in Update and
            // FillNew.
            model.RoutingOperations.ForEach(modelRow =>
            {
                udo.RoutingOperations.CustomColumns = null;
                var row = udo.RoutingOperations;
                var curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                if (udo.RoutingOperations.CustomColumns == null || !udo.RoutingOperations.CustomColumns.Any())
                {
                    // A blank operation code means the current row is reused. Otherwise a new row
                    // is appended, at position 0 regardless of IsRowEmpty, and elsewhere only when
                    // the row is not empty.
                    if ((curpos == 0 && (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "") ||
                        (row as IAdvancedUDOChildBean).GetValue("U_RtgOprCode").ToStr() != "" && !(row as IAdvancedUDOChildBean).IsRowEmpty())
                    {
                        // The newly appended row becomes the current row of udo.RoutingOperations
                        // and is flagged as an add.
                        udo.RoutingOperations = (row as IAdvancedUDOChildBean).IMasterBean.Childs.Add() as IBillOfMaterialRoutingOperations;
                        (udo.RoutingOperations as ISimpleUDOChildBean).SetUiOperation(UserDataSourceUiOperation.uoAdd);
                        row = udo.RoutingOperations;
                        curpos = (row as IAdvancedUDOChildBean).CurrentPosition;
                    }
                }

                // Operation fields are copied one to one from the model row, nulls included, into
                // the reused or appended row.
                row.U_RtgOprCode = modelRow.U_RtgOprCode;
                row.U_OprCode = modelRow.U_OprCode;
                row.U_RoutStageCode = modelRow.U_RoutStageCode;
                row.U_ExecutionTime = modelRow.U_ExecutionTime;
                row.U_NumberOfMen = modelRow.U_NumberOfMen;
                row.U_TimeBetween = modelRow.U_TimeBetween;
                row.U_ItemCode = modelRow.U_ItemCode;
                row.U_PlannedQty = modelRow.U_PlannedQty;
                row.U_NextOprCode = modelRow.U_NextOprCode;
                row.U_Remarks = modelRow.U_Remarks;
                row.U_SerialNoMandatory = modelRow.U_SerialNoMandatory;
                row.U_IsConstant = modelRow.U_IsConstant;
                row.U_ConstantType = modelRow.U_ConstantType;
                row.U_LaborCost = modelRow.U_LaborCost;
                row.U_IsCloseOperation = modelRow.U_IsCloseOperation;
                row.U_DisableResEquipChk = modelRow.U_DisableResEquipChk;
                row.U_LineNum = modelRow.U_LineNum;

                row.U_OpenUoM = modelRow.U_OpenUoM;
                row.U_ClosedUoM = modelRow.U_ClosedUoM;
                row.U_MachineArranagementTime = modelRow.U_MachineArranagementTime;
                row.U_TaskQty = modelRow.U_TaskQty;
                row.U_TaskUoM = modelRow.U_TaskUoM;
                row.U_Capacity = modelRow.U_Capacity;
                row.U_PrepTime = modelRow.U_PrepTime;
                row.U_PrepTimeMet = modelRow.U_PrepTimeMet;
                row.U_TeardownTime = modelRow.U_TeardownTime;
                row.U_TeardownTimeMet = modelRow.U_TeardownTimeMet;
                row.U_RunTime = modelRow.U_RunTime;
                row.U_RunTimeCycle = modelRow.U_RunTimeCycle;
                row.U_RunTimeMet = modelRow.U_RunTimeMet;
                row.U_FixMachineTime = modelRow.U_FixMachineTime;
                row.U_FixMachineTimeMet = modelRow.U_FixMachineTimeMet;
                row.U_MachineArranagementTimeMet = modelRow.U_MachineArranagementTimeMet;
                row.U_MinLabor = modelRow.U_MinLabor;
                row.U_MachineTime = modelRow.U_MachineTime;
                row.U_MachineTimeUoM = modelRow.U_MachineTimeUoM;

                row.U_MinLabor = modelRow.U_MinLabor;
                row.U_MinCost = modelRow.U_MinCost;
                row.U_MinLCost = modelRow.U_MinLCost;
                row.U_LabourTime = modelRow.U_LabourTime;
                row.U_LabourTimeCycle = modelRow.U_LabourTimeCycle;
                row.U_LabourTimeMet = modelRow.U_LabourTimeMet;

                row.U_MinConsumeTM = modelRow.U_MinConsumeTM;
                row.U_MinSetup = modelRow.U_MinSetup;
                row.U_MinSetupLCost = modelRow.U_MinSetupLCost;
                row.U_MinTCost = modelRow.U_MinTCost;
                row.U_MinTLCost = modelRow.U_MinTLCost;
                row.U_Step = modelRow.U_Step;
                row.U_FixCostCenter = modelRow.U_FixCostCenter;
                row.U_StWhsCode = modelRow.U_StWhsCode;
                row.U_QualityCheck = modelRow.U_QualityCheck;
            });

            // The routing instance passed in is returned after its header and operations are
            // filled.
            return udoChild;
        }
    }

}
