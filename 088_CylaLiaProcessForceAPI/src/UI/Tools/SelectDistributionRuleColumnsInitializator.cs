/*
 * Sets up the distribution-rule dimension columns on the matrices and grids of a UDO-based SAP
 * Business One form. Both methods build an IDistributionRules from the UDO bean and walk the
 * bean's ChildDictionary. For each child the rule knows, they find its matrix (by the child key)
 * or its grid (by GridUid) and then show, hide, retitle or add columns per dimension.
 * DistributionRules.UseMultiDimensions() decides first; otherwise the MDStyle value read through
 * QueryManager selects the "U" or "S" handling. The obsolete method touches matrices only, while
 * the current one also handles grids when the child's MatixStyle is false.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing carries over between calls; each call
    /// rebuilds the rule from the bean it is given.
    /// </summary>
    internal class SelectDistributionRuleColumnsInitializator
    {
        /// <summary>
        /// Matrix rows style in UDS grid
        /// </summary>
        /// <param name="udoObject">UDO Bean</param>
        /// <param name="oForm">SBO Form</param>
        [Obsolete]
        public static void InitDistributionRuleColumnsOld(IUDOBean udoObject, ref SAPbouiCOM.Form oForm)
        {
            // In multi-dimension mode every matched child matrix keeps only its first dimension
            // column visible. Every other dimension column is hidden, whatever its IsActive flag
            // says.
            if (DistributionRules.UseMultiDimensions() == (int)SAPbobsCOM.BoYesNoEnum.tYES)
            {
                // Declared once outside the loop and reassigned for each child, so no value from
                // one child is meant to be used for the next.
                SAPbouiCOM.Matrix responseMatrix = null;
                SAPbouiCOM.Column newColumn = null;

                // A fresh rule is filled from the bean on each call; its ChildBeansList is looked
                // up with the same strings that ChildDictionary holds as values.
                CylaLia.ProcessForce.API.Documents.DistributionRules.IDistributionRules distributionRule = new DistributionRules();
                distributionRule.LoadUdoObject(udoObject);

                // Only the dictionary values are used, as both the rule key and the form item UID;
                // the keys are ignored.
                foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                {
                    // The empty catch below makes each child independent: an exception stops work
                    // on that child only, and the loop moves on to the next one.
                    try
                    {
                        // Children the rule does not describe are skipped without touching the
                        // form.
                        if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                        {
                            // The matrix item UID must equal the child key; if the item is not a
                            // matrix, the cast yields null and the next column access throws into
                            // the catch.
                            responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                            var childBean = ((UDOBean)udoObject).Childs[kvp.Value];

                            // Dimension entries are read at keys 1 through Count, so
                            // DimensionsList must hold them under those keys; a missing key throws
                            // and ends this child.
                            int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                            // For example, with Count 3 the loop reads keys 1, 2 and 3, shows the
                            // column of key 1 and hides those of keys 2 and 3.
                            for (int dimension = 1; dimension <= dimensionCount; dimension++)
                            {
                                var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                // Columns are looked up by code, not created, so each dimension
                                // column must already exist on the matrix.
                                newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                if (dimension==1)
                                {
                                    newColumn.Visible = true;
                                }
                                else
                                {
                                    newColumn.Visible = false;
                                }
                            }

                            // Resizing after the visibility changes lets the remaining visible
                            // columns take up the freed width.
                            responseMatrix.AutoResizeColumns();
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            else
            {
                // Reads the MDStyle value; a null or empty result leaves the form unchanged, and
                // any value other than "U" or "S" does as well.
                string dimensionSequence = QueryManager.ExecuteSimpleQuery<string>("", "OADM", "MDStyle");
                if (!String.IsNullOrEmpty(dimensionSequence))
                {
                    SAPbouiCOM.Matrix responseMatrix = null;
                    SAPbouiCOM.Column newColumn = null;

                    IDistributionRules distributionRule = new DistributionRules();
                    distributionRule.LoadUdoObject(udoObject);

                    // With "U" the work runs in two separate passes over the children: first the
                    // UDS column is added, then every dimension column is hidden. Because each
                    // pass has its own catch, a failed add does not stop the hiding for the same
                    // child.
                    if (dimensionSequence == "U")
                    {
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];

                                    IDimension udsColumn = distributionRule.ChildBeansList[kvp.Value].UDSColumn;
                                    // Adds a linked-button column under the UDS column code; it is
                                    // added, not looked up, so a second call on the same form
                                    // tries to add the same code again.
                                    newColumn = responseMatrix.Columns.Add(udsColumn.MatrixColumnCode, SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON);
                                    // The fixed width of 60 is only a starting value, since
                                    // AutoResizeColumns below recalculates widths.
                                    newColumn.Width = 60;
                                    newColumn.Description = udsColumn.MatrixColumnName;
                                    // The caption repeats the description, so the header shows the
                                    // UDS column name.
                                    newColumn.TitleObject.Caption = newColumn.Description;
                                    // Binding with an empty table name and an alias ties the
                                    // column to the form's user data source with that UID, so that
                                    // data source must already exist on the form.
                                    newColumn.DataBind.SetBound(true, "", udsColumn.MatrixColumnUDSUID);

                                    // The ChooseFromList UID must name a list defined on the form.
                                    // The linked object is set through dynamic because
                                    // ExtendedObject is not typed for linked-button properties
                                    // here.
                                    newColumn.ChooseFromListUID = udsColumn.MatrixColumnCFLCode;
                                    ((dynamic)newColumn.ExtendedObject).LinkedObject = udsColumn.MatrixColumnLinkedObjectCode;

                                    responseMatrix.AutoResizeColumns();
                                }
                            }
                            catch (Exception)
                            { }
                        }

                        // Second "U" pass: hides every dimension column, leaving the UDS column
                        // added above as the visible way to pick a value.
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];

                                    int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                    for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                    {
                                        var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                        newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                        // Each column is hidden regardless of its IsActive flag.
                                        newColumn.Visible = false;
                                    }

                                    responseMatrix.AutoResizeColumns();
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    else if (dimensionSequence == "S")
                    {
                        // With "S" nothing is added; each dimension column's visibility follows
                        // its own IsActive flag.
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];

                                    int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                    for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                    {
                                        var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                        newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                        // Only tYES shows a column; any other value hides it, so
                                        // for example keys 1 and 3 active with key 2 inactive
                                        // leaves two columns visible.
                                        if (currentPAPIDimension.IsActive == SAPbobsCOM.BoYesNoEnum.tYES)
                                        {
                                            newColumn.Visible = true;
                                        }
                                        else
                                        {
                                            newColumn.Visible = false;
                                        }
                                    }

                                    responseMatrix.AutoResizeColumns();
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grid rows style in UDS grid
        /// </summary>
        /// <param name="udoObject">UDO Bean</param>
        /// <param name="oForm">SBO Form</param>
        public static void InitDistributionRuleColumns(IUDOBean udoObject, ref SAPbouiCOM.Form oForm)
        {
            // Same decision tree as the obsolete method. Each child's MatixStyle flag picks a
            // matrix or a grid, and shown dimension columns also get their Description as a
            // header.
            if (DistributionRules.UseMultiDimensions() == (int)SAPbobsCOM.BoYesNoEnum.tYES)
            {
                SAPbouiCOM.Matrix responseMatrix = null;
                SAPbouiCOM.Column newColumn = null;

                CylaLia.ProcessForce.API.Documents.DistributionRules.IDistributionRules distributionRule = new DistributionRules();
                distributionRule.LoadUdoObject(udoObject);

                // ChildDictionary values serve as both the rule key and, for matrix children, the
                // form item UID.
                foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                {
                    // The try covers the whole child, including the resize after the branch, so a
                    // failure anywhere in it only skips that child.
                    try
                    {
                        if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                        {
                            // Holds this child's rule settings, which say whether it is drawn as a
                            // matrix or a grid and which columns it has.
                            var childs = distributionRule.ChildBeansList[kvp.Value];
                            // True means the child uses a matrix found by the child key; false
                            // means a grid found through GridUid.
                            if (childs.MatixStyle)
                            {
                                responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                var childBean = ((UDOBean)udoObject).Childs[kvp.Value];

                                int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                // Dimension keys run from 1 to Count; with two dimensions, key 1
                                // is shown with its Description as header and key 2 is hidden.
                                for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                {
                                    var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                    newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                    if (dimension == 1)
                                    {
                                        newColumn.Visible = true;
                                        // Only the visible column is retitled; hidden ones keep
                                        // their existing caption.
                                        newColumn.TitleObject.Caption = currentPAPIDimension.Description;
                                    }
                                    else
                                    {
                                        newColumn.Visible = false;
                                    }
                                }
                            }
                            else
                            {
                                // Grid children are found by GridUid, which can differ from the
                                // child key used for matrices.
                                var uds = (oForm.Items.Item(childs.GridUid).Specific as SAPbouiCOM.Grid);
                                var childBean = ((UDOBean)udoObject).Childs[kvp.Value];
                                // The grid column collection is fetched once and reused for every
                                // dimension lookup.
                                var cols = uds.Columns;

                                int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                {
                                    var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                    // Grid columns are looked up by the same MatrixColumnCode as
                                    // matrix columns, so the grid must already have a column with
                                    // that code.
                                    var col = cols.Item(currentPAPIDimension.MatrixColumnCode);
                                    if (dimension == 1)
                                    {
                                        col.Visible = true;
                                        col.TitleObject.Caption = currentPAPIDimension.Description;
                                    }
                                    else
                                    {
                                        col.Visible = false;
                                    }
                                }
                            }
                        }
                        responseMatrix.AutoResizeColumns();
                    }
                    catch (Exception)
                    { }
                }
            }
            else
            {
                // Without multi-dimension mode the MDStyle value decides; a null or empty result
                // leaves every column as it is.
                string dimensionSequence = QueryManager.ExecuteSimpleQuery<string>("", "OADM", "MDStyle");
                if (!String.IsNullOrEmpty(dimensionSequence))
                {
                    SAPbouiCOM.Matrix responseMatrix = null;
                    SAPbouiCOM.Column newColumn = null;

                    IDistributionRules distributionRule = new DistributionRules();
                    distributionRule.LoadUdoObject(udoObject);

                    // "U" again runs an add-or-show pass and then a hide pass, now with a matrix
                    // or grid variant in each pass.
                    if (dimensionSequence == "U")
                    {
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    var childs = distributionRule.ChildBeansList[kvp.Value];
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];
                                    // Matrix children get the same bound linked-button column as
                                    // in the obsolete method.
                                    if (childs.MatixStyle)
                                    {
                                        responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                        IDimension udsColumn = distributionRule.ChildBeansList[kvp.Value].UDSColumn;
                                        newColumn = responseMatrix.Columns.Add(udsColumn.MatrixColumnCode, SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON);
                                        newColumn.Width = 60;
                                        newColumn.Description = udsColumn.MatrixColumnName;
                                        newColumn.TitleObject.Caption = newColumn.Description;
                                        // The empty table name with an alias binds to a user data
                                        // source of that UID, which must exist on the form.
                                        newColumn.DataBind.SetBound(true, "", udsColumn.MatrixColumnUDSUID);

                                        // The ChooseFromList and linked object make the column
                                        // open a selection list and offer a link to the chosen
                                        // record.
                                        newColumn.ChooseFromListUID = udsColumn.MatrixColumnCFLCode;
                                        ((dynamic)newColumn.ExtendedObject).LinkedObject = udsColumn.MatrixColumnLinkedObjectCode;

                                        responseMatrix.AutoResizeColumns();
                                    }
                                    else
                                    {
                                        // Grid children get the UDS column either by showing an
                                        // existing one or by creating it.
                                        var uds = (oForm.Items.Item(childs.GridUid).Specific as SAPbouiCOM.Grid);
                                        IDimension udsColumn = distributionRule.ChildBeansList[kvp.Value].UDSColumn;
                                        // A failed lookup of the column is taken as "not there
                                        // yet". The bare catch below then creates it, so any
                                        // exception from this line leads to the creation path.
                                        try
                                        {
                                            uds.Columns.Item(udsColumn.MatrixColumnCode).Visible = true;
                                        }
                                        catch
                                        {
                                            // Adds an alphanumeric field of size 44 to the grid's
                                            // data table; the next line relies on the grid then
                                            // exposing a column with the same code.
                                            uds.DataTable.Columns.Add(udsColumn.MatrixColumnCode, SAPbouiCOM.BoFieldsType.ft_AlphaNumeric, 44);
                                            var col = uds.Columns.Item(udsColumn.MatrixColumnCode);
                                            col.Width = 60;
                                            // Description and caption both take the UDS column
                                            // name, as on the matrix path.
                                            col.Description = udsColumn.MatrixColumnName;
                                            // Cast to EditTextColumn to reach its ChooseFromList
                                            // settings; if the new column is not an edit-text
                                            // column, the cast yields null and the next line
                                            // throws.
                                            col.TitleObject.Caption = udsColumn.MatrixColumnName; ;
                                            (col as SAPbouiCOM.EditTextColumn).ChooseFromListUID = udsColumn.MatrixColumnCFLCode;
                                            (col as SAPbouiCOM.EditTextColumn).ChooseFromListAlias = "OcrCode";

                                            // The grid is resized only when the column was just
                                            // created; merely showing an existing column does not
                                            // resize here.
                                            uds.AutoResizeColumns();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        }

                        // Second "U" pass hides every dimension column in both matrices and grids,
                        // whatever their IsActive flag.
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    var childs = distributionRule.ChildBeansList[kvp.Value];
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];
                                    if (childs.MatixStyle)
                                    {
                                        responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;
                                        int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                        for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                        {
                                            var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                            newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                            // Each column is hidden; the UDS column added earlier
                                            // is not among these codes, so it stays visible.
                                            newColumn.Visible = false;
                                        }

                                        responseMatrix.AutoResizeColumns();
                                    }
                                    else
                                    {
                                        // The grid is again found through GridUid, not through the
                                        // child key.
                                        var uds = (oForm.Items.Item(childs.GridUid).Specific as SAPbouiCOM.Grid);

                                        int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                        for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                        {
                                            var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                            // A missing column throws here and ends the pass for
                                            // this grid, so later dimensions stay as they were and
                                            // the grid is not resized.
                                            uds.Columns.Item(currentPAPIDimension.MatrixColumnCode).Visible = false;
                                        }

                                        // Resizes the grid only after every dimension column has
                                        // been hidden.
                                        uds.AutoResizeColumns();
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    else if (dimensionSequence == "S")
                    {
                        // With "S" each dimension column, in a matrix or a grid, is shown or
                        // hidden by its own IsActive flag.
                        foreach (KeyValuePair<string, string> kvp in ((UDOBean)udoObject).ChildDictionary)
                        {
                            try
                            {
                                if (distributionRule.ChildBeansList.ContainsKey(kvp.Value))
                                {
                                    var childs = distributionRule.ChildBeansList[kvp.Value];
                                    var childBean = ((UDOBean)udoObject).Childs[kvp.Value];
                                    if (childs.MatixStyle)
                                    {
                                        responseMatrix = oForm.Items.Item(kvp.Value).Specific as SAPbouiCOM.Matrix;

                                        int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                        for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                        {
                                            var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                            newColumn = responseMatrix.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                            // Only tYES shows the column and sets its header to
                                            // the Description; any other value just hides it.
                                            if (currentPAPIDimension.IsActive == SAPbobsCOM.BoYesNoEnum.tYES)
                                            {
                                                newColumn.Visible = true;
                                                newColumn.TitleObject.Caption = currentPAPIDimension.Description;
                                            }
                                            else
                                            {
                                                newColumn.Visible = false;
                                            }
                                        }

                                        // The matrix is resized after all of its dimension columns
                                        // have been set.
                                        responseMatrix.AutoResizeColumns();
                                    }
                                    else
                                    {
                                        // Grid children follow the same IsActive rule, using
                                        // columns found by MatrixColumnCode.
                                        var uds = (oForm.Items.Item(childs.GridUid).Specific as SAPbouiCOM.Grid);

                                        int dimensionCount = distributionRule.ChildBeansList[kvp.Value].DimensionsList.Count;

                                        for (int dimension = 1; dimension <= dimensionCount; dimension++)
                                        {
                                            var currentPAPIDimension = distributionRule.ChildBeansList[kvp.Value].DimensionsList[dimension];
                                            var col = uds.Columns.Item(currentPAPIDimension.MatrixColumnCode);
                                            // For example, if keys 1 and 2 are tYES and key 3 is
                                            // not, the first two columns show with their
                                            // Descriptions as headers and the third is hidden.
                                            if (currentPAPIDimension.IsActive == SAPbobsCOM.BoYesNoEnum.tYES)
                                            {
                                                col.Visible = true;
                                                col.TitleObject.Caption = currentPAPIDimension.Description;
                                            }
                                            else
                                            {
                                                col.Visible = false;
                                            }
                                        }

                                        // Resizing here fits the grid to whichever columns ended
                                        // up visible.
                                        uds.AutoResizeColumns();
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                }
            }
        }
    }
}
