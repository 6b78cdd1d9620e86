/*
 * Maps one resource row of an operation between the ProcessForce bean (IOperationResources) and
 * the plugin's OperationResources model, together with that resource's property rows. Property
 * rows do not sit under the resource row. They live in the parent operation's
 * OperationResourceProperties collection and are tied to a resource by the U_OprRscCode and
 * U_OprCode pair, so each method first reaches the parent through IAdvancedUDOChildBean.Parent.
 * ToModel reads the linked filled rows, Update patches the resource and syncs its property rows by
 * line number, and FillNew appends every model property as a new row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Operation
{
    using System.Linq;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.Operation;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;

    /// <summary>
    /// Each override also uses the base helpers UDFsToModel and UDFsToUdo, once for the resource
    /// row and once for each property row.
    /// </summary>
    public class OperationResourcesSerializer : ProcessForceUdoChildBeanSerializer<OperationResources, IOperationResources>
    {
        /// <summary>
        /// Builds a new model from the bean. API enums are cast to the model enums by their numeric
        /// value, so the two enum sets must keep matching underlying values.
        /// </summary>
        public override OperationResources ToModel(IOperationResources udoChild)
        {
            // The bean must implement IAdvancedUDOChildBean, and its parent must be an IOperation.
            // Otherwise the 'as' casts give null and the first member access on the result throws.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;

            var model = new OperationResources
            {
                U_RscCode = udoChild.U_RscCode,
                LogInst = udoChild.LogInst,
                U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoChild.U_RscType),
                U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoChild.U_IssueType),
                U_MachineCode = udoChild.U_MachineCode,
                U_OprCode = udoChild.U_OprCode,
                U_IsDefault = udoChild.U_IsDefault,
                U_QueueTime = udoChild.U_QueueTime,
                U_SetupTime = udoChild.U_SetupTime,
                U_RunTime = udoChild.U_RunTime,
                U_StockTime = udoChild.U_StockTime,
                U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_RunRate),
                U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_StockRate),
                U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_SetupRate),
                U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_QueueRate),
                U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasCycles),
                U_CycleCap = udoChild.U_CycleCap,
                U_Remarks = udoChild.U_Remarks,
                U_Project = udoChild.U_Project,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_LineNum = udoChild.U_LineNum
            };
            this.UDFsToModel(udoChild, model);

            model.OperationResourceProperties = new System.Collections.Generic.List<OperationResourceProperties>();
            // Reads only the rows that are linked to this resource by both codes and that hold
            // data. An empty row is skipped, so an unused trailing row never shows up as a blank
            // property.
            udo
                .OperationResourceProperties
                .Where(
                    (udoOperationResourceProperties) =>
                    {
                        return (udoChild.U_OprRscCode == udoOperationResourceProperties.U_OprRscCode
                            && udoChild.U_OprCode == udoOperationResourceProperties.U_OprCode
                            && (udoOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()
                        );
                    }
                ).ToList().ForEach(
                (udoOperationResourceProperties) =>
                {
                    var operationResourceProperties = new OperationResourceProperties();
                    // Adding the item before its fields are set is harmless, because the list
                    // holds a reference to the same object.
                    model.OperationResourceProperties.Add(operationResourceProperties);

                    operationResourceProperties.U_PrpCode = udoOperationResourceProperties.U_PrpCode;
                    operationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoOperationResourceProperties.U_PrpConType);
                    operationResourceProperties.U_PrpConValue = udoOperationResourceProperties.U_PrpConValue;
                    operationResourceProperties.U_PrpConValueTo = udoOperationResourceProperties.U_PrpConValueTo;
                    operationResourceProperties.U_UnitOfMeasure = udoOperationResourceProperties.U_UnitOfMeasure;
                    operationResourceProperties.U_WordCode = udoOperationResourceProperties.U_WordCode;
                    operationResourceProperties.U_Remarks = udoOperationResourceProperties.U_Remarks;

                    // The line number is kept so that Update can match this item back to the same
                    // row. In Update, 0 means the item has no row yet.
                    operationResourceProperties.U_LineNum = udoOperationResourceProperties.U_LineNum;
                    this.UDFsToModel(udoOperationResourceProperties, operationResourceProperties);
                }
            );
            return model;
        }

        /// <summary>
        /// Patches an existing resource row. It then makes the resource's property rows match
        /// model.OperationResourceProperties in two passes: first it deletes rows, then it edits or
        /// appends them. The model list is read as the complete set of this resource's properties.
        /// </summary>
        public override IOperationResources Update(IOperationResources udoChild, OperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
            // Null means the value was not supplied, so the bean keeps its current value. A
            // partial model changes only the fields it carries, and no field can be cleared to
            // null here.
            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }

            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            }

            if (model.U_MachineCode != null)
            {
                udoChild.U_MachineCode = model.U_MachineCode;
            }

            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }

            if (model.U_IsDefault != null)
            {
                udoChild.U_IsDefault = model.U_IsDefault;
            }

            if (model.U_QueueTime != null)
            {
                // The cast unwraps the nullable value, which the null check above guarantees is
                // present.
                udoChild.U_QueueTime = (double)model.U_QueueTime;
            }

            if (model.U_SetupTime != null)
            {
                udoChild.U_SetupTime = (double)model.U_SetupTime;
            }

            if (model.U_RunTime != null)
            {
                udoChild.U_RunTime = (double)model.U_RunTime;
            }

            if (model.U_StockTime != null)
            {
                udoChild.U_StockTime = (double)model.U_StockTime;
            }

            if (model.U_RunRate != null)
            {
                udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            }

            if (model.U_StockRate != null)
            {
                udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            }

            if (model.U_SetupRate != null)
            {
                udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            }

            if (model.U_QueueRate != null)
            {
                udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            }

            if (model.U_HasCycles != null)
            {
                udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            }

            if (model.U_CycleCap != null)
            {
                udoChild.U_CycleCap = (double)model.U_CycleCap;
            }

            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }

            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }

            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }

            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }

            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }

            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            this.UDFsToUdo(udoChild, model, true);

            // A null list is treated as empty. The deletion pass below then removes every property
            // row linked to this resource.
            if (model.OperationResourceProperties == null)
            {
                model.OperationResourceProperties = new System.Collections.Generic.List<OperationResourceProperties>();
            }

            // Childs spans the property rows of the whole operation, for every resource. Each
            // filter on it must therefore also test the U_OprRscCode and U_OprCode pair.
            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Picks linked rows whose U_LineNum is absent from the model, or that are empty.
            // Example: linked rows at positions 1, 3 and 4 have line numbers 2, 5 and 7, and the
            // model lists 5 and 0. The rows with 2 and 7 are chosen, and sorting gives positions 4
            // then 1. ToList fixes the set before any removal. Deleting the highest position first
            // means that, if a removal shifts later rows down, the positions still waiting are not
            // affected.
            System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(operationResourcePropertiesMasterBean, (childBean) =>
                    ((childBean as IOperationResourceProperties).U_OprRscCode == udoChild.U_OprRscCode
                    && (childBean as IOperationResourceProperties).U_OprCode == udoChild.U_OprCode
                    && (!model.OperationResourceProperties.Any(
                        (operationResourceProperties) =>
                        {
                            // An item with U_LineNum 0 keeps no existing row alive unless some row
                            // has line number 0.
                            return childBean.U_LineNum == operationResourceProperties.U_LineNum;
                        })
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                    )
                ),
                    (i) => (i as IAdvancedUDOChildBean).CurrentPosition
                ).OrderByDescending((i) => i).ToList().ForEach(
                    (i) =>
                    {
                        udo.OperationResourceProperties.DelRowAtPos(i);
                    }
            );

            // Runs after the deletions, so a line number that matched a removed row is no longer
            // found.
            model.OperationResourceProperties.ForEach(
                (operationResourceProperties) =>
                {
                    IOperationResourceProperties udoOperationResourceProperties = null;
                    // 0 marks an item that still needs a row, whereas ToModel fills in real line
                    // numbers.
                    if (operationResourceProperties.U_LineNum == 0)
                    {
                        // A new row goes at the end. The last row is reused if it is empty, and a
                        // row is added only if it is filled. Example: with Count 3 and an empty
                        // last row, the item is written to position 2. If that row is filled, Add
                        // makes Count 4 and position 3 becomes current.
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                        if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.OperationResourceProperties.Add();
                            udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                        }
                        // The collection bean itself serves as the row, because after
                        // SetCurrentLine its fields read and write the current line.
                        udoOperationResourceProperties = udo.OperationResourceProperties;
                    }
                    else
                    {
                        // The lookup runs over every child row of the operation but only matches
                        // rows carrying this resource's link pair, so another resource's property
                        // row is never rewritten or relinked here.
                        udoOperationResourceProperties = operationResourcePropertiesMasterBean
                            .FirstOrDefault((childBean) => childBean.U_LineNum == operationResourceProperties.U_LineNum
                                && (childBean as IOperationResourceProperties).U_OprRscCode == udoChild.U_OprRscCode
                                && (childBean as IOperationResourceProperties).U_OprCode == udoChild.U_OprCode) as
                            IOperationResourceProperties;
                        // A line number that names no row of this resource stops the whole update
                        // with NotFoundException. This method does not undo rows changed in
                        // earlier iterations.
                        if (udoOperationResourceProperties == null)
                        {
                            throw new NotFoundException($"{typeof(IOperationResourceProperties).FullName}.{nameof(IOperationResourceProperties.U_LineNum)}", $"{operationResourceProperties.U_LineNum}");
                        }
                    }

                    if (operationResourceProperties.U_PrpCode != null)
                    {
                        udoOperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                    }

                    // The link pair is always taken from the resource bean, never from the model
                    // item, so a new row is tied to this resource and an edited row stays tied to
                    // it.
                    udoOperationResourceProperties.U_OprCode = udoChild.U_OprCode;
                    udoOperationResourceProperties.U_OprRscCode = udoChild.U_OprRscCode;

                    if (operationResourceProperties.U_PrpConType != null)
                    {
                        // Cast by numeric value, as with the other enums.
                        udoOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                    }

                    if (operationResourceProperties.U_PrpConValue != null)
                    {
                        udoOperationResourceProperties.U_PrpConValue = (double)operationResourceProperties.U_PrpConValue;
                    }

                    if (operationResourceProperties.U_PrpConValueTo != null)
                    {
                        udoOperationResourceProperties.U_PrpConValueTo = (double)operationResourceProperties.U_PrpConValueTo;
                    }

                    if (operationResourceProperties.U_UnitOfMeasure != null)
                    {
                        udoOperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                    }

                    if (operationResourceProperties.U_WordCode != null)
                    {
                        udoOperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                    }

                    if (operationResourceProperties.U_Remarks != null)
                    {
                        udoOperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                    }


                    // The UDFs go to the row chosen above: either the current line of the
                    // collection, or the matched child bean.
                    this.UDFsToUdo(udoOperationResourceProperties, operationResourceProperties, true);
                }
            );

            // Returns the bean it was given, now modified in place.
            return udoChild;

        }

        /// <summary>
        /// Fills a newly created resource row. The scalar copy is the same as in Update. Property
        /// rows are never matched by U_LineNum: every model item becomes a new row, and any line
        /// number it carries is ignored.
        /// </summary>
        public override IOperationResources FillNew(IOperationResources udoChild, OperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
            // Same null-means-skip copy as in Update. A field left null keeps whatever value the
            // bean already had.
            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }

            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            }

            if (model.U_MachineCode != null)
            {
                udoChild.U_MachineCode = model.U_MachineCode;
            }

            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }

            if (model.U_IsDefault != null)
            {
                udoChild.U_IsDefault = model.U_IsDefault;
            }

            if (model.U_QueueTime != null)
            {
                udoChild.U_QueueTime = (double)model.U_QueueTime;
            }

            if (model.U_SetupTime != null)
            {
                udoChild.U_SetupTime = (double)model.U_SetupTime;
            }

            if (model.U_RunTime != null)
            {
                udoChild.U_RunTime = (double)model.U_RunTime;
            }

            if (model.U_StockTime != null)
            {
                udoChild.U_StockTime = (double)model.U_StockTime;
            }

            if (model.U_RunRate != null)
            {
                udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            }

            if (model.U_StockRate != null)
            {
                udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            }

            if (model.U_SetupRate != null)
            {
                udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            }

            if (model.U_QueueRate != null)
            {
                udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            }

            if (model.U_HasCycles != null)
            {
                udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            }

            if (model.U_CycleCap != null)
            {
                udoChild.U_CycleCap = (double)model.U_CycleCap;
            }

            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }

            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }

            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }

            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }

            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }

            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            this.UDFsToUdo(udoChild, model, true);


            // A null list is treated as empty. No property rows are then appended, but linked rows
            // are still deleted when WithDefauls is false.
            if (model.OperationResourceProperties == null)
            {
                model.OperationResourceProperties = new System.Collections.Generic.List<OperationResourceProperties>();
            }

            // As in Update, Childs covers every resource of the operation, so rows must be
            // selected by the link pair.
            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

            // WithDefauls must hold a value, because .Value throws InvalidOperationException on
            // null. When it is false, every row already linked to this resource is deleted,
            // whether filled or not. When it is true, those rows stay and the model items are
            // appended after them.
            if (!model.WithDefauls.Value)
            {
                // Highest position first, as in Update, but without the line-number or filled
                // test.
                System.Linq.Enumerable.Select(
                    System.Linq.Enumerable.Where(operationResourcePropertiesMasterBean, (childBean) =>
                        ((childBean as IOperationResourceProperties).U_OprRscCode == udoChild.U_OprRscCode
                        && (childBean as IOperationResourceProperties).U_OprCode == udoChild.U_OprCode)
                        ),
                        (i) => (i as IAdvancedUDOChildBean).CurrentPosition
                    ).OrderByDescending((i) => i).ToList().ForEach(
                        (i) =>
                        {
                            // Positions were fixed by ToList before this loop, so no enumeration
                            // of Childs is running while rows are removed.
                            udo.OperationResourceProperties.DelRowAtPos(i);
                        }
                );
            }

            model.OperationResourceProperties.ForEach(
                (operationResourceProperties) =>
                {
                    // Reuses an empty last row or adds a new one, as Update does for items with
                    // line number 0. The writes below then go straight through the collection's
                    // current line.
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationResourceProperties.Add();
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    }


                    if (operationResourceProperties.U_PrpCode != null)
                    {
                        udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                    }

                    // Links the row to this resource. Without these two codes, ToModel and Update
                    // would not find the row again for this resource.
                    udo.OperationResourceProperties.U_OprCode = udoChild.U_OprCode;
                    udo.OperationResourceProperties.U_OprRscCode = udoChild.U_OprRscCode;

                    if (operationResourceProperties.U_PrpConType != null)
                    {
                        udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                    }

                    if (operationResourceProperties.U_PrpConValue != null)
                    {
                        udo.OperationResourceProperties.U_PrpConValue = (double)operationResourceProperties.U_PrpConValue;
                    }

                    if (operationResourceProperties.U_PrpConValueTo != null)
                    {
                        udo.OperationResourceProperties.U_PrpConValueTo = (double)operationResourceProperties.U_PrpConValueTo;
                    }

                    if (operationResourceProperties.U_UnitOfMeasure != null)
                    {
                        udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                    }

                    if (operationResourceProperties.U_WordCode != null)
                    {
                        udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                    }

                    if (operationResourceProperties.U_Remarks != null)
                    {
                        udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                    }


                    // Targets the current line, which is the row filled just above.
                    this.UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);
                }
           );
            // Returns the same bean it received, filled in place along with the parent's property
            // rows.
            return udoChild;
        }
    }
}
