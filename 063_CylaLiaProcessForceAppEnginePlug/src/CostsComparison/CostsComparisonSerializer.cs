/*
 * Converts a costs comparison document between its API bean (ICostsComparison with its
 * ExampleBatchSizes rows) and the plugin model, in both directions. ToModel copies the header and
 * every filled row into a new model. Update merges a model into an existing document: it matches
 * rows by U_LineNum, deletes unmatched or blank rows, and appends rows whose line number is 0.
 * FillNew and FillNewExtended populate a new document and can clear its starting rows first; the
 * extended form also writes key fields and row line numbers. Rows are appended by moving the child
 * bean's current line with SetCurrentLine, so field writes through udo.ExampleBatchSizes land on
 * whichever row is current.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostsComparison;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CostsComparison

{
    /// <summary>
    /// Maps between the plugin model and the ICostsComparison document bean; the base serializer
    /// supplies the UDF helpers that each method calls.
    /// </summary>
    public class CostsComparisonSerializer : ProcessForceUdoBeanSerializer<Models.Models.CostsComparison.CostsComparison, ICostsComparison>
    {
        /// <summary>
        /// Builds a new model from the document, copying key fields such as Code, DocEntry and
        /// LogInst as well as the U_ fields.
        /// </summary>
        public override Models.Models.CostsComparison.CostsComparison ToModel(ICostsComparison udo)

        {
            var model = new Models.Models.CostsComparison.CostsComparison();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_RevisionCode = udo.U_RevisionCode;
            model.U_CostCategoryCode = udo.U_CostCategoryCode;
            model.U_RoutingCode = udo.U_RoutingCode;
            model.U_Sorting = udo.U_Sorting;
            model.U_UseFGBatchSize = udo.U_UseFGBatchSize;

            // Copies user-defined fields of the header through the base-class helper; each row
            // gets the same treatment further down.
            UDFsToModel(udo, model);

            // The list is always created, so a document with no filled rows yields an empty list
            // rather than null.
            model.ExampleBatchSizes = new System.Collections.Generic.List<ExampleBatchSizes>();

            // Only rows reporting IsRowFilled are exported, so a blank trailing row kept by the
            // document does not appear in the model; ToList is needed because ForEach is a List
            // method.
            udo.ExampleBatchSizes.Where(udoExampleBatchSizes => (udoExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(
                udoExampleBatchSizes =>
                {
                    var i = new ExampleBatchSizes();
                    // The row is added before its fields are set; since it is the same object, the
                    // order has no effect on the result.
                    model.ExampleBatchSizes.Add(i);
                    i.U_IsDefault = udoExampleBatchSizes.U_IsDefault;
                    i.U_BatchSize = udoExampleBatchSizes.U_BatchSize;
                    i.U_Description = udoExampleBatchSizes.U_Description;
                    i.U_TCMaterial = udoExampleBatchSizes.U_TCMaterial;
                    i.U_TCResources = udoExampleBatchSizes.U_TCResources;
                    i.U_TCFixOH = udoExampleBatchSizes.U_TCFixOH;
                    i.U_TCVarOH = udoExampleBatchSizes.U_TCVarOH;
                    i.U_TCTotal = udoExampleBatchSizes.U_TCTotal;
                    // U_LineNum is copied so Update can later match this row back to its document
                    // row.
                    i.U_LineNum = udoExampleBatchSizes.U_LineNum;

                    UDFsToModel(udoExampleBatchSizes, i);
                }
            );

            return model;
        }

        /// <summary>
        /// Applies the model to an existing document. A null model field keeps the document's
        /// current value.
        /// </summary>
        public override ICostsComparison Update(ICostsComparison udo, Models.Models.CostsComparison.CostsComparison model)
        {
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            if (model.U_ItemCode != null)
            {
                udo.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_RevisionCode != null)
            {
                udo.U_RevisionCode = model.U_RevisionCode;
            }

            if (model.U_CostCategoryCode != null)
            {
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            }

            if (model.U_RoutingCode != null)
            {
                udo.U_RoutingCode = model.U_RoutingCode;
            }

            if (model.U_Sorting != null)
            {
                udo.U_Sorting = model.U_Sorting;
            }

            if (model.U_UseFGBatchSize != null)
            {
                udo.U_UseFGBatchSize = model.U_UseFGBatchSize;
            }

            UDFsToUdo(udo, model);

            // Replacing a null list with an empty one also changes the model; with an empty list,
            // the deletion step below matches every document row and removes it.
            if (model.ExampleBatchSizes == null)
            {
                model.ExampleBatchSizes = new System.Collections.Generic.List<ExampleBatchSizes>();
            }

            // Reaches the row beans through the master bean's Childs collection; each child
            // exposes its CurrentPosition and can be cast to IExampleBatchSizes.
            var exampleBatchSizesMasterBean = (udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // A document row is removed when no model row has its U_LineNum or when it is blank.
            // Positions are deleted from highest to lowest: with positions 1 and 3 to remove, 3
            // goes first, so if a delete shifts later rows up, position 1 still points to the
            // intended row.
            exampleBatchSizesMasterBean
                .Where((childBean) => !model.ExampleBatchSizes.Any(
                    (exampleBatchSizes) => (childBean as IExampleBatchSizes).U_LineNum == exampleBatchSizes.U_LineNum) 
                        || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.ExampleBatchSizes.DelRowAtPos(i));

            // Each model row either appends a new document row or updates an existing one,
            // depending on U_LineNum.
            model.ExampleBatchSizes.ForEach(
                exampleBatchSizes =>
                {
                    IExampleBatchSizes udoExampleBatchSizes = null;

                    // A line number of 0 marks a row not yet in the document, so it is appended
                    // instead of looked up.
                    if(exampleBatchSizes.U_LineNum == 0)
                    {
                        // Moves to the last row; if that row is still blank it is reused,
                        // otherwise a new row is added and made current. With a blank row at the
                        // end, no extra empty row is left behind.
                        udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                        if ((udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.ExampleBatchSizes.Add();
                            udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                        }
                        // The child bean itself now stands for the current row, so the writes
                        // below go to the appended line.
                        udoExampleBatchSizes = udo.ExampleBatchSizes;
                    }
                    else
                    {
                        // Existing rows are found by line number in the Childs collection captured
                        // before the deletions. A model line number that matches no row throws
                        // NotFoundException naming the field and the value.
                        udoExampleBatchSizes = exampleBatchSizesMasterBean.FirstOrDefault((childBean) => (childBean as IExampleBatchSizes).U_LineNum == exampleBatchSizes.U_LineNum) as IExampleBatchSizes;
                        if (udoExampleBatchSizes == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.CostsComparison.IExampleBatchSizes.U_LineNum", $"{exampleBatchSizes.U_LineNum}");
                        }
                    }
                   
                    // As with the header, a null field keeps the row's current value; numeric
                    // fields are nullable in the model and are unwrapped with Value only after the
                    // null check.
                    if (exampleBatchSizes.U_IsDefault != null)
                    {
                        udoExampleBatchSizes.U_IsDefault = exampleBatchSizes.U_IsDefault;
                    }

                    if (exampleBatchSizes.U_BatchSize != null)
                    {
                        udoExampleBatchSizes.U_BatchSize = exampleBatchSizes.U_BatchSize.Value;
                    }

                    if (exampleBatchSizes.U_Description != null)
                    {
                        udoExampleBatchSizes.U_Description = exampleBatchSizes.U_Description;
                    }

                    if (exampleBatchSizes.U_TCMaterial != null)
                    {
                        udoExampleBatchSizes.U_TCMaterial = exampleBatchSizes.U_TCMaterial.Value;
                    }

                    if (exampleBatchSizes.U_TCResources != null)
                    {
                        udoExampleBatchSizes.U_TCResources = exampleBatchSizes.U_TCResources.Value;
                    }

                    if (exampleBatchSizes.U_TCFixOH != null)
                    {
                        udoExampleBatchSizes.U_TCFixOH = exampleBatchSizes.U_TCFixOH.Value;
                    }

                    if (exampleBatchSizes.U_TCVarOH != null)
                    {
                        udoExampleBatchSizes.U_TCVarOH = exampleBatchSizes.U_TCVarOH.Value;
                    }

                    if (exampleBatchSizes.U_TCTotal != null)
                    {
                        udoExampleBatchSizes.U_TCTotal = exampleBatchSizes.U_TCTotal.Value;
                    }

                    // Row UDFs are written to the same bean the fields above went to, either the
                    // appended current row or the looked-up existing one.
                    UDFsToUdo(udoExampleBatchSizes, exampleBatchSizes);
                }
            );

            return udo;
        }

        /// <summary>
        /// Populates a freshly created document; row line numbers are not written here, so new rows
        /// get whatever numbering the document assigns.
        /// </summary>
        public override ICostsComparison FillNew(ICostsComparison udo, Models.Models.CostsComparison.CostsComparison model)
        {

            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            // Unlike the other header fields, U_ItemCode is written even when the model value is
            // null.
            udo.U_ItemCode = model.U_ItemCode;

            if (model.U_RevisionCode != null)
            {
                udo.U_RevisionCode = model.U_RevisionCode;
            }

            if (model.U_CostCategoryCode != null)
            {
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            }

            if (model.U_RoutingCode != null)
            {
                udo.U_RoutingCode = model.U_RoutingCode;
            }

            if (model.U_Sorting != null)
            {
                udo.U_Sorting = model.U_Sorting;
            }

            if (model.U_UseFGBatchSize != null)
            {
                udo.U_UseFGBatchSize = model.U_UseFGBatchSize;
            }

            UDFsToUdo(udo, model);

            if (model.ExampleBatchSizes == null)
            {
                model.ExampleBatchSizes = new System.Collections.Generic.List<ExampleBatchSizes>();
            }

            // The rows present at this point are the ones the new document starts with.
            var exampleBatchSizesMasterBean = (udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;

            // Reads WithDefauls.Value, so the model must carry a value here. When it is false,
            // every starting row is deleted from the highest position down; when true, they are
            // kept and model rows are appended after them.
            if (!model.WithDefauls.Value)
            {
                exampleBatchSizesMasterBean
                .Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.ExampleBatchSizes.DelRowAtPos(i));
            }

            // Every model row is appended, whatever its U_LineNum.
            model.ExampleBatchSizes.ForEach(
                exampleBatchSizes =>
                {
                    // Reuses a blank last row, otherwise adds one and makes it current, so each
                    // model row lands on its own line.
                    udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                    if ((udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ExampleBatchSizes.Add();
                        udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                    }
                    // The writes go through udo.ExampleBatchSizes, which refers to the current
                    // line chosen just above.
                    if (exampleBatchSizes.U_IsDefault != null)
                    {
                        udo.ExampleBatchSizes.U_IsDefault = exampleBatchSizes.U_IsDefault;
                    }

                    if (exampleBatchSizes.U_BatchSize != null)
                    {
                        udo.ExampleBatchSizes.U_BatchSize = exampleBatchSizes.U_BatchSize.Value;
                    }

                    if (exampleBatchSizes.U_Description != null)
                    {
                        udo.ExampleBatchSizes.U_Description = exampleBatchSizes.U_Description;
                    }

                    if (exampleBatchSizes.U_TCMaterial != null)
                    {
                        udo.ExampleBatchSizes.U_TCMaterial = exampleBatchSizes.U_TCMaterial.Value;
                    }

                    if (exampleBatchSizes.U_TCResources != null)
                    {
                        udo.ExampleBatchSizes.U_TCResources = exampleBatchSizes.U_TCResources.Value;
                    }

                    if (exampleBatchSizes.U_TCFixOH != null)
                    {
                        udo.ExampleBatchSizes.U_TCFixOH = exampleBatchSizes.U_TCFixOH.Value;
                    }

                    if (exampleBatchSizes.U_TCVarOH != null)
                    {
                        udo.ExampleBatchSizes.U_TCVarOH = exampleBatchSizes.U_TCVarOH.Value;
                    }

                    if (exampleBatchSizes.U_TCTotal != null)
                    {
                        udo.ExampleBatchSizes.U_TCTotal = exampleBatchSizes.U_TCTotal.Value;
                    }

                    // Row UDFs are written to the same current line before the next model row
                    // moves the cursor.
                    UDFsToUdo(udo.ExampleBatchSizes, exampleBatchSizes);
                }
            );
            return udo;
        }

        /// <summary>
        /// Same as FillNew, but it also writes the key and system fields through the string
        /// indexer, which can set values the typed properties do not expose.
        /// </summary>
        protected override ICostsComparison FillNewExtended(ICostsComparison udo, Models.Models.CostsComparison.CostsComparison model)
        {
            // These six fields are copied without a null check, so null model values are written
            // as they stand.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            // U_ItemCode is again written unconditionally, matching FillNew.
            udo.U_ItemCode = model.U_ItemCode;

            if (model.U_RevisionCode != null)
            {
                udo.U_RevisionCode = model.U_RevisionCode;
            }

            if (model.U_CostCategoryCode != null)
            {
                udo.U_CostCategoryCode = model.U_CostCategoryCode;
            }

            if (model.U_RoutingCode != null)
            {
                udo.U_RoutingCode = model.U_RoutingCode;
            }

            if (model.U_Sorting != null)
            {
                udo.U_Sorting = model.U_Sorting;
            }

            if (model.U_UseFGBatchSize != null)
            {
                udo.U_UseFGBatchSize = model.U_UseFGBatchSize;
            }

            UDFsToUdo(udo, model);

            if (model.ExampleBatchSizes == null)
            {
                model.ExampleBatchSizes = new System.Collections.Generic.List<ExampleBatchSizes>();
            }

            // Captured before any deletion, as in FillNew.
            var exampleBatchSizesMasterBean = (udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;

            // Same rule as in FillNew: when WithDefauls is false, the starting rows are cleared
            // from the highest position down.
            if (!model.WithDefauls.Value)
            {
                exampleBatchSizesMasterBean
                .Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.ExampleBatchSizes.DelRowAtPos(i));
            }

             // Appends each model row the same way FillNew does, reusing a blank last row when
             // there is one.
             model.ExampleBatchSizes.ForEach(
                exampleBatchSizes =>
                {
                    udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                    if ((udo.ExampleBatchSizes as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ExampleBatchSizes.Add();
                        udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
                    }
                    // Unlike FillNew, the model's U_LineNum is stored on the row through the
                    // indexer, so the incoming numbering is kept, including 0.
                    udo.ExampleBatchSizes["U_LineNum"] = exampleBatchSizes.U_LineNum;
                    if (exampleBatchSizes.U_IsDefault != null)
                    {
                        udo.ExampleBatchSizes.U_IsDefault = exampleBatchSizes.U_IsDefault;
                    }

                    if (exampleBatchSizes.U_BatchSize != null)
                    {
                        udo.ExampleBatchSizes.U_BatchSize = exampleBatchSizes.U_BatchSize.Value;
                    }

                    if (exampleBatchSizes.U_Description != null)
                    {
                        udo.ExampleBatchSizes.U_Description = exampleBatchSizes.U_Description;
                    }

                    if (exampleBatchSizes.U_TCMaterial != null)
                    {
                        udo.ExampleBatchSizes.U_TCMaterial = exampleBatchSizes.U_TCMaterial.Value;
                    }

                    if (exampleBatchSizes.U_TCResources != null)
                    {
                        udo.ExampleBatchSizes.U_TCResources = exampleBatchSizes.U_TCResources.Value;
                    }

                    if (exampleBatchSizes.U_TCFixOH != null)
                    {
                        udo.ExampleBatchSizes.U_TCFixOH = exampleBatchSizes.U_TCFixOH.Value;
                    }

                    if (exampleBatchSizes.U_TCVarOH != null)
                    {
                        udo.ExampleBatchSizes.U_TCVarOH = exampleBatchSizes.U_TCVarOH.Value;
                    }

                    if (exampleBatchSizes.U_TCTotal != null)
                    {
                        udo.ExampleBatchSizes.U_TCTotal = exampleBatchSizes.U_TCTotal.Value;
                    }

                    // Row UDFs go to the current line, which is the row just filled.
                    UDFsToUdo(udo.ExampleBatchSizes, exampleBatchSizes);
                }
            );

            // The same bean that was passed in is returned after being populated in place.
            return udo;
        }
    }
}
