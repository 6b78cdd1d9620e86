using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        /// <summary>
        /// Runs before U_RscCode takes its new value and can veto the change through `cancel`. The
        /// three checks below set `cancel` to true and then also throw, so a caller sees both the
        /// veto and the message.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResources_Before_U_RscCodeChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            // A change made by code is not validated, and nothing is deleted or loaded for it.
            if (((ManufacturingOrder)BaseUdo).ChangingFromUdo)
                return;
            if (string.IsNullOrEmpty(U_RtgCode))
            {
                cancel = true;
                throw new UDOException("Please fill U_RtgCode first !!!", "BOM");
            }
            if (string.IsNullOrEmpty(U_OprCode))
            {
                cancel = true;
                throw new UDOException("Please fill U_OprCode first !!!", "BOM");
            }
            if (U_RtgOprCode == 0)
            {
                cancel = true;
                throw new UDOException("Please fill U_RtgOprCode first !!!", "BOM");
            }

            var manufacturingOrder = ((ManufacturingOrder)BaseUdo);

            // Only an existing machine code can have tools tied to it. Tool rows are rows of the
            // same routing and routing operation whose U_MachineCode equals this row's current
            // code.
            if (U_RscType == ResourceType.Machine && !string.IsNullOrEmpty(U_RscCode))
            {
                var amountOfRelatedTools =
                    manufacturingOrder.RoutingOperationResources.Count(p => p.U_MachineCode == U_RscCode
                                                                       && p.U_RtgOprCode == U_RtgOprCode
                                                                       && p.U_RtgCode == U_RtgCode);
                if (amountOfRelatedTools > 0)
                {
                    // The new value is read from the event args, because U_RscCode still holds the
                    // old code here.
                    var resourceType =
                        Technology.GetResourceType(Token, (string)eventargs.NewValue);
                    if (resourceType != ResourceType.Machine)
                    {
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"),
                            "MOR");
                    }
                }
                // The old machine code is kept only when tools refer to it. The after handler uses
                // it once to move those tool rows to the new code.
                if (amountOfRelatedTools > 0)
                    oldResourceCode = U_RscCode;
            }

            // Picks the order's routing operation for this operation and routing operation code.
            // Its U_Origin decides which bill of materials is loaded.
            var mor = MOR.RoutingOperations.FirstOrDefault(p => p.U_OprCode == U_OprCode
                                                                && p.U_RtgOprCode == U_RtgOprCode);
            // Stays -1 when `bom` is already loaded, because no lookup runs then, and the check
            // below then cancels the change.
            var cPos = -1;
            // A BOM-origin operation looks up the order's own item and revision. Any other origin
            // uses the operation's base MOR code and revision.
            if (mor.U_Origin == ItemOriginType.BOM)
            {
                if (bom == null)

                {
                    bom =
                        UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as
                            IBillOfMaterial;
                    cPos = bom.GetByItemCodeAndRevision(MOR.U_ItemCode, MOR.U_Revision);
                }
            }
            else
            if (bom == null)

            {
                bom =
                    UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as
                        IBillOfMaterial;
                cPos = bom.GetByItemCodeAndRevision(mor.U_BaseMorCode, mor.U_BaseRevCode);
            }

            // Any result other than 0 from the lookup cancels the change quietly, without an
            // exception, and leaves the property lines untouched.
            if (cPos != 0)
            {
                cancel = true;
                return;
            }

            // Collects the positions of property lines tied to this row through its current
            // U_RtgOprRscCode. The after handler gives the row a new code and builds fresh lines
            // under it.
            var indexesToDelete =
                MOR.RoutingOperationResourceProperties.Where(
                    p => p.U_RtgOprCode == U_RtgOprCode && p.U_RtOpRscCode == U_RtgOprRscCode)
                    .Select(p => ((ManufacturingOrderRoutingOperationResourceProperties)p).CurrentPos);

            // ToList fixes the positions before any row is removed, so the lazy query is not run
            // again against a collection that is shrinking. The reverse order deletes from the
            // highest position down, for example 7, 5, 2, so removing a row never moves one still
            // waiting to be removed.
            indexesToDelete = indexesToDelete.Reverse().ToList();

            foreach (var index in indexesToDelete)
                MOR.RoutingOperationResourceProperties.DelRowAtPos(index);
        }

        /// <summary>
        /// Runs after U_RscCode holds the new code and rebuilds everything that depends on it.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResources_U_RscCodeChanged(object sender, EventArgs e)
        {
            if ((BaseUdo as ManufacturingOrder).ChangingFromUdo)
                return;
            // Takes the old machine code and clears the field at once, so the tool rewrite below
            // happens only for this change.
            string rewriteOldResourceCode = oldResourceCode;
            oldResourceCode = string.Empty;
            SetLastEmptyRow(MOR.RoutingOperationResourceProperties);
            try
            {
                // Same routing operation lookup as the before handler. Its origin again chooses
                // which BOM supplies the template rows.
                var myoperation = MOR.RoutingOperations.FirstOrDefault(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode);

                (BaseUdo as ManufacturingOrder).ChangingFromUdo = true;
                // The BOM resource rows for this operation and routing operation. When there are
                // none, the data comes from master data instead.
                IEnumerable<IBillOfMaterialRoutingOperationResources> routingOpertaionRecors;


                if (myoperation.U_Origin == ItemOriginType.BOM)
                {
                    // Reuses the BOM loaded by the before handler when it is still set. The
                    // finally block sets `bom` to null, so each change loads it at most once.
                    if (bom == null)
                    {

                        bom =
                            UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as
                                IBillOfMaterial;
                        bom.GetByItemCodeAndRevision(MOR.U_ItemCode, MOR.U_Revision);
                    }
                    routingOpertaionRecors = bom.RoutingOperationResources.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode);
                }
                else
                {
                    if (bom == null)
                    {
                        bom =
                            UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as
                                IBillOfMaterial;
                        bom.GetByItemCodeAndRevision(myoperation.U_BaseMorCode, myoperation.U_BaseRevCode);
                    }
                    routingOpertaionRecors = bom.RoutingOperationResources.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode);

                }

                // Gives the row a new key one above the current maximum, for example 4 becomes 5.
                // Every property line added below carries this key in U_RtOpRscCode.
                U_RtgOprRscCode = GetMaxRtgOprRscCode() + 1;
                // Costs always come from costing for the new resource, whichever source supplies
                // times and rates.
                var costs = Tools.ItemUtils.Costing.GetResourceCost(Token, U_RscCode);

                // No BOM row exists for this operation, so the operation's master data is used
                // instead.
                if (routingOpertaionRecors.Count() == 0)
                {
                    var operation =
                        UdoFactoryClass.CreateDocument(Token, ObjectTypes.Operation) as Operation.IOperation;
                    // If the operation cannot be read, the handler stops with the row only partly
                    // refilled. The finally block still resets the current line, the flag and
                    // `bom`.
                    if (operation.GetByOprCode(U_OprCode) != 0)
                        return;
                    var opre = operation.OperationResources.Where(p => p.U_RscCode == U_RscCode).FirstOrDefault();
                    // When the operation has no row for this resource, the resource's own master
                    // data fills the row.
                    if (opre == null)
                    {
                        bool isTool = false;
                        // A resource counts as a tool when any @CT_PF_RSC2 record has
                        // U_LinkToolCode equal to the new code.
                        var qm = new QueryManager();
                        qm.SimpleTableName = "@CT_PF_RSC2";
                        qm.SetSimpleResultFields("Code");
                        qm.SetSimpleWhereFields("U_LinkToolCode");
                        using (var r = qm.ExecuteSimpleParameters(Token, U_RscCode))
                        {
                            if (r.RecordCount > 0)
                                isTool = true;
                        }
                        var resource = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Resource) as IResource;
                        var isOk = resource.GetByRscCode(U_RscCode);
                        // A non-tool resource must exist and be of the Labour type. Tools skip
                        // both checks.
                        if (!isTool)
                        {
                            if (isOk != 0)
                                throw new UDOException("The resource does not exist", "MOR");
                            if (resource.U_RscType != ResourceType.Labour)
                            {
                                // The code is cleared before the error is thrown, so the row is
                                // not left holding the rejected resource.
                                U_RscCode = string.Empty;
                                throw new UDOException("This resource is not valid for this product.", "MOR");
                            }
                        }
                        U_RscType = resource.U_RscType;
                        U_QueueTime = resource.U_QueueTime;
                        U_QueueRate = resource.U_QueueRate;
                        U_QTimeCost = costs.QueueCost.HourRate;
                        U_QFixedCost = costs.QueueCost.FixedCost;
                        U_QVariableCost = costs.QueueCost.VariableCost;
                        U_SetupTime = resource.U_SetupTime;
                        U_SetupRate = resource.U_SetupRate;
                        U_STimeCost = costs.SetupCost.HourRate;
                        U_SFixedCost = costs.SetupCost.FixedCost;
                        U_SVariableCost = costs.SetupCost.VariableCost;
                        U_RunTime = resource.U_RunTime;
                        U_RunRate = resource.U_RunRate;
                        U_RTimeCost = costs.RunCost.HourRate;
                        U_RFixedCost = costs.RunCost.FixedCost;
                        U_RVariableCost = costs.RunCost.VariableCost;
                        U_StockTime = resource.U_StockTime;
                        U_StockRate = resource.U_StockRate;
                        U_LTimeCost = costs.StockCost.HourRate;
                        U_LFixedCost = costs.StockCost.FixedCost;
                        U_LVariableCost = costs.StockCost.VariableCost;
                        U_CycleCap = resource.U_CycleCap;
                        U_HasCycles = resource.U_HasCycles;
                        U_Project = resource.U_Project;
                        U_OcrCode = resource.U_OcrCode;
                        U_OcrCode2 = resource.U_OcrCode2;
                        U_OcrCode3 = resource.U_OcrCode3;
                        U_OcrCode4 = resource.U_OcrCode4;
                        U_OcrCode5 = resource.U_OcrCode5;
                        U_Remarks = resource.U_Remarks;
                        // With no operation row to read from, the resource count is fixed at 1,
                        // the issue type is Manual and the machine link is cleared.
                        U_NrOfResources = 1;
                        U_IssueType = IssueType.Manual;
                        U_MachineCode = string.Empty;
                        // Copies each user-defined field by name. A name that fails on either side
                        // is skipped without error.
                        foreach (var udfName in resource.UDFItems.getUDFNames())
                        {
                            try
                            {
                                UDFItems.Item(udfName).Value = resource.UDFItems.Item(udfName).Value;
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // The operation's resource row supplies times, rates, dimensions and the
                        // issue type. The resource count comes from Technology for the resource
                        // code.
                        U_RscType = opre.U_RscType;
                        U_QueueTime = opre.U_QueueTime;
                        U_QueueRate = opre.U_QueueRate;
                        U_QTimeCost = costs.QueueCost.HourRate;
                        U_QFixedCost = costs.QueueCost.FixedCost;
                        U_QVariableCost = costs.QueueCost.VariableCost;
                        U_SetupTime = opre.U_SetupTime;
                        U_SetupRate = opre.U_SetupRate;
                        U_STimeCost = costs.SetupCost.HourRate;
                        U_SFixedCost = costs.SetupCost.FixedCost;
                        U_SVariableCost = costs.SetupCost.VariableCost;
                        U_RunTime = opre.U_RunTime;
                        U_RunRate = opre.U_RunRate;
                        U_RTimeCost = costs.RunCost.HourRate;
                        U_RFixedCost = costs.RunCost.FixedCost;
                        U_RVariableCost = costs.RunCost.VariableCost;
                        U_StockTime = opre.U_StockTime;
                        U_StockRate = opre.U_StockRate;
                        U_LTimeCost = costs.StockCost.HourRate;
                        U_LFixedCost = costs.StockCost.FixedCost;
                        U_LVariableCost = costs.StockCost.VariableCost;
                        U_CycleCap = opre.U_CycleCap;
                        U_HasCycles = opre.U_HasCycles;
                        U_Project = opre.U_Project;
                        U_OcrCode = opre.U_OcrCode;
                        U_OcrCode2 = opre.U_OcrCode2;
                        U_OcrCode3 = opre.U_OcrCode3;
                        U_OcrCode4 = opre.U_OcrCode4;
                        U_OcrCode5 = opre.U_OcrCode5;
                        U_Remarks = opre.U_Remarks;
                        U_NrOfResources = Technology.GetNumberOfResources(Token, U_RscCode);
                        U_IssueType = opre.U_IssueType;
                        U_MachineCode = string.Empty;
                        // This is the operation row's own key, used to find its property rows.
                        int oprRsc = opre.U_OprRscCode;
                        foreach (var udfName in opre.UDFItems.getUDFNames())
                        {
                            try
                            {
                                UDFItems.Item(udfName).Value = opre.UDFItems.Item(udfName).Value;
                            }
                            catch { }
                        }

                        IEnumerable<Operation.IOperationResourceProperties> opResProps = operation.OperationResourceProperties.Where(prop => prop.U_OprRscCode == oprRsc);
                        foreach (var opResProp in opResProps)
                        {
                            // Each property row fills the last line of the order's property
                            // collection, which Add then commits. The collection is left ready for
                            // the next line.
                            MOR.RoutingOperationResourceProperties.SetCurrentLine(MOR.RoutingOperationResourceProperties.Count - 1);
                            MOR.RoutingOperationResourceProperties.U_OprCode = U_OprCode;
                            MOR.RoutingOperationResourceProperties.U_PrpCode = opResProp.U_PrpCode;
                            MOR.RoutingOperationResourceProperties.U_PrpConType = opResProp.U_PrpConType;
                            MOR.RoutingOperationResourceProperties.U_PrpConValue = opResProp.U_PrpConValue;
                            MOR.RoutingOperationResourceProperties.U_PrpConValueTo = opResProp.U_PrpConValueTo;
                            MOR.RoutingOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                            MOR.RoutingOperationResourceProperties.U_RtOpRscCode = U_RtgOprRscCode;
                            MOR.RoutingOperationResourceProperties.U_UnitOfMeasure = opResProp.U_UnitOfMeasure;
                            MOR.RoutingOperationResourceProperties.U_WordCode = opResProp.U_WordCode;
                            MOR.RoutingOperationResourceProperties.U_Remarks = opResProp.U_Remarks;

                            foreach (var udfName in opResProp.UDFItems.getUDFNames())
                                try
                                {
                                    MOR.RoutingOperationResourceProperties.UDFItems.Item(udfName).Value = opResProp.UDFItems.Item(udfName).Value;
                                }
                                catch { }
                            MOR.RoutingOperationResourceProperties.Add();
                        }
                    }
                }
                else
                {
                    // Times, rates, dimensions and the resource count come from the BOM row of the
                    // operation that holds the new code, or else from its first row.
                    var bomRecord = routingOpertaionRecors.FirstOrDefault(p => p.U_RscCode == U_RscCode) ?? routingOpertaionRecors.First();
                    // Costs come from costing here too, not from the BOM row.
                    U_QTimeCost = costs.QueueCost.HourRate;
                    U_QFixedCost = costs.QueueCost.FixedCost;
                    U_QVariableCost = costs.QueueCost.VariableCost;
                    U_STimeCost = costs.SetupCost.HourRate;
                    U_SFixedCost = costs.SetupCost.FixedCost;
                    U_SVariableCost = costs.SetupCost.VariableCost;
                    U_RTimeCost = costs.RunCost.HourRate;
                    U_RFixedCost = costs.RunCost.FixedCost;
                    U_RVariableCost = costs.RunCost.VariableCost;
                    U_LTimeCost = costs.StockCost.HourRate;
                    U_LFixedCost = costs.StockCost.FixedCost;
                    U_LVariableCost = costs.StockCost.VariableCost;

                    U_RscType = bomRecord.U_RscType;
                    U_IssueType = bomRecord.U_IssueType;
                    U_Project = bomRecord.U_Project;
                    U_OcrCode = bomRecord.U_OcrCode;
                    U_OcrCode2 = bomRecord.U_OcrCode2;
                    U_OcrCode3 = bomRecord.U_OcrCode3;
                    U_OcrCode4 = bomRecord.U_OcrCode4;
                    U_OcrCode5 = bomRecord.U_OcrCode5;
                    U_Remarks = bomRecord.U_Remarks;
                    U_RunRate = bomRecord.U_RunRate;
                    U_RunTime = bomRecord.U_RunTime;
                    U_StockRate = bomRecord.U_StockRate;
                    U_SetupRate = bomRecord.U_SetupRate;
                    U_QueueRate = bomRecord.U_QueueRate;
                    U_StockTime = bomRecord.U_StockTime;
                    U_SetupTime = bomRecord.U_SetupTime;
                    U_QueueTime = bomRecord.U_QueueTime;
                    U_CycleCap = bomRecord.U_CycleCap;
                    U_HasCycles = bomRecord.U_HasCycles;

                    // Unlike the master-data branches, the resource count is taken from the BOM
                    // row.
                    U_NrOfResources = bomRecord.U_NrOfResources;
                    foreach (var udfName in bomRecord.UDFItems.getUDFNames())
                    {
                        try
                        {
                            UDFItems.Item(udfName).Value =
                                bomRecord.UDFItems.Item(udfName).Value;
                        }
                        catch { }
                    }
                    // Finds the BOM row holding exactly the new code. If none matches, the key
                    // stays -1 even though `bomRecord` fell back to the first row. Property lines
                    // are therefore copied only when the new code itself appears in the BOM. For
                    // example, BOM rows R1 and R2 with the new code R3 give -1, and so no property
                    // lines.
                    var rtgOprRscCodeOfBomResource = -1;
                    foreach (var item in routingOpertaionRecors)
                    {
                        if (item.U_RscCode == U_RscCode)
                        {
                            rtgOprRscCodeOfBomResource = item.U_RtgOprRscCode;
                            break;
                        }
                    }
                    // BOM property lines are matched by routing operation code and the BOM row's
                    // key. They are saved under this row's new key.
                    var proprties =
                                bom.RoutingsOperationResourceProperties.Where(
                                    p => p.U_RtgOprCode == U_RtgOprCode && p.U_RtOpRscCode == rtgOprRscCodeOfBomResource);
                    foreach (var item in proprties)
                    {
                        MOR.RoutingOperationResourceProperties.SetCurrentLine(MOR.RoutingOperationResourceProperties.Count - 1);
                        MOR.RoutingOperationResourceProperties.U_OprCode = U_OprCode;
                        MOR.RoutingOperationResourceProperties.U_PrpCode = item.U_PrpCode;
                        MOR.RoutingOperationResourceProperties.U_PrpConType = item.U_PrpConType;
                        MOR.RoutingOperationResourceProperties.U_PrpConValue = item.U_PrpConValue;
                        MOR.RoutingOperationResourceProperties.U_PrpConValueTo = item.U_PrpConValueTo;
                        MOR.RoutingOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                        MOR.RoutingOperationResourceProperties.U_RtOpRscCode = U_RtgOprRscCode;
                        MOR.RoutingOperationResourceProperties.U_UnitOfMeasure = item.U_UnitOfMeasure;
                        MOR.RoutingOperationResourceProperties.U_WordCode = item.U_WordCode;
                        MOR.RoutingOperationResourceProperties.U_Remarks = item.U_Remarks;
                        foreach (var udfName in item.UDFItems.getUDFNames())
                            try
                            {
                                MOR.RoutingOperationResourceProperties.UDFItems.Item(udfName).Value = item.UDFItems.Item(udfName).Value;
                            }
                            catch { }
                        MOR.RoutingOperationResourceProperties.Add();
                    }
                }
                // After the resource data changes, the parent routing operation recalculates the
                // planned quantities of its resources.
                var operat = MOR.RoutingOperations.FirstOrDefault(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode);

                if (operat != null)
                    (operat as ManufacturingOrderRoutingOperations).UpdateResourcePlannedQuantity();

                // Tool rows that pointed at the old machine now point at the new code. The value
                // is written through FieldDictionary.SetValueWithoutHandling rather than the
                // U_MachineCode property.
                if (!string.IsNullOrEmpty(rewriteOldResourceCode))
                {
                    foreach (ManufacturingOrderRoutingOperationResources item in
                                ((ManufacturingOrder)BaseUdo).RoutingOperationResources.Where(
                                    p =>
                                        p.U_OprCode == U_OprCode
                                        && p.U_RtgOprCode == U_RtgOprCode
                                        && p.U_RtgCode == U_RtgCode && p.U_MachineCode == rewriteOldResourceCode))
                    {
                        item.FieldDictionary.SetValueWithoutHandling("U_MachineCode", U_RscCode);
                    }
                }

            }
            finally
            {
                // Restores this row as the current line of the resource collection after the other
                // rows have been visited. It then clears the flag and drops `bom` so that the next
                // change loads a fresh one.
                MOR.RoutingOperationResources.SetCurrentLine(CurrentPos);
                (BaseUdo as ManufacturingOrder).ChangingFromUdo = false;
                bom = null;
            }
        }

        /// <summary>
        /// Shares the parent operation's calculation quantity equally among its resources, for
        /// example 120 across 3 resources gives 40. With no child resources it divides by 1 instead
        /// of 0.
        /// </summary>
        public double GetCalculationQuantity()
        {
            return ParentOperation.GetCalucationQuantity() / (((ManufacturingOrderRoutingOperations)ParentOperation).ChildResources.Count() == 0 ? 1 : ((ManufacturingOrderRoutingOperations)ParentOperation).ChildResources.Count());
        }
    }
}
