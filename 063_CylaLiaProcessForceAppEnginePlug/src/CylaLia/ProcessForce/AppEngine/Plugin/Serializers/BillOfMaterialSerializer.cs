/*
 * Copies a bill of material's routing operations from the plugin model onto the API document
 * object. Each operation carries its resources, the properties of each resource, its own
 * properties, its input/output lines and its relations. For every model operation the method
 * positions the document's operation table on a usable last row, writes that row's fields, and
 * then handles each child table in turn. Unless the model entry's WithDefauls flag is true, it
 * first deletes the document rows keyed to the current operation and then appends one row per
 * model child. Child rows copy their routing and operation keys from whichever row is current in
 * the parent table, so the parent's current line must not move while its children are written.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers
{
    namespace Serializers.BillOfMaterials
    {
        public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
        {
            /// <summary>
            /// Works in place on udo and returns nothing. value.RoutingOperations must be non-null
            /// because it is enumerated directly. An empty list leaves every table in udo as it
            /// was. Each model operation ends up as exactly one document row, and all of that
            /// operation's child rows are written before the loop moves to the next operation.
            /// </summary>
            public override void UdfsToUdo(IBillOfMaterial udo, BillOfMaterial value)
            {
                foreach (var routingOperations in value.RoutingOperations)
                {
                    //mandatory -> there is always row present, but this row will not be correct, you need call Add method and SetCurrentLine to properly reference new row, this is same. comapring to linemanager exapmple you need firstly always Add new row

                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);

                    // The Add is followed by a second SetCurrentLine because Add alone does not
                    // make the new row current. Without that second call, the field writes below
                    // would overwrite the previously filled row instead of the new one.
                    if (udo.RoutingOperations.IsRowFilled())
                    {
                        // Appends a blank row only when the current last row already holds data,
                        // so repeated calls never leave more than one trailing empty row behind.
                        udo.RoutingOperations.Add();
                        udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                    }

                    // The routing code comes from the current line of the document's Routings
                    // table, not from the model. Every child table below reads it back from this
                    // operation row, so it is written before any child filter or child write runs.
                    udo.RoutingOperations.U_RtgCode = udo.Routings.U_RtgCode;
                    // The same rule holds for every field in this method: a model field that is
                    // null leaves the document value untouched. A reused row keeps whatever it
                    // held, and a freshly added row keeps its default.
                    if (routingOperations.U_OprCode is not null)
                    {
                        udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;
                    }

                    if (routingOperations.U_OprSequence is not null)
                    {
                        // Nullable value-type fields are unwrapped with .Value only after the null
                        // test, so an unset number or enum never reaches the document as a default
                        // value.
                        udo.RoutingOperations.U_OprSequence = routingOperations.U_OprSequence.Value;
                    }

                    if (routingOperations.U_OprOverlayCode is not null)
                    {
                        udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
                    }

                    if (routingOperations.U_OprOverlayId is not null)
                    {
                        // As with the sequence number, the overlay id is written only when the
                        // model supplies one. The overlay code above and this id are set
                        // independently of each other.
                        udo.RoutingOperations.U_OprOverlayId = routingOperations.U_OprOverlayId.Value;
                    }

                    if (routingOperations.U_OprOverlayQty is not null)
                    {
                        udo.RoutingOperations.U_OprOverlayQty = routingOperations.U_OprOverlayQty.Value;
                    }

                    if (routingOperations.U_Remarks is not null)
                    {
                        udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;
                    }

                    if (routingOperations.U_IgnoreYield is not null)
                    {
                        udo.RoutingOperations.U_IgnoreYield = routingOperations.U_IgnoreYield.Value;
                    }

                    if (routingOperations.U_HasRelations is not null)
                    {
                        udo.RoutingOperations.U_HasRelations = routingOperations.U_HasRelations.Value;
                    }

                    if (routingOperations.U_TestProtocolNo is not null)
                    {
                        udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
                    }

                    if (routingOperations.U_QCActive is not null)
                    {
                        udo.RoutingOperations.U_QCActive = routingOperations.U_QCActive.Value;
                    }

                    if (routingOperations.U_Rounding is not null)
                    {
                        udo.RoutingOperations.U_Rounding = routingOperations.U_Rounding.Value;
                    }

                    if (routingOperations.U_ForceExecOrder is not null)
                    {
                        udo.RoutingOperations.U_ForceExecOrder = routingOperations.U_ForceExecOrder.Value;
                    }

                    if (routingOperations.U_RelationType is not null)
                    {
                        udo.RoutingOperations.U_RelationType = routingOperations.U_RelationType.Value;
                    }

                    if (routingOperations.U_PhantomBOMCode is not null)
                    {
                        udo.RoutingOperations.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;
                    }

                    if (routingOperations.U_BindPhantom is not null)
                    {
                        udo.RoutingOperations.U_BindPhantom = routingOperations.U_BindPhantom.Value;
                    }

                    // Runs the shared user-field copy after the fixed fields, so user fields are
                    // applied to the same current operation row. The child tables below rely on
                    // this row staying current.
                    UDFsToUdo(udo.RoutingOperations, routingOperations, true);

                    // A null child list is swapped for an empty one so the ForEach below simply
                    // runs zero times. The deletion step does not depend on this list, so with
                    // WithDefauls false a null list still clears the matching resource rows.
                    if (routingOperations.RoutingOperationResources is null)
                    {
                        routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                    }
                    //to be possible overwrite child table we need to read all data from the table
                    var childList2 = udo.RoutingOperationResources.IMasterBean.Childs;

                    // WithDefauls must hold a value here, since .Value is read directly. When it
                    // is false, existing resource rows for this routing and operation are removed
                    // before the model rows are appended. When it is true, the existing rows stay
                    // and the model rows are added after them.
                    if (!routingOperations.WithDefauls.Value)
                    {
                        //delete all previous lines
                        foreach (var i in childList2.Where(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode).Select(x => childList2.IndexOf(x)).OrderByDescending(x =>x).ToList())
                        {
                            // Indices are collected into a list and deleted from highest to
                            // lowest, so each deletion leaves the lower indices still valid. For
                            // example, matches at 1, 3 and 4 are removed as 4, 3, then 1. Deleting
                            // 1 first would shift the old row 3 to position 2, and the next
                            // deletion would hit the wrong row.
                            udo.RoutingOperationResources.DelRowAtPos(i);
                        }
                    }
                    //write again, now the table should contain the same data we read, so you can add new rows
                    routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
                    {
                        // Uses the same last-row reuse as the operation table: write into an empty
                        // trailing row, or add one when the last row is filled.
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);

                        if (udo.RoutingOperationResources.IsRowFilled())
                        {
                            udo.RoutingOperationResources.Add();
                            udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                        }

                        // Both keys are copied from the current operation row rather than from the
                        // model, which binds each resource row to the operation being processed.
                        // These keys also match the filter used for deletion above.
                        udo.RoutingOperationResources.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                        udo.RoutingOperationResources.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;

                        if (routingOperationResources.U_OprCode is not null)
                        {
                            udo.RoutingOperationResources.U_OprCode = routingOperationResources.U_OprCode;
                        }

                        if (routingOperationResources.U_RscCode is not null)
                        {
                            udo.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode;
                        }

                        if (routingOperationResources.U_IsDefault is not null)
                        {
                            // This field is assigned without .Value, so the model value is passed
                            // through as it is once it is known to be non-null.
                            udo.RoutingOperationResources.U_IsDefault = routingOperationResources.U_IsDefault;
                        }

                        if (routingOperationResources.U_MachineCode is not null)
                        {
                            udo.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode;
                        }

                        if (routingOperationResources.U_QueueTime is not null)
                        {
                            // The four time fields and the four rate fields that follow are each
                            // copied only when present. A model that sets only a run time leaves
                            // the queue, setup and stock times as they were in the row.
                            udo.RoutingOperationResources.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                        }

                        if (routingOperationResources.U_SetupTime is not null)
                        {
                            udo.RoutingOperationResources.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                        }

                        if (routingOperationResources.U_RunTime is not null)
                        {
                            udo.RoutingOperationResources.U_RunTime = routingOperationResources.U_RunTime.Value;
                        }

                        if (routingOperationResources.U_StockTime is not null)
                        {
                            udo.RoutingOperationResources.U_StockTime = routingOperationResources.U_StockTime.Value;
                        }

                        if (routingOperationResources.U_RunRate is not null)
                        {
                            udo.RoutingOperationResources.U_RunRate = routingOperationResources.U_RunRate.Value;
                        }

                        if (routingOperationResources.U_StockRate is not null)
                        {
                            udo.RoutingOperationResources.U_StockRate = routingOperationResources.U_StockRate.Value;
                        }

                        if (routingOperationResources.U_SetupRate is not null)
                        {
                            udo.RoutingOperationResources.U_SetupRate = routingOperationResources.U_SetupRate.Value;
                        }

                        if (routingOperationResources.U_QueueRate is not null)
                        {
                            udo.RoutingOperationResources.U_QueueRate = routingOperationResources.U_QueueRate.Value;
                        }

                        if (routingOperationResources.U_Remarks is not null)
                        {
                            udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                        }

                        if (routingOperationResources.U_HasCycles is not null)
                        {
                            udo.RoutingOperationResources.U_HasCycles = routingOperationResources.U_HasCycles.Value;
                        }

                        if (routingOperationResources.U_CycleCap is not null)
                        {
                            udo.RoutingOperationResources.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                        }

                        if (routingOperationResources.U_NrOfResources is not null)
                        {
                            udo.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                        }

                        if (routingOperationResources.U_IssueType is not null)
                        {
                            udo.RoutingOperationResources.U_IssueType = routingOperationResources.U_IssueType.Value;
                        }

                        if (routingOperationResources.U_Project is not null)
                        {
                            udo.RoutingOperationResources.U_Project = routingOperationResources.U_Project;
                        }

                        // The five cost-distribution codes are copied one by one, each under its
                        // own null test, so a model may set any subset of them.
                        if (routingOperationResources.U_OcrCode is not null)
                        {
                            udo.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode;
                        }

                        if (routingOperationResources.U_OcrCode2 is not null)
                        {
                            udo.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                        }

                        if (routingOperationResources.U_OcrCode3 is not null)
                        {
                            udo.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                        }

                        if (routingOperationResources.U_OcrCode4 is not null)
                        {
                            udo.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                        }

                        if (routingOperationResources.U_OcrCode5 is not null)
                        {
                            udo.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                        }

                        // User fields for the resource are copied while the resource row is still
                        // current. The nested property rows below take their keys from this row.
                        UDFsToUdo(udo.RoutingOperationResources, routingOperationResources, true);

                        // Same null-to-empty swap as for the resource list. Rows are deleted per
                        // resource whenever that resource's WithDefauls is false, even if the
                        // model lists no properties.
                        if (routingOperationResources.RoutingsOperationResourceProperties is null)
                        {
                            routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                        }

                        //to be possible overwrite child table we need to read all data from the table
                        var childList3 = udo.RoutingsOperationResourceProperties.IMasterBean.Childs;

                        // This deletion runs once for each model resource, keyed on routing,
                        // operation and the resource row's U_RtgOprRscCode. Only the properties of
                        // the resource just written are cleared, not those of its sibling
                        // resources.
                        if (!routingOperationResources.WithDefauls.Value)
                        {
                            //delete all previous lines
                            foreach (var i in childList3.Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode).Select(x => childList3.IndexOf(x)).OrderByDescending(x => x).ToList())
                            {
                                // Deletion runs from the highest index down for the same reason as
                                // in the resource table, so the remaining collected indices still
                                // point at the intended rows.
                                udo.RoutingsOperationResourceProperties.DelRowAtPos(i);
                            }
                        }

                        //write again, now the table should contain the same data we read, so you can add new rows
                        routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                        {
                            // Same last-row reuse again, applied to the resource-properties table.
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);

                            if (udo.RoutingsOperationResourceProperties.IsRowFilled())
                            {
                                udo.RoutingsOperationResourceProperties.Add();
                                udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                            }

                            // Three keys are copied from the current resource row: routing code,
                            // operation code and the resource row's own code. The third key is
                            // read from U_RtgOprRscCode on the resource row but stored as
                            // U_RtOpRscCode here, which is the field the deletion filter compares.
                            udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                            udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                            udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;

                            if (routingsOperationResourceProperties.U_PrpCode is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                            }

                            if (routingsOperationResourceProperties.U_OprCode is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                            }

                            // The condition type and both bound values are copied independently,
                            // so a model may supply only a lower value and leave the upper bound
                            // unchanged.
                            if (routingsOperationResourceProperties.U_PrpConType is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConType = routingsOperationResourceProperties.U_PrpConType.Value;
                            }

                            if (routingsOperationResourceProperties.U_PrpConValue is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                            }

                            if (routingsOperationResourceProperties.U_PrpConValueTo is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                            }

                            if (routingsOperationResourceProperties.U_UnitOfMeasure is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                            }

                            if (routingsOperationResourceProperties.U_WordCode is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                            }

                            if (routingsOperationResourceProperties.U_Remarks is not null)
                            {
                                udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                            }

                            // The closing of this lambda ends one resource. The operation row is
                            // still current, because only the resource tables moved their current
                            // lines.
                            UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
                        });
                    });

                    // Operation properties are handled after all resources. The operation row set
                    // at the start of the pass is still current, so the keys read below are the
                    // same ones the resources used.
                    if (routingOperations.RoutingOperationProperties is null)
                    {
                        routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                    }

                    //to be possible overwrite child table we need to read all data from the table
                    var childList1 = udo.RoutingOperationProperties.IMasterBean.Childs;

                    // Same WithDefauls rule as for resources: false clears this operation's
                    // property rows by routing and operation code before the model rows are
                    // appended.
                    if (!routingOperations.WithDefauls.Value)
                    {
                        //delete all previous lines
                        foreach (var i in childList1.Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode).Select(x => childList1.IndexOf(x)).OrderByDescending(x => x).ToList())
                        {
                            // Removes rows from highest index to lowest so that earlier positions
                            // in the collected list are not shifted.
                            udo.RoutingOperationProperties.DelRowAtPos(i);
                        }
                    }

                    //write again, now the table should contain the same data we read, so you can add new rows
                    routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                    {
                        // Property rows use the same last-row reuse as every other table in this
                        // method.
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);

                        if (udo.RoutingOperationProperties.IsRowFilled())
                        {
                            udo.RoutingOperationProperties.Add();
                            udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                        }

                        // Keys come from the current operation row, so each property row matches
                        // the filter used in the deletion step above.
                        udo.RoutingOperationProperties.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                        udo.RoutingOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;

                        if (routingOperationProperties.U_OprCode is not null)
                        {
                            udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                        }

                        if (routingOperationProperties.U_PrpCode is not null)
                        {
                            udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                        }

                        if (routingOperationProperties.U_PrpConType is not null)
                        {
                            udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                        }

                        if (routingOperationProperties.U_PrpConValue is not null)
                        {
                            udo.RoutingOperationProperties.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
                        }

                        if (routingOperationProperties.U_PrpConValueTo is not null)
                        {
                            udo.RoutingOperationProperties.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
                        }

                        if (routingOperationProperties.U_UnitOfMeasure is not null)
                        {
                            udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                        }

                        if (routingOperationProperties.U_WordCode is not null)
                        {
                            udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                        }

                        if (routingOperationProperties.U_Remarks is not null)
                        {
                            udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                        }

                        // Copies the property row's user fields with the same flag the operation
                        // and resource rows use.
                        UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
                    });

                    // Same null-to-empty swap for the input/output list, so the ForEach below is
                    // safe to call.
                    if (routingOperations.RoutingsOperationInputOutput is null)
                    {
                        routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                    }
                    //to be possible overwrite child table we need to read all data from the table
                    var childList = udo.RoutingsOperationInputOutput.IMasterBean.Childs;

                    // This filter matches on three keys, adding OprCode to routing and operation
                    // code. A document row whose OprCode differs from the current operation row's
                    // value is kept even if its routing and operation codes match.
                    if (!routingOperations.WithDefauls.Value)
                    {
                        //delete all previous lines
                        foreach (var i in childList.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udo.RoutingOperations.U_OprCode).Select(x => childList.IndexOf(x)).OrderByDescending(x => x).ToList())
                        {
                            // Descending deletion again, for the same index-shift reason as the
                            // other tables.
                            udo.RoutingsOperationInputOutput.DelRowAtPos(i);
                        }
                    }
                    //write again, now the table should contain the same data we read, so you can add new rows
                    routingOperations.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
                    {
                        // Input/output rows use the same last-row reuse.
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);

                        if (udo.RoutingsOperationInputOutput.IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutput.Add();
                            udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                        }

                        // All three keys come from the current operation row. They match the three
                        // fields the deletion filter compares, so a later call with WithDefauls
                        // false can find and remove these rows.
                        udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                        udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                        udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;

                        if (routingsOperationInputOutput.U_PrjCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_PrjCode = routingsOperationInputOutput.U_PrjCode;
                        }

                        if (routingsOperationInputOutput.U_RscCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_RscCode = routingsOperationInputOutput.U_RscCode;
                        }

                        if (routingsOperationInputOutput.U_ItemCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                        }

                        if (routingsOperationInputOutput.U_WhsCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_WhsCode = routingsOperationInputOutput.U_WhsCode;
                        }

                        // Quantity, yield and scrap are each copied only when present. A model
                        // line that sets only a quantity leaves the yield and scrap values in the
                        // row as they were.
                        if (routingsOperationInputOutput.U_Qty is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_Qty = routingsOperationInputOutput.U_Qty.Value;
                        }

                        if (routingsOperationInputOutput.U_Yield is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_Yield = routingsOperationInputOutput.U_Yield.Value;
                        }

                        if (routingsOperationInputOutput.U_UnitOfMeasure is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_UnitOfMeasure = routingsOperationInputOutput.U_UnitOfMeasure;
                        }

                        if (routingsOperationInputOutput.U_ItemType is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_ItemType = routingsOperationInputOutput.U_ItemType.Value;
                        }

                        if (routingsOperationInputOutput.U_Scrap is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_Scrap = routingsOperationInputOutput.U_Scrap.Value;
                        }

                        if (routingsOperationInputOutput.U_ScrapCause is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_ScrapCause = routingsOperationInputOutput.U_ScrapCause;
                        }

                        if (routingsOperationInputOutput.U_OcrCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_OcrCode = routingsOperationInputOutput.U_OcrCode;
                        }

                        if (routingsOperationInputOutput.U_OcrCode2 is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_OcrCode2 = routingsOperationInputOutput.U_OcrCode2;
                        }

                        if (routingsOperationInputOutput.U_OcrCode3 is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_OcrCode3 = routingsOperationInputOutput.U_OcrCode3;
                        }

                        if (routingsOperationInputOutput.U_OcrCode4 is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_OcrCode4 = routingsOperationInputOutput.U_OcrCode4;
                        }

                        if (routingsOperationInputOutput.U_OcrCode5 is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_OcrCode5 = routingsOperationInputOutput.U_OcrCode5;
                        }

                        // Issue method, phantom order code and line id, and default pack quantity
                        // each follow the same per-field null rule.
                        if (routingsOperationInputOutput.U_IssueMethod is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_IssueMethod = routingsOperationInputOutput.U_IssueMethod.Value;
                        }

                        if (routingsOperationInputOutput.U_PhantomOrderCode is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_PhantomOrderCode = routingsOperationInputOutput.U_PhantomOrderCode;
                        }

                        if (routingsOperationInputOutput.U_PhantomOrderLineId is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_PhantomOrderLineId = routingsOperationInputOutput.U_PhantomOrderLineId.Value;
                        }

                        if (routingsOperationInputOutput.U_DefaultPackQty is not null)
                        {
                            udo.RoutingsOperationInputOutput.U_DefaultPackQty = routingsOperationInputOutput.U_DefaultPackQty.Value;
                        }

                        // Unlike the operation, resource and property rows, this call passes no
                        // third argument. The helper's default for that parameter applies here and
                        // for relations.
                        UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput);
                    });

                    // Relations are the last child table processed for each operation. When the
                    // model leaves this list null, an empty list is used instead.
                    if (routingOperations.RoutingsOperationRelation is null)
                    {
                        routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                    }
                    //to be possible overwrite child table we need to read all data from the table
                    var childList11 = udo.RoutingsOperationRelation.IMasterBean.Childs;

                    // Relation rows for this routing and operation are cleared only when
                    // WithDefauls is false. This is the same flag that controls the other three
                    // operation-level child tables, so they are all either rebuilt or appended to
                    // together.
                    if (!routingOperations.WithDefauls.Value)
                    {
                        //delete all previous lines
                        foreach (var i in childList11.Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode).Select(x => childList11.IndexOf(x)).OrderByDescending(x => x).ToList())
                        {
                            // Rows are removed from the highest index down, so the remaining
                            // collected indices still point at the matching relation rows.
                            udo.RoutingsOperationRelation.DelRowAtPos(i);
                        }
                    }
                    //write again, now the table should contain the same data we read, so you can add new rows
                    routingOperations.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
                    {
                        // Relation rows reuse an empty trailing row or add a new one, like every
                        // other table here.
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);

                        if (udo.RoutingsOperationRelation.IsRowFilled())
                        {
                            udo.RoutingsOperationRelation.Add();
                            udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                        }

                        // Routing and operation keys are copied from the current operation row,
                        // matching the deletion filter above.
                        udo.RoutingsOperationRelation.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                        udo.RoutingsOperationRelation.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;

                        // The two related-operation codes are copied separately, each only when
                        // the model provides it.
                        if (routingsOperationRelation.U_RelOpr1 is not null)
                        {
                            udo.RoutingsOperationRelation.U_RelOpr1 = routingsOperationRelation.U_RelOpr1;
                        }

                        if (routingsOperationRelation.U_RelOpr2 is not null)
                        {
                            udo.RoutingsOperationRelation.U_RelOpr2 = routingsOperationRelation.U_RelOpr2;
                        }

                        if (routingsOperationRelation.U_RelType is not null)
                        {
                            udo.RoutingsOperationRelation.U_RelType = routingsOperationRelation.U_RelType.Value;
                        }

                        // After relations the loop moves to the next model operation. That pass
                        // repositions the operation table on its last row before any child table
                        // is touched again.
                        UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation);
                    });
                }
            }
        }
    }
}
