/*
 * Copies the child rows of a manufacturing order model into the matching child collections of the
 * UDO bean held in udo, one row per call. Each appender moves the collection's cursor to its last
 * row and adds a new row only when that last row is already filled, so a blank trailing row is
 * reused. It then copies every model property that holds a value, casting numeric values to double
 * where the bean needs them, and finally passes the row to fdk.UDFsToUdo. The routing-operation
 * appender also rebuilds four nested collections, using delegates cached in fields such as fdl and
 * fdo and created on first use.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<
        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder
        , IManufacturingOrder>
    {
        private sealed partial class ud
        {
            /// <summary>
            /// Appends one scrap line. Example: with three bean rows the cursor goes to index 2; if
            /// that row is filled, Add makes four rows and the cursor moves to index 3, and
            /// otherwise index 2 is overwritten.
            /// </summary>
            internal void fdz(ManufacturingOrderScraps scraps)
            {
                ((IUDOChildBean)udo.Scraps).SetCurrentLine(((IUDOChildBean)udo.Scraps).Count - 1);
                // IsRowFilled is read through the advanced interface; only a filled row forces
                // Add, so repeated calls never leave blank rows between filled ones.
                if ((udo.Scraps as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Scraps).Add();
                    ((IUDOChildBean)udo.Scraps).SetCurrentLine(((IUDOChildBean)udo.Scraps).Count - 1);
                }
                // Each property is copied only when the model has a value, so a null or unset
                // property leaves whatever the bean row already holds, such as the defaults of a
                // freshly added row.
                if (scraps.U_Sequence.HasValue)
                    udo.Scraps.U_Sequence = scraps.U_Sequence.Value;
                // Reference-typed fields are tested against null rather than HasValue; an empty
                // string is not null and is still written.
                if (scraps.U_ItemCode != null)
                    udo.Scraps.U_ItemCode = scraps.U_ItemCode;
                if (scraps.U_Description != null)
                    udo.Scraps.U_Description = scraps.U_Description;
                if (scraps.U_Revision != null)
                    udo.Scraps.U_Revision = scraps.U_Revision;
                // Numeric model values are cast to double because the bean fields are set as
                // double; the conversion can round values that have more precision than a double
                // holds.
                if (scraps.U_Factor.HasValue)
                    udo.Scraps.U_Factor = (double)scraps.U_Factor.Value;
                if (scraps.U_FactorDescription != null)
                    udo.Scraps.U_FactorDescription = scraps.U_FactorDescription;
                if (scraps.U_Quantity.HasValue)
                    udo.Scraps.U_Quantity = (double)scraps.U_Quantity.Value;
                if (scraps.U_Formula != null)
                    udo.Scraps.U_Formula = scraps.U_Formula;
                if (scraps.U_InventoryUoM != null)
                    udo.Scraps.U_InventoryUoM = scraps.U_InventoryUoM;
                // In this collection U_Type is a nullable value and is unwrapped with .Value,
                // unlike the phantom collection below, where it is tested against null.
                if (scraps.U_Type.HasValue)
                    udo.Scraps.U_Type = scraps.U_Type.Value;
                if (scraps.U_IssueType != null)
                    udo.Scraps.U_IssueType = scraps.U_IssueType;
                if (scraps.U_Remarks != null)
                    udo.Scraps.U_Remarks = scraps.U_Remarks;
                if (scraps.U_BaseQty.HasValue)
                    udo.Scraps.U_BaseQty = (double)scraps.U_BaseQty.Value;
                if (scraps.U_PlannedQty.HasValue)
                    udo.Scraps.U_PlannedQty = (double)scraps.U_PlannedQty.Value;
                if (scraps.U_ActualQty.HasValue)
                    udo.Scraps.U_ActualQty = (double)scraps.U_ActualQty.Value;
                if (scraps.U_WhsCode != null)
                    udo.Scraps.U_WhsCode = scraps.U_WhsCode;
                if (scraps.U_Editable != null)
                    udo.Scraps.U_Editable = scraps.U_Editable;
                if (scraps.U_BaseLine.HasValue)
                    udo.Scraps.U_BaseLine = scraps.U_BaseLine.Value;
                if (scraps.U_OcrCode != null)
                    udo.Scraps.U_OcrCode = scraps.U_OcrCode;
                if (scraps.U_OcrCode2 != null)
                    udo.Scraps.U_OcrCode2 = scraps.U_OcrCode2;
                if (scraps.U_OcrCode3 != null)
                    udo.Scraps.U_OcrCode3 = scraps.U_OcrCode3;
                if (scraps.U_OcrCode4 != null)
                    udo.Scraps.U_OcrCode4 = scraps.U_OcrCode4;
                if (scraps.U_OcrCode5 != null)
                    udo.Scraps.U_OcrCode5 = scraps.U_OcrCode5;
                if (scraps.U_Project != null)
                    udo.Scraps.U_Project = scraps.U_Project;
                if (scraps.U_Price.HasValue)
                    udo.Scraps.U_Price = (double)scraps.U_Price.Value;
                if (scraps.U_Origin.HasValue)
                    udo.Scraps.U_Origin = scraps.U_Origin.Value;
                if (scraps.U_ItemCost.HasValue)
                    udo.Scraps.U_ItemCost = (double)scraps.U_ItemCost.Value;
                if (scraps.U_FixedCost.HasValue)
                    udo.Scraps.U_FixedCost = (double)scraps.U_FixedCost.Value;
                if (scraps.U_VariableCost.HasValue)
                    udo.Scraps.U_VariableCost = (double)scraps.U_VariableCost.Value;
                if (scraps.U_ItemResources.HasValue)
                    udo.Scraps.U_ItemResources = (double)scraps.U_ItemResources.Value;
                if (scraps.U_CostTotal.HasValue)
                    udo.Scraps.U_CostTotal = (double)scraps.U_CostTotal.Value;
                if (scraps.U_Yield.HasValue)
                    udo.Scraps.U_Yield = (double)scraps.U_Yield.Value;
                // Start and end dates are copied independently; nothing here checks that the end
                // date follows the start date.
                if (scraps.U_StartDate.HasValue)
                    udo.Scraps.U_StartDate = scraps.U_StartDate.Value;
                if (scraps.U_EndDate.HasValue)
                    udo.Scraps.U_EndDate = scraps.U_EndDate.Value;
                if (scraps.U_ActCost.HasValue)
                    udo.Scraps.U_ActCost = (double)scraps.U_ActCost.Value;
                // U_BaseWIPLineNum is copied as given; it is not checked against any existing
                // line.
                if (scraps.U_BaseWIPLineNum.HasValue)
                    udo.Scraps.U_BaseWIPLineNum = scraps.U_BaseWIPLineNum.Value;
                // Runs after all fixed fields and while the cursor still points at the new row, so
                // the user-defined fields land on the same line; it must finish before another row
                // is appended.
                fdk.UDFsToUdo(udo.Scraps, scraps, true);
            }

            /// <summary>
            /// Appends one phantom line with the same cursor and empty-row logic as the scrap
            /// appender, over a smaller set of fields that has no warehouse, cost or date values.
            /// </summary>
            internal void fea(ManufacturingOrderPhantoms phantoms)
            {
                ((IUDOChildBean)udo.Phantoms).SetCurrentLine(((IUDOChildBean)udo.Phantoms).Count - 1);
                // Reuses a trailing blank phantom row instead of adding another.
                if ((udo.Phantoms as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Phantoms).Add();
                    ((IUDOChildBean)udo.Phantoms).SetCurrentLine(((IUDOChildBean)udo.Phantoms).Count - 1);
                }
                if (phantoms.U_Sequence.HasValue)
                    udo.Phantoms.U_Sequence = phantoms.U_Sequence.Value;
                if (phantoms.U_ItemCode != null)
                    udo.Phantoms.U_ItemCode = phantoms.U_ItemCode;
                if (phantoms.U_Description != null)
                    udo.Phantoms.U_Description = phantoms.U_Description;
                if (phantoms.U_Factor.HasValue)
                    udo.Phantoms.U_Factor = (double)phantoms.U_Factor.Value;
                if (phantoms.U_FactorDescription != null)
                    udo.Phantoms.U_FactorDescription = phantoms.U_FactorDescription;
                if (phantoms.U_Quantity.HasValue)
                    udo.Phantoms.U_Quantity = (double)phantoms.U_Quantity.Value;
                if (phantoms.U_Formula != null)
                    udo.Phantoms.U_Formula = phantoms.U_Formula;
                if (phantoms.U_InventoryUoM != null)
                    udo.Phantoms.U_InventoryUoM = phantoms.U_InventoryUoM;
                // U_Type is tested against null here, so a null model value keeps the bean's
                // existing type.
                if (phantoms.U_Type != null)
                    udo.Phantoms.U_Type = phantoms.U_Type;
                if (phantoms.U_IssueType != null)
                    udo.Phantoms.U_IssueType = phantoms.U_IssueType;
                if (phantoms.U_Remarks != null)
                    udo.Phantoms.U_Remarks = phantoms.U_Remarks;
                if (phantoms.U_ActualQty.HasValue)
                    udo.Phantoms.U_ActualQty = (double)phantoms.U_ActualQty.Value;
                if (phantoms.U_Editable != null)
                    udo.Phantoms.U_Editable = phantoms.U_Editable;
                if (phantoms.U_Revision != null)
                    udo.Phantoms.U_Revision = phantoms.U_Revision;
                if (phantoms.U_BaseLine.HasValue)
                    udo.Phantoms.U_BaseLine = phantoms.U_BaseLine.Value;
                if (phantoms.U_Origin.HasValue)
                    udo.Phantoms.U_Origin = phantoms.U_Origin.Value;
                // Copies the phantom row's user-defined fields onto the current phantom row.
                fdk.UDFsToUdo(udo.Phantoms, phantoms, true);
            }

            /// <summary>
            /// Appends one sales-order link line; the fields are copied with no check that the
            /// referenced document or line exists.
            /// </summary>
            internal void feb(ManufacturingOrderSalesOrders salesOrders)
            {
                ((IUDOChildBean)udo.SalesOrders).SetCurrentLine(((IUDOChildBean)udo.SalesOrders).Count - 1);
                // Same filled-row check as the other appenders, applied to the sales-order
                // collection.
                if ((udo.SalesOrders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.SalesOrders).Add();
                    ((IUDOChildBean)udo.SalesOrders).SetCurrentLine(((IUDOChildBean)udo.SalesOrders).Count - 1);
                }
                // U_DocEntry and U_LineNo are copied separately; when only one of them has a
                // value, the other keeps the row's current value.
                if (salesOrders.U_DocEntry.HasValue)
                    udo.SalesOrders.U_DocEntry = salesOrders.U_DocEntry.Value;
                if (salesOrders.U_DocNo != null)
                    udo.SalesOrders.U_DocNo = salesOrders.U_DocNo;
                if (salesOrders.U_LineNo.HasValue)
                    udo.SalesOrders.U_LineNo = salesOrders.U_LineNo.Value;
                if (salesOrders.U_ItemCode != null)
                    udo.SalesOrders.U_ItemCode = salesOrders.U_ItemCode;
                if (salesOrders.U_ItemName != null)
                    udo.SalesOrders.U_ItemName = salesOrders.U_ItemName;
                if (salesOrders.U_Quantity.HasValue)
                    udo.SalesOrders.U_Quantity = (double)salesOrders.U_Quantity.Value;
                if (salesOrders.U_WhsCode != null)
                    udo.SalesOrders.U_WhsCode = salesOrders.U_WhsCode;
                if (salesOrders.U_IsViaMRP.HasValue)
                    udo.SalesOrders.U_IsViaMRP = salesOrders.U_IsViaMRP.Value;
                // Passes the sales-order row to fdk.UDFsToUdo after its fixed fields.
                fdk.UDFsToUdo(udo.SalesOrders, salesOrders, true);
            }

            /// <summary>
            /// Appends one routing operation line and then rebuilds its input/output, property,
            /// relation and resource rows. The operation's own fields are written first because the
            /// nested filters compare against the current routing operation row.
            /// </summary>
            internal void fec(ManufacturingOrderRoutingOperations routingOperations)
            {
                ((IUDOChildBean)udo.RoutingOperations).SetCurrentLine(((IUDOChildBean)udo.RoutingOperations).Count - 1);
                // A filled last row makes Add create a new operation row; otherwise the blank row
                // is filled in place.
                if ((udo.RoutingOperations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.RoutingOperations).Add();
                    ((IUDOChildBean)udo.RoutingOperations).SetCurrentLine(((IUDOChildBean)udo.RoutingOperations).Count - 1);
                }
                // U_RtgOprCode is one of the three keys that fed later compares, together with the
                // bean's U_RtgCode and U_OprCode.
                if (routingOperations.U_RtgOprCode.HasValue)
                    udo.RoutingOperations.U_RtgOprCode = routingOperations.U_RtgOprCode.Value;
                if (routingOperations.U_OprCode != null)
                    udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;
                if (routingOperations.U_OprSequence.HasValue)
                    udo.RoutingOperations.U_OprSequence = routingOperations.U_OprSequence.Value;
                if (routingOperations.U_OprOverlayId.HasValue)
                    udo.RoutingOperations.U_OprOverlayId = routingOperations.U_OprOverlayId.Value;
                if (routingOperations.U_OprOverlayCode != null)
                    udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
                if (routingOperations.U_OprOverlayQty.HasValue)
                    udo.RoutingOperations.U_OprOverlayQty = routingOperations.U_OprOverlayQty.Value;
                if (routingOperations.U_Status.HasValue)
                    udo.RoutingOperations.U_Status = routingOperations.U_Status.Value;
                if (routingOperations.U_BaseLine.HasValue)
                    udo.RoutingOperations.U_BaseLine = routingOperations.U_BaseLine.Value;
                if (routingOperations.U_Remarks != null)
                    udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;
                if (routingOperations.U_Origin.HasValue)
                    udo.RoutingOperations.U_Origin = routingOperations.U_Origin.Value;
                if (routingOperations.U_TestProtocolNo != null)
                    udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
                if (routingOperations.U_QCActive.HasValue)
                    udo.RoutingOperations.U_QCActive = routingOperations.U_QCActive.Value;
                if (routingOperations.U_Rounding.HasValue)
                    udo.RoutingOperations.U_Rounding = routingOperations.U_Rounding.Value;
                if (routingOperations.U_ForceExecOrder.HasValue)
                    udo.RoutingOperations.U_ForceExecOrder = routingOperations.U_ForceExecOrder.Value;
                if (routingOperations.U_QCTestDocEntry.HasValue)
                    udo.RoutingOperations.U_QCTestDocEntry = routingOperations.U_QCTestDocEntry.Value;
                if (routingOperations.U_IgnoreYield.HasValue)
                    udo.RoutingOperations.U_IgnoreYield = routingOperations.U_IgnoreYield.Value;
                if (routingOperations.U_HasRelations.HasValue)
                    udo.RoutingOperations.U_HasRelations = routingOperations.U_HasRelations.Value;
                if (routingOperations.U_RelationType.HasValue)
                    udo.RoutingOperations.U_RelationType = routingOperations.U_RelationType.Value;
                // User-defined fields are applied before the nested rebuild starts, while the
                // cursor is still on this operation row.
                fdk.UDFsToUdo(udo.RoutingOperations, routingOperations, true);

                // A null nested list is replaced with an empty one on the caller's model, so the
                // ForEach below runs without throwing and appends nothing.
                if (routingOperations.RoutingOperationInputOutput == null)
                    routingOperations.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();
                // Childs comes from the master bean, so it can hold input/output rows of other
                // operations; the filter keeps only the rows that belong to this one.
                List<IUDOChildBean> inputOutputChilds = (udo.RoutingOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
                // WithDefauls must hold a value, because .Value throws InvalidOperationException
                // when it is null. When it is true, the existing rows are kept and the model rows
                // are added after them.
                if (!routingOperations.WithDefauls.Value)
                {
                    // Builds the positions to delete from the matching rows, projecting and
                    // ordering them through tb.eur.ezs and tb.eur.ezt.
                    var positions = inputOutputChilds
                        .Where(fdl ?? (fdl = fed))
                        .Select(tb.eur.ezs)
                        .OrderByDescending(tb.eur.ezt);
                    // Positions are visited in descending order, so deleting from the highest
                    // position first leaves the lower positions still to be deleted pointing at
                    // the same rows.
                    foreach (int position in positions)
                        ((IUDOChildBean)udo.RoutingOperationInputOutput).DelRowAtPos(position);
                }
                // Each model input/output row is appended through fee, with the delegate created
                // once and kept in fdo.
                routingOperations.RoutingOperationInputOutput.ForEach(fdo ?? (fdo = fee));

                // Same null-to-empty step for the property rows.
                if (routingOperations.RoutingOperationProperties == null)
                    routingOperations.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();
                List<IUDOChildBean> propertiesChilds = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Without defaults, this operation's existing property rows are removed before the
                // model rows are added.
                if (!routingOperations.WithDefauls.Value)
                {
                    // Matching uses feh, stored once in fdp.
                    var positions = propertiesChilds
                        .Where(fdp ?? (fdp = feh))
                        .Select(tb.eur.ezw)
                        .OrderByDescending(tb.eur.ezx);
                    foreach (int position in positions)
                        ((IUDOChildBean)udo.RoutingOperationProperties).DelRowAtPos(position);
                }
                // Appends each model property row through fei, cached in fdq.
                routingOperations.RoutingOperationProperties.ForEach(fdq ?? (fdq = fei));

                // Same null-to-empty step for the relation rows.
                if (routingOperations.RoutingOperationRelations == null)
                    routingOperations.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
                List<IUDOChildBean> relationsChilds = (udo.RoutingOperationRelations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Removes this operation's existing relation rows unless defaults are kept.
                if (!routingOperations.WithDefauls.Value)
                {
                    // The relation rows are matched by fej, which is cached in fdr.
                    var positions = relationsChilds
                        .Where(fdr ?? (fdr = fej))
                        .Select(tb.eur.ezy)
                        .OrderByDescending(tb.eur.ezz);
                    foreach (int position in positions)
                        ((IUDOChildBean)udo.RoutingOperationRelations).DelRowAtPos(position);
                }
                // Appends the model relation rows through fek, cached in fds.
                routingOperations.RoutingOperationRelations.ForEach(fds ?? (fds = fek));

                // Same null-to-empty step for the resource rows.
                if (routingOperations.RoutingOperationResources == null)
                    routingOperations.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
                List<IUDOChildBean> resourcesChilds = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Removes this operation's existing resource rows unless defaults are kept.
                if (!routingOperations.WithDefauls.Value)
                {
                    // The resource rows are matched by fel, which is cached in fdt.
                    var positions = resourcesChilds
                        .Where(fdt ?? (fdt = fel))
                        .Select(tb.eur.faa)
                        .OrderByDescending(tb.eur.fab);
                    foreach (int position in positions)
                        ((IUDOChildBean)udo.RoutingOperationResources).DelRowAtPos(position);
                }
                // Appends the model resource rows through fem, cached in fdw; this is the last
                // nested collection rebuilt for the operation.
                routingOperations.RoutingOperationResources.ForEach(fdw ?? (fdw = fem));
            }

            /// <summary>
            /// Tells whether an input/output child belongs to the routing operation currently under
            /// the cursor, by comparing all three keys. A row that matches only some of the keys is
            /// kept.
            /// </summary>
            internal bool fed(IUDOChildBean childBean)
            {
                // Every child in Childs is expected to implement the input/output interface; any
                // other child yields null, and the comparison below then throws.
                var inputOutput = childBean as IManufacturingOrderRoutingOperationInputOutput;
                // Reads the keys from the current routing operation row, so the result depends on
                // where fec left the cursor when it calls this filter.
                return inputOutput.U_RtgCode == udo.RoutingOperations.U_RtgCode
                    && inputOutput.U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode
                    && inputOutput.U_OprCode == udo.RoutingOperations.U_OprCode;
            }
        }
    }
}
