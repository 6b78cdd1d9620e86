/*
 * Copies bill-of-materials routing data between plain model objects and their UDO interfaces in
 * both directions: each UdoChildToUDO writes a model into a UDO row, and each UdoToUdoChild reads
 * a UDO row back into a model. When writing, a null or empty model value leaves the target field
 * as it is, so a caller can send only the fields it wants changed; when reading, every field is
 * copied. Rows in nested collections are either appended, reusing an empty last row first, or
 * found among existing rows by U_LineNum. The two nested scope classes work on a parent UDO they
 * hold, and the per-collection serializers handle one row type each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
  public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
  {
        private sealed partial class InputOutputPropertiesScope
        {
            /// <summary>
            /// Writes one input/output property entry into
            /// jap.izv.udo.RoutingsOperationInputOutputProperties: a U_LineNum of 0 creates or
            /// reuses a row, and any other value must match an existing row. The three key codes
            /// are taken from routingsOperationInputOutputItem, and the optional fields come from
            /// the entry.
            /// </summary>
            internal void ApplyInputOutputProperties(BillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputProperties)
            {
                // Every branch below either assigns this variable or throws, so the field writes
                // further down never run against null.
                IBillOfMaterialRoutingOperationInputOutputProperties childBillOfMaterialRoutingOperationInputOutputProperties = null;

                // A U_LineNum of 0 marks an entry with no existing row, so it goes to the end of
                // the collection rather than being looked up.
                if (routingsOperationInputOutputProperties.U_LineNum == 0)
                {
                    // Move to the last row so that IsRowFilled below tests that row. An empty
                    // trailing row is reused rather than left blank behind a new one.
                    jap.izv.udo.RoutingsOperationInputOutputProperties.SetCurrentLine(jap.izv.udo.RoutingsOperationInputOutputProperties.Count - 1);

                    // Example: with Count 3 and row 2 filled, Add makes Count 4 and the cursor
                    // moves to row 3. With row 2 empty, the cursor stays on row 2 and that row is
                    // overwritten.
                    if ((jap.izv.udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        jap.izv.udo.RoutingsOperationInputOutputProperties.Add();
                        jap.izv.udo.RoutingsOperationInputOutputProperties.SetCurrentLine(jap.izv.udo.RoutingsOperationInputOutputProperties.Count - 1);
                    }

                    // The collection object itself stands for the row here: after SetCurrentLine,
                    // writes through it land on the selected line.
                    childBillOfMaterialRoutingOperationInputOutputProperties = jap.izv.udo.RoutingsOperationInputOutputProperties;
                }
                else
                {
                    // Searches the child list for the first row whose U_LineNum equals the
                    // entry's. If two rows share the number, only the first one is updated.
                    childBillOfMaterialRoutingOperationInputOutputProperties = routingsOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;

                    if (childBillOfMaterialRoutingOperationInputOutputProperties == null)
                    {
                        // Example: an entry with U_LineNum 7 and no row numbered 7 throws
                        // NotFoundException carrying the field path and the text "7". Nothing in
                        // this entry has been written at that point.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum", $"{routingsOperationInputOutputProperties.U_LineNum}");
                    }
                }

                // The three key codes are always overwritten from
                // routingsOperationInputOutputItem, even on an existing row, so the row stays tied
                // to its parent item whatever the entry carries.
                childBillOfMaterialRoutingOperationInputOutputProperties.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;

                childBillOfMaterialRoutingOperationInputOutputProperties.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;

                childBillOfMaterialRoutingOperationInputOutputProperties.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;

                // From here on, each null string means "keep the current value". Only non-null
                // values overwrite the row.
                if (routingsOperationInputOutputProperties.U_PrpCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                }

                if (routingsOperationInputOutputProperties.U_OprCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                }

                // Nullable numeric fields follow the same rule through HasValue. A missing
                // condition type leaves the stored one unchanged.
                if (routingsOperationInputOutputProperties.U_PrpConType.HasValue)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value;
                }

                if (routingsOperationInputOutputProperties.U_PrpConValue.HasValue)
                {
                    // The cast unwraps the nullable value once HasValue has been checked.
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConValue = (double)(routingsOperationInputOutputProperties.U_PrpConValue);
                }

                if (routingsOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConValueTo = (double)(routingsOperationInputOutputProperties.U_PrpConValueTo);
                }

                if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                }

                if (routingsOperationInputOutputProperties.U_WordCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                }

                if (routingsOperationInputOutputProperties.U_Remarks != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                }

                // User-defined fields are applied last, after the fixed fields, through
                // jap.izv.izr with the extra flag set to true.
                jap.izv.izr.UDFsToUdo(childBillOfMaterialRoutingOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
            }
        }

        private sealed partial class RoutingOperationsScope
        {
            /// <summary>
            /// Shared state for the methods below: the routing whose operations are written, the
            /// parent UDO holding the collections, and the serializer used for user-defined fields.
            /// All three must be set before any method is called.
            /// </summary>
            public IBillOfMaterialRouting udoChild;
            public IBillOfMaterial udo;
            public BillOfMaterialRoutingSerializer serializer;

            /// <summary>
            /// Matches operation rows that belong to the routing held in udoChild by comparing
            /// U_RtgCode. Each child must implement IBillOfMaterialRoutingOperations; otherwise the
            /// as-cast yields null and the member access throws.
            /// </summary>
            internal bool IsOperationOfRouting(IUDOChildBean childBean) => 
                (childBean as IBillOfMaterialRoutingOperations).U_RtgCode == udoChild.U_RtgCode;

            /// <summary>
            /// Adds one operation to udo.RoutingOperations, filling an empty last row if there is
            /// one. It copies the operation's values, then rebuilds four dependent collections in a
            /// fixed order: resources, properties, input/output and relations. Unless WithDefauls
            /// is true, existing rows picked out by jet, jex, jez and jfd are deleted before each
            /// collection's entries are handed to jeu, jey, jfa and jfe.
            /// </summary>
            internal void ApplyRoutingOperation(BillOfMaterialRoutingOperations routingOperations)
            {
                // Same reuse-or-append step as for input/output properties. A filled last row gets
                // a fresh row after it, and an empty one is written in place.
                this.udo.RoutingOperations.SetCurrentLine(this.udo.RoutingOperations.Count - 1);
                if ((this.udo.RoutingOperations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    this.udo.RoutingOperations.Add();
                    this.udo.RoutingOperations.SetCurrentLine(this.udo.RoutingOperations.Count - 1);
                }
                // U_RtgCode comes from the held routing, not from routingOperations, so every
                // operation added here belongs to that routing.
                this.udo.RoutingOperations.U_RtgCode = udoChild.U_RtgCode;
                if (routingOperations.U_OprCode != null)
                {
                    this.udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;
                }
                // One nullable local is reused for each int field. A missing value skips the write
                // and keeps whatever the row already holds.
                int? intValue = routingOperations.U_OprSequence;
                if (intValue.HasValue)
                {
                    this.udo.RoutingOperations.U_OprSequence = intValue.Value;
                }
                if (routingOperations.U_OprOverlayCode != null)
                {
                    this.udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
                }
                intValue = routingOperations.U_OprOverlayId;
                if (intValue.HasValue)
                {
                    this.udo.RoutingOperations.U_OprOverlayId = intValue.Value;
                }
                // The overlay quantity is copied only when present. The cast keeps the value as a
                // double.
                double? doubleValue = routingOperations.U_OprOverlayQty;
                if (doubleValue.HasValue)
                {
                    this.udo.RoutingOperations.U_OprOverlayQty = (double) doubleValue.Value;
                }
                if (routingOperations.U_Remarks != null)
                {
                    this.udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;
                }
                // The five yes/no flags share this local, and each flag is copied only when the
                // model sets it.
                Enums.YesNoType? yesNoValue = routingOperations.U_IgnoreYield;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_IgnoreYield = yesNoValue.Value;
                }
                yesNoValue = routingOperations.U_HasRelations;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_HasRelations = yesNoValue.Value;
                }
                if (routingOperations.U_TestProtocolNo != null)
                {
                    this.udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
                }
                yesNoValue = routingOperations.U_QCActive;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_QCActive = yesNoValue.Value;
                }
                yesNoValue = routingOperations.U_Rounding;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_Rounding = yesNoValue.Value;
                }
                yesNoValue = routingOperations.U_ForceExecOrder;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_ForceExecOrder = yesNoValue.Value;
                }
                // The relation type follows the same rule: null leaves the row's current type.
                Enums.OperationRelationType? relationType = routingOperations.U_RelationType;
                if (relationType.HasValue)
                {
                    this.udo.RoutingOperations.U_RelationType = relationType.Value;
                }
                if (routingOperations.U_PhantomBOMCode != null)
                {
                    this.udo.RoutingOperations.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;
                }
                yesNoValue = routingOperations.U_BindPhantom;
                if (yesNoValue.HasValue)
                {
                    this.udo.RoutingOperations.U_BindPhantom = yesNoValue.Value;
                }
                // User-defined fields on the operation are applied after all fixed fields, through
                // the held serializer with the flag set to true.
                this.serializer.UDFsToUdo(this.udo.RoutingOperations, routingOperations, true);
                // The null list is replaced by an empty one so the ForEach below cannot fail. This
                // also changes the caller's model object.
                if (routingOperations.RoutingOperationResources == null)
                {
                    routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                }
                // This is the full child list of the resources collection on the parent UDO, not
                // only the rows of this operation. jet decides which of them are removed.
                List<IUDOChildBean> childs = ((IAdvancedUDOChildBean) this.udo.RoutingOperationResources).IMasterBean.Childs;
                // WithDefauls must carry a value: reading .Value on an empty nullable throws
                // InvalidOperationException. When it is false, existing rows matched by jet are
                // cleared before the new entries are written.
                bool? withDefauls = routingOperations.WithDefauls;
                if(! withDefauls.Value)
                {
                    // Positions are deleted from highest to lowest, so removing one row does not
                    // move rows still waiting to be removed. Example: matches at 1, 4 and 2 are
                    // deleted as 4, 2, 1.
                    foreach (int position in (from i in childs where jet(i) select ((IAdvancedUDOChildBean) i).CurrentPosition).OrderByDescending<int, int>(pos => pos))
                    {
                        this.udo.RoutingOperationResources.DelRowAtPos(position);
                    }
                }
                // Deletion runs before this step, so rows written by jeu are not among those just
                // scanned for removal.
                routingOperations.RoutingOperationResources.ForEach(jeu);
                // Same pattern for operation properties: a null list becomes empty, then existing
                // matches of jex are cleared when WithDefauls is false.
                if (routingOperations.RoutingOperationProperties == null)
                {
                    routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                }
                List<IUDOChildBean> propertyChilds = ((IAdvancedUDOChildBean) this.udo.RoutingOperationProperties).IMasterBean.Childs;
                withDefauls = routingOperations.WithDefauls;
                if(! withDefauls.Value)
                {
                    // Positions are again taken in descending order, for the same reason as with
                    // the resources.
                    foreach (int position in (from i in propertyChilds where jex(i) select ((IAdvancedUDOChildBean) i).CurrentPosition).OrderByDescending<int, int>(pos => pos))
                    {
                        this.udo.RoutingOperationProperties.DelRowAtPos(position);
                    }
                }
                // Each property entry is passed to jey after any clearing is done.
                routingOperations.RoutingOperationProperties.ForEach(jey);
                // Same pattern for input/output rows, with jez selecting the rows to delete and
                // jfa writing the entries.
                if (routingOperations.RoutingsOperationInputOutput == null)
                {
                    routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                }
                List<IUDOChildBean> childBeans = ((IAdvancedUDOChildBean) this.udo.RoutingsOperationInputOutput).IMasterBean.Childs;
                withDefauls = routingOperations.WithDefauls;
                // WithDefauls is read again here. It is the same model value, so all four
                // collections are either cleared or kept together.
                if(! withDefauls.Value)
                {
                    foreach (int position in (from i in childBeans where jez(i) select ((IAdvancedUDOChildBean) i).CurrentPosition).OrderByDescending<int, int>(pos => pos))
                    {
                        this.udo.RoutingsOperationInputOutput.DelRowAtPos(position);
                    }
                }
                routingOperations.RoutingsOperationInputOutput.ForEach(jfa);
                // Relations come last, with jfd selecting the rows to delete and jfe applying each
                // entry.
                if (routingOperations.RoutingsOperationRelation == null)
                {
                    routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                }
                List<IUDOChildBean> relationChilds = ((IAdvancedUDOChildBean) this.udo.RoutingsOperationRelation).IMasterBean.Childs;
                withDefauls = routingOperations.WithDefauls;
                if(! withDefauls.Value)
                {
                    // Descending order keeps the remaining relation positions valid while rows are
                    // deleted.
                    foreach (int position in (from i in relationChilds where jfd(i) select ((IAdvancedUDOChildBean) i).CurrentPosition).OrderByDescending<int, int>(pos => pos))
                    {
                        this.udo.RoutingsOperationRelation.DelRowAtPos(position);
                    }
                }
                routingOperations.RoutingsOperationRelation.ForEach(jfe);
            }
        }

        /// <summary>
        /// Writes routing-level values onto the UDO. Each optional field is set only when the model
        /// holds a value, so a partial model updates only the fields it carries.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRouting udoChild, IBillOfMaterialRouting udo)
        {
            // The routing code is assigned without a null check, unlike the optional fields below.
            udo.U_RtgCode = udoChild.U_RtgCode;

            if (udoChild.U_QtyPerBOM != null)
            {
                // Nullable numbers are unwrapped with explicit casts once the null check has
                // passed.
                udo.U_QtyPerBOM = (double)(udoChild.U_QtyPerBOM);
            }

            if (udoChild.U_BatchQuantity != null)
            {
                udo.U_BatchQuantity = (double)(udoChild.U_BatchQuantity);
            }

            if (udoChild.U_BOMStep != null)
            {
                udo.U_BOMStep = (int)(udoChild.U_BOMStep);
            }

            if (udoChild.U_Remarks != null)
            {
                udo.U_Remarks = udoChild.U_Remarks;
            }

            if (udoChild.U_Description != null)
            {
                udo.U_Description = udoChild.U_Description;
            }

            // The status value is cast to the UDO's status enum type once it is known to be
            // non-null.
            if (udoChild.U_Status != null)
            {
                udo.U_Status = (Enums.BillOfMaterialStatus)(udoChild.U_Status);
            }

            if (udoChild.U_IssueMethod != null)
            {
                // The issue method is stored on the UDO as an int.
                udo.U_IssueMethod = (int)(udoChild.U_IssueMethod);
            }

            if (udoChild.U_AutoSpool != null)
            {
                udo.U_AutoSpool = udoChild.U_AutoSpool;
            }

            if (udoChild.U_Imposition != null)
            {
                udo.U_Imposition = udoChild.U_Imposition;
            }

            // Both validity dates are copied only when set, so an existing date range stays unless
            // the model replaces it.
            if (udoChild.U_FromDate != null)
            {
                udo.U_FromDate = (DateTime)(udoChild.U_FromDate);
            }

            if (udoChild.U_ToDate != null)
            {
                udo.U_ToDate = (DateTime)(udoChild.U_ToDate);
            }

            if (udoChild.U_AccessInventory != null)
            {
                // Yes/no flags are unwrapped into the non-nullable enum the UDO property expects.
                udo.U_AccessInventory = (Enums.YesNoType)(udoChild.U_AccessInventory);
            }

            if (udoChild.U_DefaultIssueMethod != null)
            {
                udo.U_DefaultIssueMethod = (int)(udoChild.U_DefaultIssueMethod);
            }

            if (udoChild.U_GoodIssueQty != null)
            {
                udo.U_GoodIssueQty = udoChild.U_GoodIssueQty;
            }

            if (udoChild.U_UsePlanningVersions != null)
            {
                udo.U_UsePlanningVersions = (Enums.YesNoType)(udoChild.U_UsePlanningVersions);
            }

            if (udoChild.U_FromBatchQuantity != null)
            {
                udo.U_FromBatchQuantity = (double)(udoChild.U_FromBatchQuantity);
            }

            if (udoChild.U_ToBatchQuantity != null)
            {
                udo.U_ToBatchQuantity = (double)(udoChild.U_ToBatchQuantity);
            }

            if (udoChild.U_RouteRecalcType != null)
            {
                udo.U_RouteRecalcType = (int)(udoChild.U_RouteRecalcType);
            }

            if (udoChild.U_AllowDSRDifferentScrap != null)
            {
                udo.U_AllowDSRDifferentScrap = (Enums.YesNoType)(udoChild.U_AllowDSRDifferentScrap);
            }

            // User-defined fields are copied after the fixed fields, through the base serializer.
            UDFsToUdo(udo, udoChild);
        }

        /// <summary>
        /// Reads every routing field from the UDO into the model with no null checks, so the model
        /// ends up as a full snapshot of the row.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRouting udo, BillOfMaterialRouting udoChild)
        {
            udoChild.U_RtgCode = udo.U_RtgCode;

            udoChild.U_QtyPerBOM = udo.U_QtyPerBOM;

            udoChild.U_BatchQuantity = udo.U_BatchQuantity;

            udoChild.U_BOMStep = udo.U_BOMStep;

            udoChild.U_Remarks = udo.U_Remarks;

            udoChild.U_Description = udo.U_Description;

            // Enum values are widened to nullable enums to fit the model's optional properties.
            udoChild.U_Status = (Enums.BillOfMaterialStatus?)udo.U_Status;

            udoChild.U_IssueMethod = udo.U_IssueMethod;

            udoChild.U_AutoSpool = udo.U_AutoSpool;

            udoChild.U_Imposition = udo.U_Imposition;

            udoChild.U_FromDate = udo.U_FromDate;

            udoChild.U_ToDate = udo.U_ToDate;

            udoChild.U_AccessInventory = (Enums.YesNoType?)udo.U_AccessInventory;

            udoChild.U_DefaultIssueMethod = udo.U_DefaultIssueMethod;

            udoChild.U_GoodIssueQty = udo.U_GoodIssueQty;

            udoChild.U_UsePlanningVersions = (Enums.YesNoType?)udo.U_UsePlanningVersions;

            udoChild.U_FromBatchQuantity = udo.U_FromBatchQuantity;

            udoChild.U_ToBatchQuantity = udo.U_ToBatchQuantity;

            udoChild.U_RouteRecalcType = udo.U_RouteRecalcType;

            udoChild.U_AllowDSRDifferentScrap = (Enums.YesNoType?)udo.U_AllowDSRDifferentScrap;

            // User-defined fields are read last, matching the write direction.
            UDFsToUdoChild(udo, udoChild);
        }
    }

    /// <summary>
    /// Serializes one routing operation row on its own. It uses the same partial-update rule as the
    /// nested operations scope, but adds no rows and touches no child collections.
    /// </summary>
    public class BillOfMaterialRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperations, IBillOfMaterialRoutingOperations>
    {
        /// <summary>
        /// Copies an operation model onto a UDO row that the caller has already positioned. Null
        /// model values leave the row's fields unchanged.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRoutingOperations udoChild, IBillOfMaterialRoutingOperations udo)
        {
            // The routing code is always written, even when null, because it keys the row to its
            // routing.
            udo.U_RtgCode = udoChild.U_RtgCode;

            if (udoChild.U_OprCode != null)
            {
                udo.U_OprCode = udoChild.U_OprCode;
            }

            if (udoChild.U_OprSequence != null)
            {
                // The operation sequence is stored on the UDO as an int.
                udo.U_OprSequence = (int)(udoChild.U_OprSequence);
            }

            if (udoChild.U_OprOverlayCode != null)
            {
                udo.U_OprOverlayCode = udoChild.U_OprOverlayCode;
            }

            if (udoChild.U_OprOverlayId != null)
            {
                udo.U_OprOverlayId = (int)(udoChild.U_OprOverlayId);
            }

            if (udoChild.U_OprOverlayQty != null)
            {
                udo.U_OprOverlayQty = (double)(udoChild.U_OprOverlayQty);
            }

            if (udoChild.U_Remarks != null)
            {
                udo.U_Remarks = udoChild.U_Remarks;
            }

            if (udoChild.U_IgnoreYield != null)
            {
                // Each yes/no flag is cast from its nullable model form only after the null check.
                udo.U_IgnoreYield = (Enums.YesNoType)(udoChild.U_IgnoreYield);
            }

            if (udoChild.U_HasRelations != null)
            {
                udo.U_HasRelations = (Enums.YesNoType)(udoChild.U_HasRelations);
            }

            if (udoChild.U_TestProtocolNo != null)
            {
                udo.U_TestProtocolNo = udoChild.U_TestProtocolNo;
            }

            if (udoChild.U_QCActive != null)
            {
                udo.U_QCActive = (Enums.YesNoType)(udoChild.U_QCActive);
            }

            if (udoChild.U_Rounding != null)
            {
                udo.U_Rounding = (Enums.YesNoType)(udoChild.U_Rounding);
            }

            if (udoChild.U_ForceExecOrder != null)
            {
                udo.U_ForceExecOrder = (Enums.YesNoType)(udoChild.U_ForceExecOrder);
            }

            if (udoChild.U_RelationType != null)
            {
                udo.U_RelationType = (Enums.OperationRelationType)(udoChild.U_RelationType);
            }

            if (udoChild.U_PhantomBOMCode != null)
            {
                udo.U_PhantomBOMCode = udoChild.U_PhantomBOMCode;
            }

            if (udoChild.U_BindPhantom != null)
            {
                udo.U_BindPhantom = (Enums.YesNoType)(udoChild.U_BindPhantom);
            }

            // User-defined fields are applied once all fixed fields are set.
            UDFsToUdo(udo, udoChild);
        }

        /// <summary>
        /// Reads every operation field from the UDO into the model with no filtering.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRoutingOperations udo, BillOfMaterialRoutingOperations udoChild)
        {
            // Codes and numbers are copied directly, and enum fields are converted to their
            // nullable forms below.
            udoChild.U_RtgCode = udo.U_RtgCode;

            udoChild.U_OprCode = udo.U_OprCode;

            udoChild.U_OprSequence = udo.U_OprSequence;

            udoChild.U_OprOverlayCode = udo.U_OprOverlayCode;

            udoChild.U_OprOverlayId = udo.U_OprOverlayId;

            udoChild.U_OprOverlayQty = udo.U_OprOverlayQty;

            udoChild.U_Remarks = udo.U_Remarks;

            udoChild.U_IgnoreYield = (Enums.YesNoType?)udo.U_IgnoreYield;

            udoChild.U_HasRelations = (Enums.YesNoType?)udo.U_HasRelations;

            udoChild.U_TestProtocolNo = udo.U_TestProtocolNo;

            udoChild.U_QCActive = (Enums.YesNoType?)udo.U_QCActive;

            udoChild.U_Rounding = (Enums.YesNoType?)udo.U_Rounding;

            udoChild.U_ForceExecOrder = (Enums.YesNoType?)udo.U_ForceExecOrder;

            udoChild.U_RelationType = (Enums.OperationRelationType?)udo.U_RelationType;

            udoChild.U_PhantomBOMCode = udo.U_PhantomBOMCode;

            udoChild.U_BindPhantom = (Enums.YesNoType?)udo.U_BindPhantom;

            // User-defined fields are read last.
            UDFsToUdoChild(udo, udoChild);
        }
    }

    /// <summary>
    /// Serializes one resource row under a routing operation.
    /// </summary>
    public class BillOfMaterialRoutingOperationResourcesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperationResources>
    {
        /// <summary>
        /// The four key fields are always written. The eleven numeric and flag fields are written
        /// only when the model supplies them.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRoutingOperationResources udoChild, IBillOfMaterialRoutingOperationResources udo)
        {
            // Routing code, operation code, resource code and U_RRType are copied even when null,
            // so the row always reflects the model's keys.
            udo.U_RtgCode = udoChild.U_RtgCode;

            udo.U_RtgOprCode = udoChild.U_RtgOprCode;

            udo.U_RsrCode = udoChild.U_RsrCode;

            udo.U_RRType = udoChild.U_RRType;

            if (udoChild.U_Quantity != null)
            {
                // Each quantity, duration, cost and factor value is cast to double once it is
                // known to be present.
                udo.U_Quantity = (double)(udoChild.U_Quantity);
            }

            if (udoChild.U_Duration != null)
            {
                udo.U_Duration = (double)(udoChild.U_Duration);
            }

            if (udoChild.U_StdCost != null)
            {
                udo.U_StdCost = (double)(udoChild.U_StdCost);
            }

            if (udoChild.U_SetupCost != null)
            {
                udo.U_SetupCost = (double)(udoChild.U_SetupCost);
            }

            if (udoChild.U_UnitCost != null)
            {
                udo.U_UnitCost = (double)(udoChild.U_UnitCost);
            }

            if (udoChild.U_FactorD != null)
            {
                udo.U_FactorD = (double)(udoChild.U_FactorD);
            }

            if (udoChild.U_FactorQ != null)
            {
                udo.U_FactorQ = (double)(udoChild.U_FactorQ);
            }

            if (udoChild.U_UseActivities != null)
            {
                // U_UseActivities is copied as is, with no cast, when non-null.
                udo.U_UseActivities = udoChild.U_UseActivities;
            }

            if (udoChild.U_ThawResTime != null)
            {
                // The three time fields follow the same present-only rule.
                udo.U_ThawResTime = (double)(udoChild.U_ThawResTime);
            }

            if (udoChild.U_ResOccupTime != null)
            {
                udo.U_ResOccupTime = (double)(udoChild.U_ResOccupTime);
            }

            if (udoChild.U_FreezeResTime != null)
            {
                udo.U_FreezeResTime = (double)(udoChild.U_FreezeResTime);
            }


            // User-defined fields are applied after the fixed fields.
            UDFsToUdo(udo, udoChild);
        }

        /// <summary>
        /// Reads every resource field back into the model, including the key codes, without null
        /// checks.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRoutingOperationResources udo, BillOfMaterialRoutingOperationResources udoChild)
        {
            udoChild.U_RtgCode = udo.U_RtgCode;

            udoChild.U_RtgOprCode = udo.U_RtgOprCode;

            udoChild.U_RsrCode = udo.U_RsrCode;

            udoChild.U_RRType = udo.U_RRType;

            udoChild.U_Quantity = udo.U_Quantity;

            udoChild.U_Duration = udo.U_Duration;

            udoChild.U_StdCost = udo.U_StdCost;

            udoChild.U_SetupCost = udo.U_SetupCost;

            udoChild.U_UnitCost = udo.U_UnitCost;

            udoChild.U_FactorD = udo.U_FactorD;

            udoChild.U_FactorQ = udo.U_FactorQ;

            udoChild.U_UseActivities = udo.U_UseActivities;

            udoChild.U_ThawResTime = udo.U_ThawResTime;

            udoChild.U_ResOccupTime = udo.U_ResOccupTime;

            // The last fixed field read before the user-defined fields.
            udoChild.U_FreezeResTime = udo.U_FreezeResTime;

            // User-defined fields are read after the fixed ones.
            UDFsToUdoChild(udo, udoChild);
        }
    }

    /// <summary>
    /// Serializes a property condition attached to a routing operation resource.
    /// </summary>
    public class BillOfMaterialRoutingOperationResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResourceProperties, IBillOfMaterialRoutingOperationResourceProperties>
    {
        /// <summary>
        /// The resource and property codes are always written. The condition type, range values and
        /// execution flag are written only when set.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRoutingOperationResourceProperties udoChild, IBillOfMaterialRoutingOperationResourceProperties udo)
        {
            udo.U_RsrCode = udoChild.U_RsrCode;

            udo.U_PrpCode = udoChild.U_PrpCode;

            if (udoChild.U_PrpConType != null)
            {
                // The condition type is stored as an int on the UDO.
                udo.U_PrpConType = (int)(udoChild.U_PrpConType);
            }

            if (udoChild.U_PrpConValue != null)
            {
                // The lower and upper condition values are each copied only if present, so one end
                // of a range can be changed alone.
                udo.U_PrpConValue = (double)(udoChild.U_PrpConValue);
            }

            if (udoChild.U_PrpConValueTo != null)
            {
                udo.U_PrpConValueTo = (double)(udoChild.U_PrpConValueTo);
            }

            if (udoChild.U_ForceExecOrder != null)
            {
                udo.U_ForceExecOrder = (Enums.YesNoType)(udoChild.U_ForceExecOrder);
            }


            // User-defined fields are applied last.
            UDFsToUdo(udo, udoChild);
        }

        /// <summary>
        /// Reads the resource property row into the model, including its line number.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRoutingOperationResourceProperties udo, BillOfMaterialRoutingOperationResourceProperties udoChild)
        {
            // U_LineNum is read in this direction only; the write method above does not assign it.
            udoChild.U_LineNum = udo.U_LineNum;

            udoChild.U_RsrCode = udo.U_RsrCode;

            udoChild.U_PrpCode = udo.U_PrpCode;

            udoChild.U_PrpConType = udo.U_PrpConType;

            udoChild.U_PrpConValue = udo.U_PrpConValue;

            udoChild.U_PrpConValueTo = udo.U_PrpConValueTo;

            // The execution-order flag is widened to the model's nullable enum.
            udoChild.U_ForceExecOrder = (Enums.YesNoType?)udo.U_ForceExecOrder;

            UDFsToUdoChild(udo, udoChild);
        }
    }

    /// <summary>
    /// Serializes an input/output row together with its nested property rows.
    /// </summary>
    public class BillOfMaterialRoutingOperationInputOutputSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutput, IBillOfMaterialRoutingOperationInputOutput>
    {
        /// <summary>
        /// Writes the three key codes, then applies each nested property entry. A U_LineNum of 0
        /// creates or reuses a row, and any other value must match an existing row.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRoutingOperationInputOutput udoChild, IBillOfMaterialRoutingOperationInputOutput udo)
        {
            udo.U_RtgCode = udoChild.U_RtgCode;

            udo.U_RtgOprCode = udoChild.U_RtgOprCode;

            udo.U_IOOprCode = udoChild.U_IOOprCode;

            // The child list of the nested properties collection is captured once and searched by
            // U_LineNum for entries that refer to existing rows.
            List<IUDOChildBean> routingsOperationInputOutputPropertiesMasterBean = null;
            routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

            // A null property list is skipped by the null-conditional call, so no rows are added
            // or changed.
            udoChild.RoutingsOperationInputOutputProperties?.ForEach(routingsOperationInputOutputProperties =>
            {
                IBillOfMaterialRoutingOperationInputOutputProperties childBillOfMaterialRoutingOperationInputOutputProperties = null;

                // A line number of 0 marks an entry with no existing row: move to the last row,
                // and append a new one only if that row is already filled.
                if (routingsOperationInputOutputProperties.U_LineNum == 0)
                {
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);

                    if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutputProperties.Add();
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    }

                    // The collection object is used as the row, so writes through it go to the
                    // line just selected.
                    childBillOfMaterialRoutingOperationInputOutputProperties = udo.RoutingsOperationInputOutputProperties;
                }
                else
                {
                    // The first row with a matching U_LineNum is the one updated.
                    childBillOfMaterialRoutingOperationInputOutputProperties = routingsOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;

                    if (childBillOfMaterialRoutingOperationInputOutputProperties == null)
                    {
                        // Example: an entry with U_LineNum 3 and no such row throws
                        // NotFoundException with the field path and the text "3". Entries already
                        // processed stay written.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum", $"{routingsOperationInputOutputProperties.U_LineNum}");
                    }
                }

                // Each property row takes its three key codes from the parent input/output model,
                // overwriting whatever it held.
                childBillOfMaterialRoutingOperationInputOutputProperties.U_RtgCode = udoChild.U_RtgCode;

                childBillOfMaterialRoutingOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;

                childBillOfMaterialRoutingOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;

                // Optional fields follow the same null-means-keep rule as elsewhere in these
                // serializers.
                if (routingsOperationInputOutputProperties.U_PrpCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                }

                if (routingsOperationInputOutputProperties.U_OprCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                }

                if (routingsOperationInputOutputProperties.U_PrpConType.HasValue)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value;
                }

                // The condition values are unwrapped to double when present.
                if (routingsOperationInputOutputProperties.U_PrpConValue.HasValue)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConValue = (double)(routingsOperationInputOutputProperties.U_PrpConValue);
                }

                if (routingsOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_PrpConValueTo = (double)(routingsOperationInputOutputProperties.U_PrpConValueTo);
                }

                if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                }

                if (routingsOperationInputOutputProperties.U_WordCode != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                }

                if (routingsOperationInputOutputProperties.U_Remarks != null)
                {
                    childBillOfMaterialRoutingOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                }

                // User-defined fields of each property entry are applied after its fixed fields.
                UDFsToUdo(childBillOfMaterialRoutingOperationInputOutputProperties, routingsOperationInputOutputProperties);
            });


        }

        /// <summary>
        /// Reads the three key codes and rebuilds the nested property list from the UDO.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRoutingOperationInputOutput udo, BillOfMaterialRoutingOperationInputOutput udoChild)
        {
            udoChild.U_RtgCode = udo.U_RtgCode;

            udoChild.U_RtgOprCode = udo.U_RtgOprCode;

            udoChild.U_IOOprCode = udo.U_IOOprCode;

            // The property list is produced from the nested collection's master bean through
            // GetList, with the input/output properties serializer as the type argument.
            udoChild.RoutingsOperationInputOutputProperties = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.GetList<BillOfMaterialRoutingOperationInputOutputPropertiesSerializer>();
        }
    }

    /// <summary>
    /// Serializes a relation row between routing operations.
    /// </summary>
    public class BillOfMaterialRoutingOperationRelationsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations>
    {
        /// <summary>
        /// Writes key and type fields unconditionally, then the factor and the two time values only
        /// when present.
        /// </summary>
        public override void UdoChildToUDO(BillOfMaterialRoutingOperationRelations udoChild, IBillOfMaterialRoutingOperationRelations udo)
        {
            udo.U_RtgCode = udoChild.U_RtgCode;

            udo.U_RtgOprCode = udoChild.U_RtgOprCode;

            // U_DependencyType is cast without a null check, unlike the optional fields below.
            udo.U_DependencyType = (Enums.OperationDependencyType)udoChild.U_DependencyType;

            // U_RRType and U_RsrCode are copied even when null.
            udo.U_RRType = udoChild.U_RRType;

            udo.U_RsrCode = udoChild.U_RsrCode;

            if (udoChild.U_Factor != null)
            {
                // The factor, wait time and isolation time are each cast to double once known to
                // be present.
                udo.U_Factor = (double)(udoChild.U_Factor);
            }

            if (udoChild.U_WaitTime != null)
            {
                udo.U_WaitTime = (double)(udoChild.U_WaitTime);
            }

            if (udoChild.U_IsolationTime != null)
            {
                udo.U_IsolationTime = (double)(udoChild.U_IsolationTime);
            }

            // User-defined fields are applied after the fixed fields.
            UDFsToUdo(udo, udoChild);
        }

        /// <summary>
        /// Reads every relation field back into the model without null checks.
        /// </summary>
        public override void UdoToUdoChild(IBillOfMaterialRoutingOperationRelations udo, BillOfMaterialRoutingOperationRelations udoChild)
        {
            udoChild.U_RtgCode = udo.U_RtgCode;

            udoChild.U_RtgOprCode = udo.U_RtgOprCode;

            // The dependency type is widened to a nullable enum for the model.
            udoChild.U_DependencyType = (Enums.OperationDependencyType?)udo.U_DependencyType;

            udoChild.U_RRType = udo.U_RRType;

            udoChild.U_RsrCode = udo.U_RsrCode;

            udoChild.U_Factor = udo.U_Factor;

            udoChild.U_WaitTime = udo.U_WaitTime;

            udoChild.U_IsolationTime = udo.U_IsolationTime;

            // User-defined fields are read last, matching the write direction.
            UDFsToUdoChild(udo, udoChild);
        }
    }
}
