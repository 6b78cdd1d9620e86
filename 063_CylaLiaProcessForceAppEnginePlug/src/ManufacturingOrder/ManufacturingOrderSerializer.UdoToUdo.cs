/*
 * Copies the child rows of a manufacturing order model onto the child line collections of an
 * IManufacturingOrder object, one model row at a time. Phantoms are handled first, then sales
 * orders, then routing operations. Each routing operation's input/output, property, relation and
 * resource sub-lines are handled right after that operation's line is written, because the
 * sub-line cleanup reads its match keys back from that line. Fields are written in two ways:
 * through the string indexer, always, or through typed properties, only when the model value is
 * present. UDFsToUdo closes each top-level line.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Fills udo in place and returns nothing. The lists model.Phantoms, model.SalesOrders and
        /// model.RoutingOperations must not be null, because List.ForEach is called on them
        /// directly. An empty list adds or changes no lines.
        /// </summary>
        protected override void UdoToUdo(Models.Models.ManufacturingOrder.ManufacturingOrder model, IManufacturingOrder udo)
        {

            #region Childs
            // Phantom rows are processed in list order, and each one is written to a single line
            // of udo.Phantoms that is chosen by the two steps below.
            model.Phantoms.ForEach(phantoms =>
            {
                // Selects the last line first, so that a trailing line which IsRowFilled does not
                // report as filled is written to instead of a new line being added. Example: with
                // Count 3, index 2 is selected, and if it is not filled the row goes there and
                // Count stays 3.
                udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                // When the last line is filled, Add creates a line and the second SetCurrentLine
                // moves to the new last index. For example, Count 3 becomes 4 and index 3 is
                // selected, so a filled line is not overwritten by this row.
                if (udo.Phantoms.IsRowFilled())
                {
                    udo.Phantoms.Add();
                    udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                }



                // Indexer writes happen even when the model value is null, so these fields always
                // take the model's value. The typed properties below keep the line's existing
                // value when the model leaves them empty.
                udo.Phantoms["U_Result"] = phantoms.U_Result;
                udo.Phantoms["U_BatchResult"] = phantoms.U_BatchResult;




                // U_LineNum is also copied unconditionally through the indexer, before any guarded
                // typed field is set.
                udo.Phantoms["U_LineNum"] = phantoms.U_LineNum;
                if (phantoms.U_Sequence.HasValue)
                {
                    // The explicit cast from the nullable value yields its underlying int. It is
                    // reached only after HasValue is true, so it cannot throw
                    // InvalidOperationException here.
                    udo.Phantoms.U_Sequence = (int)phantoms.U_Sequence;

                }
                // Reference-type fields such as strings are guarded with a null test. A null in
                // the model therefore leaves whatever the line already held, and it does not clear
                // the field.
                if (phantoms.U_ItemCode != null)
                {
                    udo.Phantoms.U_ItemCode = phantoms.U_ItemCode;

                }
                if (phantoms.U_Description != null)
                {
                    udo.Phantoms.U_Description = phantoms.U_Description;

                }
                if (phantoms.U_Factor.HasValue)
                {
                    udo.Phantoms.U_Factor = (double)phantoms.U_Factor;

                }
                if (phantoms.U_FactorDescription != null)
                {
                    udo.Phantoms.U_FactorDescription = phantoms.U_FactorDescription;

                }
                if (phantoms.U_Quantity.HasValue)
                {
                    udo.Phantoms.U_Quantity = (double)phantoms.U_Quantity;

                }
                if (phantoms.U_Formula != null)
                {
                    udo.Phantoms.U_Formula = phantoms.U_Formula;

                }
                if (phantoms.U_InventoryUoM != null)
                {
                    udo.Phantoms.U_InventoryUoM = phantoms.U_InventoryUoM;

                }
                if (phantoms.U_Type != null)
                {
                    udo.Phantoms.U_Type = phantoms.U_Type;

                }
                if (phantoms.U_IssueType != null)
                {
                    udo.Phantoms.U_IssueType = phantoms.U_IssueType;

                }
                if (phantoms.U_Remarks != null)
                {
                    udo.Phantoms.U_Remarks = phantoms.U_Remarks;

                }
                if (phantoms.U_ActualQty.HasValue)
                {
                    udo.Phantoms.U_ActualQty = (double)phantoms.U_ActualQty;

                }
                if (phantoms.U_Editable != null)
                {
                    udo.Phantoms.U_Editable = phantoms.U_Editable;

                }
                if (phantoms.U_Revision != null)
                {
                    udo.Phantoms.U_Revision = phantoms.U_Revision;

                }
                // Reading .Value after the HasValue check gives the same result as the explicit
                // casts used for the other nullable fields.
                if (phantoms.U_BaseLine.HasValue)
                {
                    udo.Phantoms.U_BaseLine = phantoms.U_BaseLine.Value;

                }
                if (phantoms.U_Origin.HasValue)
                {
                    udo.Phantoms.U_Origin = phantoms.U_Origin.Value;

                }

                // UDFsToUdo runs last for the line, after every fixed field is set, and receives
                // the current line collection together with the model row. Its third argument is
                // true in every call in this method.
                UDFsToUdo(udo.Phantoms, phantoms, true); });
            // Sales order rows follow the phantom pattern: select the last line, append only when
            // it is filled, copy U_LineNum unconditionally, then set the guarded typed fields and
            // call UDFsToUdo.
            model.SalesOrders.ForEach(salesOrders =>
            {
                // The same reuse rule applies here. A trailing unfilled sales order line takes the
                // first model row, and every later row gets a freshly added line.
                udo.SalesOrders.SetCurrentLine(udo.SalesOrders.Count - 1);
                if (udo.SalesOrders.IsRowFilled())
                {
                    udo.SalesOrders.Add();
                    udo.SalesOrders.SetCurrentLine(udo.SalesOrders.Count - 1);
                }
                udo.SalesOrders["U_LineNum"] = salesOrders.U_LineNum;
                if (salesOrders.U_DocEntry.HasValue)
                {
                    udo.SalesOrders.U_DocEntry = (int)salesOrders.U_DocEntry;

                }
                if (salesOrders.U_DocNo != null)
                {
                    udo.SalesOrders.U_DocNo = salesOrders.U_DocNo;

                }
                if (salesOrders.U_LineNo.HasValue)
                {
                    udo.SalesOrders.U_LineNo = (int)salesOrders.U_LineNo;

                }
                if (salesOrders.U_ItemCode != null)
                {
                    udo.SalesOrders.U_ItemCode = salesOrders.U_ItemCode;

                }
                if (salesOrders.U_ItemName != null)
                {
                    udo.SalesOrders.U_ItemName = salesOrders.U_ItemName;

                }
                if (salesOrders.U_Quantity.HasValue)
                {
                    udo.SalesOrders.U_Quantity = (double)salesOrders.U_Quantity;

                }
                if (salesOrders.U_WhsCode != null)
                {
                    udo.SalesOrders.U_WhsCode = salesOrders.U_WhsCode;

                }
                // U_IsViaMRP is copied only when the model holds a value, so a null keeps the
                // line's previous flag.
                if (salesOrders.U_IsViaMRP.HasValue)
                {
                    udo.SalesOrders.U_IsViaMRP = salesOrders.U_IsViaMRP.Value;

                }

                UDFsToUdo(udo.SalesOrders, salesOrders, true); });
            // Routing operations add a second level. After each operation line is written, its
            // four kinds of sub-lines are matched against that line, so the operation's key fields
            // must be written before the sub-line steps read them.
            model.RoutingOperations.ForEach(routingOperations =>
            {
                // Line selection for operations works exactly as for phantoms and sales orders,
                // and it happens before any sub-line work for this operation.
                udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                if (udo.RoutingOperations.IsRowFilled())
                {
                    udo.RoutingOperations.Add();
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                }





                // The routing, revision, scheduling and total-seconds fields go through the
                // indexer unconditionally, so a null in the model is written rather than skipped.
                udo.RoutingOperations["U_MorCode"] = routingOperations.U_MorCode;
                udo.RoutingOperations["U_RevCode"] = routingOperations.U_RevCode;
                udo.RoutingOperations["U_RtgCode"] = routingOperations.U_RtgCode;
                udo.RoutingOperations["U_OperStartTime"] = routingOperations.U_OperStartTime;
                udo.RoutingOperations["U_OperStartDate"] = routingOperations.U_OperStartDate;
                udo.RoutingOperations["U_OperEndTime"] = routingOperations.U_OperEndTime;
                udo.RoutingOperations["U_OperEndDate"] = routingOperations.U_OperEndDate;
                udo.RoutingOperations["U_TotalSeconds"] = routingOperations.U_TotalSeconds;




                // The result field and the base-reference codes are also written unconditionally.
                // This includes U_BaseRtgOprCode, while the operation's own U_RtgOprCode below is
                // guarded.
                udo.RoutingOperations["U_Result"] = routingOperations.U_Result;
                udo.RoutingOperations["U_BaseMorCode"] = routingOperations.U_BaseMorCode;
                udo.RoutingOperations["U_BaseRevCode"] = routingOperations.U_BaseRevCode;
                udo.RoutingOperations["U_BaseRtgCode"] = routingOperations.U_BaseRtgCode;
                udo.RoutingOperations["U_BaseRtgOprCode"] = routingOperations.U_BaseRtgOprCode;

                udo.RoutingOperations["U_LineNum"] = routingOperations.U_LineNum;
                // These guards compare with null and then cast. For nullable model values this
                // equals a HasValue check followed by reading the value. U_RtgOprCode and
                // U_OprCode set here later serve as match keys for sub-line deletion, so if the
                // model omits them, the keys keep the line's earlier values.
                if (routingOperations.U_RtgOprCode != null)
                {
                    udo.RoutingOperations.U_RtgOprCode = (int)routingOperations.U_RtgOprCode;

                }
                if (routingOperations.U_OprCode != null)
                {
                    udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;

                }
                if (routingOperations.U_OprSequence != null)
                {
                    udo.RoutingOperations.U_OprSequence = (int)routingOperations.U_OprSequence;

                }
                if (routingOperations.U_OprOverlayId != null)
                {
                    udo.RoutingOperations.U_OprOverlayId = (int)routingOperations.U_OprOverlayId;

                }
                if (routingOperations.U_OprOverlayCode != null)
                {
                    udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;

                }
                if (routingOperations.U_OprOverlayQty != null)
                {
                    udo.RoutingOperations.U_OprOverlayQty = (double)routingOperations.U_OprOverlayQty;

                }
                // The enum casts below convert the model's stored values to the library's enum
                // types. C# does not range-check such casts, so any value the model holds is
                // passed through unchanged.
                if (routingOperations.U_Status != null)
                {
                    udo.RoutingOperations.U_Status = (Enums.PFOperationStatus)routingOperations.U_Status;

                }
                if (routingOperations.U_BaseLine != null)
                {
                    udo.RoutingOperations.U_BaseLine = (int)routingOperations.U_BaseLine;

                }

                if (routingOperations.U_Remarks != null)
                {
                    udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;

                }
                if (routingOperations.U_Origin != null)
                {
                    udo.RoutingOperations.U_Origin = (Enums.ItemOriginType)routingOperations.U_Origin;

                }
                if (routingOperations.U_TestProtocolNo != null)
                {
                    udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;

                }
                if (routingOperations.U_QCActive != null)
                {
                    udo.RoutingOperations.U_QCActive = (Enums.YesNoType)routingOperations.U_QCActive;

                }
                if (routingOperations.U_Rounding != null)
                {
                    udo.RoutingOperations.U_Rounding = (Enums.YesNoType)routingOperations.U_Rounding;

                }
                if (routingOperations.U_ForceExecOrder != null)
                {
                    udo.RoutingOperations.U_ForceExecOrder = (Enums.YesNoType)routingOperations.U_ForceExecOrder;

                }
                if (routingOperations.U_QCTestDocEntry != null)
                {
                    udo.RoutingOperations.U_QCTestDocEntry = (int)routingOperations.U_QCTestDocEntry;

                }
                if (routingOperations.U_IgnoreYield != null)
                {
                    udo.RoutingOperations.U_IgnoreYield = (Enums.YesNoType)routingOperations.U_IgnoreYield;

                }
                if (routingOperations.U_HasRelations != null)
                {
                    udo.RoutingOperations.U_HasRelations = (Enums.YesNoType)routingOperations.U_HasRelations;

                }
                if (routingOperations.U_RelationType != null)
                {
                    udo.RoutingOperations.U_RelationType = (Enums.OperationRelationType)routingOperations.U_RelationType;

                }

                // The operation's user fields are written before its sub-lines are touched, so the
                // operation line is complete when its keys are read below.
                UDFsToUdo(udo.RoutingOperations, routingOperations, true);
                // A null sub-list is replaced with an empty list on the model object itself, so
                // the ForEach further down cannot throw. As a side effect, the caller's model is
                // changed.
                if (routingOperations.RoutingOperationInputOutput == null)
                {
                    routingOperations.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();
                }
                // Childs lists the master bean's children typed as IUDOChildBean, and the filter
                // below narrows it by interface type. WithDefauls must hold a value, because
                // .Value on an empty nullable throws InvalidOperationException. When it is true,
                // existing sub-lines are kept and no deletion runs.
                List<IUDOChildBean> childsRoutingOperationInputOutput = udo.RoutingOperationInputOutput.IMasterBean.Childs;
                // Deletes every input/output bean whose U_RtgCode, U_RtgOprCode and U_OprCode
                // equal those of the current operation line. OrderByDescending buffers the whole
                // match set before yielding, so DelRowAtPos runs over a finished list. Positions
                // go highest first, so a deletion never shifts a lower position still to be
                // removed. Example: with matches at 2, 5 and 7, the order is 7, 5, 2. Ascending
                // order would remove 2 first and move the other rows down.
                if (!routingOperations.WithDefauls.Value)
                    foreach (var i in
                        childsRoutingOperationInputOutput.Where(childBean => childBean is IManufacturingOrderRoutingOperationInputOutput && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_OprCode == udo.RoutingOperations.U_OprCode).Select(t => t.RealRow).OrderByDescending(t => t)) { udo.RoutingOperationInputOutput.DelRowAtPos(i); }

                // Each model input/output row is written to the sub-collection. Its keys,
                // description, quantities, cost, relevance flags, status, kind and warehouse go
                // through the indexer unconditionally.
                routingOperations.RoutingOperationInputOutput.ForEach(routingOperationInputOutput =>
                {

                    // These key values come from the model row, not from the operation line. A
                    // written sub-line matches the deletion filter on a later run only if the
                    // model supplies the operation's codes.
                    udo.RoutingOperationInputOutput["U_RtgCode"] = routingOperationInputOutput.U_RtgCode;
                    udo.RoutingOperationInputOutput["U_RtgOprCode"] = routingOperationInputOutput.U_RtgOprCode;
                    udo.RoutingOperationInputOutput["U_OprCode"] = routingOperationInputOutput.U_OprCode;
                    udo.RoutingOperationInputOutput["U_MorCode"] = routingOperationInputOutput.U_MorCode;
                    udo.RoutingOperationInputOutput["U_RevCode"] = routingOperationInputOutput.U_RevCode;
                    udo.RoutingOperationInputOutput["U_IOCode"] = routingOperationInputOutput.U_IOCode;
                    udo.RoutingOperationInputOutput["U_ItemCode"] = routingOperationInputOutput.U_ItemCode;

                    udo.RoutingOperationInputOutput["U_ItemDesc"] = routingOperationInputOutput.U_ItemDesc;
                    udo.RoutingOperationInputOutput["U_InUomPlanned"] = routingOperationInputOutput.U_InUomPlanned;
                    udo.RoutingOperationInputOutput["U_BomPlannedQty"] = routingOperationInputOutput.U_BomPlannedQty;
                    udo.RoutingOperationInputOutput["U_PlannedQty"] = routingOperationInputOutput.U_PlannedQty;
                    udo.RoutingOperationInputOutput["U_ActualQty"] = routingOperationInputOutput.U_ActualQty;
                    udo.RoutingOperationInputOutput["U_ScrapQty"] = routingOperationInputOutput.U_ScrapQty;
                    udo.RoutingOperationInputOutput["U_MaterialCost"] = routingOperationInputOutput.U_MaterialCost;
                    udo.RoutingOperationInputOutput["U_BatchRelevant"] = routingOperationInputOutput.U_BatchRelevant;
                    udo.RoutingOperationInputOutput["U_SerialRelevant"] = routingOperationInputOutput.U_SerialRelevant;
                    udo.RoutingOperationInputOutput["U_HierarchySNRelevant"] = routingOperationInputOutput.U_HierarchySNRelevant;
                    udo.RoutingOperationInputOutput["U_Status"] = routingOperationInputOutput.U_Status;
                    udo.RoutingOperationInputOutput["U_Phantom"] = routingOperationInputOutput.U_Phantom;
                    udo.RoutingOperationInputOutput["U_Kind"] = routingOperationInputOutput.U_Kind;
                    udo.RoutingOperationInputOutput["U_WhsCode"] = routingOperationInputOutput.U_WhsCode;
                    udo.RoutingOperationInputOutput["U_LineNum"] = routingOperationInputOutput.U_LineNum;
                    // U_Sequence, U_IssueMethod and U_IssueType are the only guarded input/output
                    // fields, so a null in the model keeps their current values.
                    if (routingOperationInputOutput.U_Sequence != null)
                    {
                        udo.RoutingOperationInputOutput.U_Sequence = (int)routingOperationInputOutput.U_Sequence;

                    }
                    if (routingOperationInputOutput.U_IssueMethod != null)
                    {
                        udo.RoutingOperationInputOutput.U_IssueMethod = routingOperationInputOutput.U_IssueMethod;

                    }
                    if (routingOperationInputOutput.U_IssueType != null)
                    {
                        udo.RoutingOperationInputOutput.U_IssueType = routingOperationInputOutput.U_IssueType;

                    }
                });


                // The property sub-list gets the same null-to-empty replacement on the model as
                // the input/output list.
                if (routingOperations.RoutingOperationProperties == null)
                {
                    routingOperations.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();
                }
                // Childs is read from the property collection's master bean, and the deletion
                // below narrows it to property beans.
                List<IUDOChildBean> childsRoutingOperationProperties = udo.RoutingOperationProperties.IMasterBean.Childs;
                // The condition !(!A || !B || !C || !D) equals A && B && C && D by De Morgan's
                // law. It therefore selects property beans whose three keys match the current
                // operation line, the same test as the input/output filter. Deletion runs in the
                // same buffered, descending RealRow order, and only when WithDefauls is false.
                if (!routingOperations.WithDefauls.Value)
                    foreach (var i in
                        childsRoutingOperationProperties.Where(childBean => !(!(childBean is IManufacturingOrderRoutingOperationProperties) || !((childBean as IManufacturingOrderRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode) || !((childBean as IManufacturingOrderRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode) || !((childBean as IManufacturingOrderRoutingOperationProperties).U_OprCode == udo.RoutingOperations.U_OprCode))).Select(t => t.RealRow).OrderByDescending(t => t)) { udo.RoutingOperationProperties.DelRowAtPos(i); }

                // For each property row, routing and operation codes, group, property code and
                // name, value, data type, edit and mandatory flags and U_LineNum are written
                // through the indexer, even when null.
                routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                {

                    udo.RoutingOperationProperties["U_RtgCode"] = routingOperationProperties.U_RtgCode;
                    udo.RoutingOperationProperties["U_OprCode"] = routingOperationProperties.U_OprCode;
                    udo.RoutingOperationProperties["U_Group"] = routingOperationProperties.U_Group;
                    udo.RoutingOperationProperties["U_PropertyCode"] = routingOperationProperties.U_PropertyCode;
                    udo.RoutingOperationProperties["U_PropertyName"] = routingOperationProperties.U_PropertyName;
                    udo.RoutingOperationProperties["U_Value"] = routingOperationProperties.U_Value;
                    udo.RoutingOperationProperties["U_DataType"] = routingOperationProperties.U_DataType;
                    udo.RoutingOperationProperties["U_Edit"] = routingOperationProperties.U_Edit;
                    udo.RoutingOperationProperties["U_Mandatory"] = routingOperationProperties.U_Mandatory;
                    udo.RoutingOperationProperties["U_LineNum"] = routingOperationProperties.U_LineNum;
                    // U_RtgOprCode, U_Format and the three enum-typed fields are set only when
                    // present. Editable, Source and OriginLineID are cast to YesNoType,
                    // PropertyValueSource and PropertyOriginType without a range check.
                    if (routingOperationProperties.U_RtgOprCode != null)
                    {
                        udo.RoutingOperationProperties.U_RtgOprCode = (int)routingOperationProperties.U_RtgOprCode;

                    }
                    if (routingOperationProperties.U_Format != null)
                    {
                        udo.RoutingOperationProperties.U_Format = routingOperationProperties.U_Format;

                    }
                    if (routingOperationProperties.U_Editable != null)
                    {
                        udo.RoutingOperationProperties.U_Editable = (Enums.YesNoType)routingOperationProperties.U_Editable;

                    }
                    if (routingOperationProperties.U_Source != null)
                    {
                        udo.RoutingOperationProperties.U_Source = (Enums.PropertyValueSource)routingOperationProperties.U_Source;

                    }
                    if (routingOperationProperties.U_OriginLineID != null)
                    {
                        udo.RoutingOperationProperties.U_OriginLineID = (Enums.PropertyOriginType)routingOperationProperties.U_OriginLineID;

                    }
                });


                // The relation sub-list gets the same null-to-empty replacement on the model.
                if (routingOperations.RoutingOperationRelations == null)
                {
                    routingOperations.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
                }
                List<IUDOChildBean> childsRoutingOperationRelations = udo.RoutingOperationRelations.IMasterBean.Childs;
                // The double-negated filter again reduces to a type test plus equality on
                // U_RtgCode, U_RtgOprCode and U_OprCode against the current operation line. The
                // matches are removed highest RealRow first.
                if (!routingOperations.WithDefauls.Value)
                    foreach (var i in
                        childsRoutingOperationRelations.Where(childBean => !(!(childBean is IManufacturingOrderRoutingOperationRelations) || !((childBean as IManufacturingOrderRoutingOperationRelations).U_RtgCode == udo.RoutingOperations.U_RtgCode) || !((childBean as IManufacturingOrderRoutingOperationRelations).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode) || !((childBean as IManufacturingOrderRoutingOperationRelations).U_OprCode == udo.RoutingOperations.U_OprCode))).Select(t => t.RealRow).OrderByDescending(t => t)) { udo.RoutingOperationRelations.DelRowAtPos(i); }

                // Relation rows write the routing code, operation code, related operation code and
                // U_LineNum through the indexer. Only U_RtgOprCode is typed and guarded.
                routingOperations.RoutingOperationRelations.ForEach(routingOperationRelations =>
                {

                    udo.RoutingOperationRelations["U_RtgCode"] = routingOperationRelations.U_RtgCode;
                    udo.RoutingOperationRelations["U_OprCode"] = routingOperationRelations.U_OprCode;
                    udo.RoutingOperationRelations["U_ROprCode"] = routingOperationRelations.U_ROprCode;
                    udo.RoutingOperationRelations["U_LineNum"] = routingOperationRelations.U_LineNum;
                    if (routingOperationRelations.U_RtgOprCode != null)
                    {
                        udo.RoutingOperationRelations.U_RtgOprCode = (int)routingOperationRelations.U_RtgOprCode;

                    }
                });


                // The resource sub-list gets the same null-to-empty replacement on the model.
                if (routingOperations.RoutingOperationResources == null)
                {
                    routingOperations.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
                }
                List<IUDOChildBean> childsRoutingOperationResources = udo.RoutingOperationResources.IMasterBean.Childs;
                // Matching resource beans are removed in descending RealRow order, using the same
                // three-key test, unless WithDefauls is true.
                if (!routingOperations.WithDefauls.Value)
                    foreach (var i in
                        childsRoutingOperationResources.Where(childBean => !(!(childBean is IManufacturingOrderRoutingOperationResources) || !((childBean as IManufacturingOrderRoutingOperationResources).U_RtgCode == udo.RoutingOperations.U_RtgCode) || !((childBean as IManufacturingOrderRoutingOperationResources).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode) || !((childBean as IManufacturingOrderRoutingOperationResources).U_OprCode == udo.RoutingOperations.U_OprCode))).Select(t => t.RealRow).OrderByDescending(t => t)) { udo.RoutingOperationResources.DelRowAtPos(i); }

                // For resource rows, only the routing code, operation code, U_Planned and
                // U_LineNum are unconditional. Every other field is typed and guarded, so a null
                // in the model keeps the sub-line's existing value.
                routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
                {

                    udo.RoutingOperationResources["U_RtgCode"] = routingOperationResources.U_RtgCode;
                    udo.RoutingOperationResources["U_OprCode"] = routingOperationResources.U_OprCode;
                    udo.RoutingOperationResources["U_Planned"] = routingOperationResources.U_Planned;
                    udo.RoutingOperationResources["U_LineNum"] = routingOperationResources.U_LineNum;
                    if (routingOperationResources.U_RtgOprCode != null)
                    {
                        udo.RoutingOperationResources.U_RtgOprCode = (int)routingOperationResources.U_RtgOprCode;

                    }
                    if (routingOperationResources.U_ResType != null)
                    {
                        udo.RoutingOperationResources.U_ResType = routingOperationResources.U_ResType;

                    }
                    if (routingOperationResources.U_ResCode != null)
                    {
                        udo.RoutingOperationResources.U_ResCode = routingOperationResources.U_ResCode;

                    }
                    if (routingOperationResources.U_ResDesc != null)
                    {
                        udo.RoutingOperationResources.U_ResDesc = routingOperationResources.U_ResDesc;

                    }
                    // UoM is set like the other guarded string fields, under the name it has in
                    // both the model and the line.
                    if (routingOperationResources.UoM != null)
                    {
                        udo.RoutingOperationResources.UoM = routingOperationResources.UoM;

                    }
                    if (routingOperationResources.U_Capacity != null)
                    {
                        udo.RoutingOperationResources.U_Capacity = (double)routingOperationResources.U_Capacity;

                    }
                    if (routingOperationResources.U_StartTime != null)
                    {
                        udo.RoutingOperationResources.U_StartTime = routingOperationResources.U_StartTime;

                    }
                    if (routingOperationResources.U_StartDate != null)
                    {
                        udo.RoutingOperationResources.U_StartDate = routingOperationResources.U_StartDate;

                    }
                    if (routingOperationResources.U_EndTime != null)
                    {
                        udo.RoutingOperationResources.U_EndTime = routingOperationResources.U_EndTime;

                    }
                    if (routingOperationResources.U_EndDate != null)
                    {
                        udo.RoutingOperationResources.U_EndDate = routingOperationResources.U_EndDate;

                    }
                    // U_TotalSeconds is cast to int for the resource sub-line. The operation's own
                    // U_TotalSeconds was written through the indexer without a cast.
                    if (routingOperationResources.U_TotalSeconds != null)
                    {
                        udo.RoutingOperationResources.U_TotalSeconds = (int)routingOperationResources.U_TotalSeconds;

                    }
                });

            });
            #endregion

        }
    }
}
