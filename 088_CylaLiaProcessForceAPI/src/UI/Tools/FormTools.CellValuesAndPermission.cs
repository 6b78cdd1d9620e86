/*
 * Sets a result-value column of a quality-control form matrix editable or read-only row by row,
 * and separately switches off controls when a permission is not granted.
 * Set_ValueTo_ColumnAsEditable works out which of three document types the udo is, picks that
 * form's table name, matrix and column IDs, and walks the child lines. For each line that has a
 * condition, it asks Get_ValueTo_Cell for a Cells element. It then applies all rows to the matrix
 * in one CommonSetting XML update while the form is frozen. Get_ValueTo_Cell looks up column
 * positions stored for the form's UniqueID under a key chosen by matrix kind.
 * SetControlsPermission does not depend on the other two methods.
 */
using System;
using SAPbouiCOM;
using PTests = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using PTestsTemplate = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using Tests = CylaLia.ProcessForce.API.Documents.QualityControl.Test;
using System.Xml.Linq;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        /// <summary>
        /// rowNumber is one-based, and 0 or a negative value processes every line. The method
        /// returns without changes if udo matches none of the three types, if the form type differs
        /// from the chosen table name, or if the child collection is null. Exceptions go to the
        /// error handler instead of propagating.
        /// </summary>
        [Log("detailed")]
        internal static void Set_ValueTo_ColumnAsEditable(SAPbouiCOM.Form form, object udo, QCMatrixKind qcMatrixKind, int rowNumber = 0)
        {
            try
            {
                if (udo == null)
                    return;

                PTestsTemplate.ITestProtocolTemplate testProtocolTemplate = udo as PTestsTemplate.ITestProtocolTemplate;
                PTests.ITestProtocol testProtocol = udo as PTests.ITestProtocol;
                Tests.QualityControlTest2.IQualityControlTest2 qualityControlTest = udo as Tests.QualityControlTest2.IQualityControlTest2;

                if (testProtocolTemplate == null && testProtocol == null && qualityControlTest == null)
                    return;

                var isTestProperty = qcMatrixKind == QCMatrixKind.TestProperty;
                string headerTableName = string.Empty;
                string matrixItemName = string.Empty;
                string editorUIDName = string.Empty;
                IUDOChildBean iUDOChildBean = null;

                // These are separate ifs rather than else-ifs, so a udo matching more than one
                // type takes the names from the last matching block. The template has only one
                // property matrix, so qcMatrixKind does not affect it.
                if (testProtocolTemplate != null)
                {
                    headerTableName = "CT_PF_TestTempl";
                    matrixItemName = "tptPrpMtx";
                    editorUIDName = "prpRVTCol";
                    iUDOChildBean = testProtocolTemplate.Properties;
                }
                if (testProtocol != null)
                {
                    headerTableName = "CT_PF_TestPrcl";
                    matrixItemName = isTestProperty ? "tprPrpMtx" : "tprIPrMtx";
                    editorUIDName = isTestProperty ? "prpRVTCol" : "iprRVTCol";
                    iUDOChildBean = isTestProperty ? testProtocol.Properties : testProtocol.ItemProperties;
                }
                if (qualityControlTest != null)
                {
                    headerTableName = "CT_PF_QCTest";
                    matrixItemName = isTestProperty ? "QctTsRMtx" : "QctIPrMtx";
                    editorUIDName = isTestProperty ? "valToCol" : "iprRVTCol";
                    iUDOChildBean = isTestProperty ? qualityControlTest.TestResults : qualityControlTest.ItemProperties;
                }

                if (string.IsNullOrEmpty(headerTableName) || string.IsNullOrEmpty(matrixItemName) || string.IsNullOrEmpty(editorUIDName))
                    return;

                if (iUDOChildBean == null)
                    return;

                // The form's TypeEx is expected to equal the header table name. Any other form is
                // left untouched.
                if (form.TypeEx != headerTableName)
                    return;

                var items = form.Items;
                var actualTestPropertyMatrixItem = items.Item(matrixItemName);
                var matrix = actualTestPropertyMatrixItem.Specific as SAPbouiCOM.Matrix;
                var commonSetting = matrix.CommonSetting;

                // Builds XML in the shape CommonSetting > Rows > Row(rowNum) > Cells >
                // Cell(colNum, editable).
                var commonSetingXMLRoot = new XElement("CommonSetting");
                var rowsXMLRoot = new XElement("Rows");
                commonSetingXMLRoot.Add(rowsXMLRoot);
                try
                {
                    // Freezing stops repainting during the update. The finally block unfreezes the
                    // form and releases the COM objects even if building or applying the XML
                    // throws.
                    form.Freeze(true);
                    for (var i = 0; i < iUDOChildBean.Count; i++)
                    {
                        // Example: rowNumber 3 skips every index except i = 2, which produces Row
                        // rowNum="3".
                        if (rowNumber > 0 && i != (rowNumber - 1))
                        {
                            continue;
                        }

                        // Moves the bean cursor so the U_Expression reads below refer to line i.
                        iUDOChildBean.SetCurrentLine(i);

                        Enumerators.ConditionType? cond = null;
                        if (testProtocolTemplate != null)
                        {
                            cond = testProtocolTemplate.Properties.U_Expression;
                        }
                        else if (testProtocol != null)
                        {
                            cond = isTestProperty ? testProtocol.Properties.U_Expression : testProtocol.ItemProperties.U_Expression;
                        }
                        else if (qualityControlTest != null)
                        {
                            cond = isTestProperty ? qualityControlTest.TestResults.U_Expression : qualityControlTest.ItemProperties.U_Expression;
                        }

                        // Lines with no condition get no Row element, so their cells keep their
                        // current editability.
                        if (cond.HasValue)
                        {
                            var rowXMLRoot = new XElement("Row", new XAttribute("rowNum", (i + 1)));
                            var cellsXMLRoot = Get_ValueTo_Cell(form, qcMatrixKind, columnId: editorUIDName, conditionType: cond.Value);
                            rowXMLRoot.Add(cellsXMLRoot);
                            rowsXMLRoot.Add(rowXMLRoot);
                        }
                    }
                    // A single UpdateFromXML call applies every collected row. If no line had a
                    // condition, an empty Rows element is sent.
                    commonSetting.UpdateFromXML(commonSetingXMLRoot.ToString());
                }
                finally
                {
                    form.Freeze(false);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(commonSetting, matrix, actualTestPropertyMatrixItem, items);
                }
            }
            catch (Exception ex)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
        }

        [Log("detailed")]
        internal static XElement Get_ValueTo_Cell(SAPbouiCOM.Form form, QCMatrixKind qcMatrixKind, string columnId, Enumerators.ConditionType conditionType)
        {
            // Always returns a Cells element. It stays empty for an unhandled kind, a missing
            // stored column map, or a column that is not found.
            var cellsXMLRoot = new System.Xml.Linq.XElement("Cells");

            var columnsIndexesItemKey = string.Empty;
            switch (qcMatrixKind)
            {
                case QCMatrixKind.TestProperty:
                    columnsIndexesItemKey = "testPropertiesColumnIndexes";
                    break;
                case QCMatrixKind.ItemProperty:
                    columnsIndexesItemKey = "itemPropertiesColumnIndexes";
                    break;
            }

            if (string.IsNullOrEmpty(columnsIndexesItemKey))
                return cellsXMLRoot;

            // The column positions must already have been stored for this form's UniqueID under
            // the kind-specific key. Otherwise no cell is produced.
            MatrixColumns columnsIndexes = CylaLia.Core.UI.Tools.FormDataHolder.GetResource(form.UniqueID, columnsIndexesItemKey) as MatrixColumns;
            if (columnsIndexes == null)
                return cellsXMLRoot;

            var columnIndex = columnsIndexes.GetColumnIndex(columnId);
            // Example: a column found at index 4 with condition Between gives Cell colNum="4"
            // editable="true". Any other condition gives editable="false", which makes the cell
            // read-only.
            if (columnIndex > -1)
                cellsXMLRoot.Add(new XElement("Cell", new XAttribute("colNum", columnIndex), new XAttribute("editable", conditionType == Enumerators.ConditionType.Between)));

            return cellsXMLRoot;
        }

        /// <summary>
        /// Acts only when IsEnabledAccordingPermission returns false for permissionId. Each listed
        /// control then has the chosen auto-managed attribute (editable by default) turned off in
        /// every form mode, since -1 selects all modes. When permission is granted nothing changes,
        /// so controls disabled earlier are not switched back on.
        /// </summary>
        [Log("detailed")]
        internal static void SetControlsPermission(Form form, string[] controlIds, string permissionId, BoAutoManagedAttr type = BoAutoManagedAttr.ama_Editable)
        {
            if (!IsEnabledAccordingPermission(permissionId))
            {
                var items = form.Items;
                try
                {
                    foreach (var controlId in controlIds)
                    {
                        // Each item is released in its own finally, so an exception mid-loop still
                        // frees that reference. The Items collection is released in the outer
                        // finally.
                        var item = items.Item(controlId);
                        try
                        {
                            item.SetAutoManagedAttribute(type, -1, BoModeVisualBehavior.mvb_False);
                        }
                        finally
                        {
                            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(item);
                        }
                    }
                }
                finally
                {
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(items);
                }
            }
        }
    }
}
