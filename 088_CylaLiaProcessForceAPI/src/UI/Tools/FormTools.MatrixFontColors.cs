/*
 * Sets up controls on quality-control forms and recolors rows and cells in their property
 * matrices. SetQCTestFormControls applies date and status permissions on the QC test form and
 * turns the NCMR insert-code box on or off from the UDO's U_Ncmr flag. SetFontColorInMatrix works
 * out from the interface the UDO implements which form, matrix, child lines and column ids apply.
 * It then walks the child lines and builds one CommonSetting XML document, taking each row's Cells
 * element from GetCellFontColors, and applies it while the form is frozen. GetCellFontColors turns
 * column ids into indexes through a MatrixColumns resource stored per form, and swaps two font
 * colors between reference-code columns and value columns. Exceptions are passed to
 * ExceptionHandler.RegisterError rather than thrown to the caller.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using SAP = SAPbouiCOM;

using QualityControlTools = CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTools;
using TestProtocol = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using TestProtocolTemplate = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using QualityControlTest2 = CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.Tools;
#endregion Using Directives

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        [Log( "detailed" )]
        internal static void SetQCTestFormControls(SAP.Form form, QualityControlTest2.IQualityControlTest2 udo)
        {
            // The two try blocks are independent, so a failure while setting dates or permissions
            // still lets the NCMR box be updated below.
            try
            {
                SetDatesAvailability(form, udo);
                SetControlsPermission(form, new string[] { "TstStsCmb", "PsFDatTbx" }, "CT_PF_QCTestStatCtrl", SAP.BoAutoManagedAttr.ama_Editable);
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }

            try
            {
                // Any U_Ncmr value other than "Y", including null or empty, clears the NCMR insert
                // code and number on the UDO and disables the box.
                if (udo.U_Ncmr != "Y")
                {
                    try
                    {
                        // The freeze brackets the data changes and the Enabled change, and the
                        // finally unfreezes the form even if the item lookup throws.
                        form.Freeze(true);

                        udo.U_NcmrInsCode = "";
                        udo.U_NcmrNo = 0;
                        form.Items.Item("NcInCdTbx").Enabled = false;
                    }
                    finally
                    {
                        form.Freeze(false);
                    }
                }
                else
                {
                    // With "Y" the existing insert code and number are kept and only the box is
                    // enabled.
                    form.Items.Item("NcInCdTbx").Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
        }

        [Log( "detailed" )]
        internal static void SetFontColorInMatrix(SAP.Form form,
                                                  dynamic udo,
                                                  QCMatrixKind qcMatrixKind,
                                                  int rowNumber = 0
                                                 )
        {
            try
            {
                // A null UDO, or one that implements none of the three document interfaces,
                // returns without touching the form.
                if (udo == null)
                {
                    return;
                }

                TestProtocolTemplate.ITestProtocolTemplate testProtocolTemplate = udo as TestProtocolTemplate.ITestProtocolTemplate;
                TestProtocol.ITestProtocol testProtocol = udo as TestProtocol.ITestProtocol;
                QualityControlTest2.IQualityControlTest2 qcTest = udo as QualityControlTest2.IQualityControlTest2;
                if (testProtocolTemplate == null
                    && testProtocol == null
                    && qcTest == null)
                {
                    return;
                }

                // Any kind other than TestProperty selects the item-property matrix and lists in
                // the protocol and QC test branches, while the template branch always uses
                // Properties.
                bool isTestProperty = qcMatrixKind == QCMatrixKind.TestProperty;

                bool isQcTest = false;
                string formTypeEx = string.Empty;
                string matrixId = string.Empty;

                Core.IUDOChildBean childBean = null;
                List<string> referenceCodeBasedColumnIds = null;
                List<string> notReferenceCodeBasedColumnIds = null;

                if (testProtocolTemplate != null)
                {
                    formTypeEx = "CT_PF_TestTempl";
                    matrixId = "tptPrpMtx";

                    childBean = testProtocolTemplate.Properties;
                    referenceCodeBasedColumnIds = new List<string>() { "prpRfCCol", "prpRfNCol" };
                    notReferenceCodeBasedColumnIds = new List<string>() { "prpRVFCol", "prpRVTCol", "prpExpCol" };
                }
                // The three checks are not exclusive, so when more than one cast succeeds, a later
                // block overwrites the values set by an earlier one.
                if (testProtocol != null)
                {
                    formTypeEx = "CT_PF_TestPrcl";
                    matrixId = isTestProperty ? "tprPrpMtx" : "tprIPrMtx";

                    childBean = isTestProperty ? testProtocol.Properties : (Core.IUDOChildBean)testProtocol.ItemProperties;
                    referenceCodeBasedColumnIds = isTestProperty ? new List<string>() { "prpRfCCol", "prpRfNCol" } : new List<string>() { "iprRfCCol", "iprRfNCol" };
                    notReferenceCodeBasedColumnIds = isTestProperty ? new List<string>() { "prpRVFCol", "prpRVTCol", "prpExpCol" } : new List<string>() { "iprRVFCol", "iprRVTCol", "iprExpCol" };
                }
                if (qcTest != null)
                {
                    formTypeEx = "CT_PF_QCTest";
                    matrixId = isTestProperty ? "QctTsRMtx" : "QctIPrMtx";

                    childBean = isTestProperty ? qcTest.TestResults : (Core.IUDOChildBean)qcTest.ItemProperties;
                    // The QC test lists carry four ids each and add the test reference and test
                    // value columns to the property columns.
                    referenceCodeBasedColumnIds = isTestProperty ? new List<string>() { "refCodCol", "refNamCol", "tstRfCCol", "tstRfNCol" } : new List<string>() { "iprRfCCol", "iprRfNCol", "tstRfCCol", "tstRfNCol" };
                    notReferenceCodeBasedColumnIds = isTestProperty ? new List<string>() { "valFrmCol", "valToCol", "exprCol", "tstValCol" } : new List<string>() { "iprRVFCol", "iprRVTCol", "iprExpCol", "tstValCol" };

                    isQcTest = true;
                }

                if (string.IsNullOrEmpty(formTypeEx)
                    || string.IsNullOrEmpty(matrixId)
                    || referenceCodeBasedColumnIds == null
                    || notReferenceCodeBasedColumnIds == null
                    || childBean == null
                   )
                {
                    return;
                }
                // The form must match the document type, so a QC test UDO passed with a test
                // protocol form returns with no change.
                if (form.TypeEx != formTypeEx)
                {
                    return;
                }

                SAP.Items items = form.Items;
                SAP.Item item = items.Item(matrixId);
                SAP.Matrix matrix = item.Specific as SAP.Matrix;
                SAP.CommonSetting commonSetting = matrix.CommonSetting;

                // The XML has the shape CommonSetting, Rows, Row (rowNum, and backColor for QC
                // tests only), Cells, Cell (colNum, fontColor).
                XElement commonSettingElement = new XElement("CommonSetting");
                XElement rowsElement = new XElement("Rows");
                commonSettingElement.Add(rowsElement);

                try
                {
                    form.Freeze(true);

                    // Only the QC test branch sets this value, and a Row element carries it only
                    // when isQcTest is true.
                    int rowBackColor = 0;
                    for (int rowIndex = 0; rowIndex < childBean.Count; ++rowIndex)
                    {
                        // rowNumber is 1-based and 0 or less means every row. For example,
                        // rowNumber 3 handles only rowIndex 2, written as rowNum 3. A rowNumber
                        // above Count leaves Rows empty.
                        if (rowNumber > 0 && rowIndex != rowNumber - 1)
                        {
                            continue;
                        }

                        // Moving the current line is what makes the U_RefCode, U_PrpCode and
                        // U_PassFail reads below return this row's values.
                        childBean.SetCurrentLine(rowIndex);

                        string referenceCode = string.Empty;
                        if (testProtocolTemplate != null)
                        {
                            referenceCode = testProtocolTemplate.Properties.U_RefCode;
                        }
                        else if (testProtocol != null)
                        {
                            referenceCode = isTestProperty
                                          ? testProtocol.Properties.U_RefCode
                                          : testProtocol.ItemProperties.U_RefCode;
                        }
                        else if (qcTest != null)
                        {
                            referenceCode = isTestProperty
                                          ? qcTest.TestResults.U_RefCode
                                          : qcTest.ItemProperties.U_RefCode;

                            // A row with a blank property code gets the fixed value 16448250. Any
                            // other row takes its color from QualityControlTools.GetRowBackColor
                            // based on the pass/fail field.
                            rowBackColor = string.IsNullOrWhiteSpace(isTestProperty ? qcTest.TestResults.U_PrpCode : qcTest.ItemProperties.U_PrpCode)
                                         ? 16448250
                                         : QualityControlTools.GetRowBackColor(isTestProperty ? qcTest.TestResults.U_PassFail : qcTest.ItemProperties.U_PassFail)
                                         ;
                        }

                        // Row numbers in the XML are 1-based, so rowIndex 0 becomes rowNum 1.
                        XElement rowElement = isQcTest
                            ? new XElement("Row",
                                new XAttribute("rowNum", rowIndex + 1),
                                new XAttribute("backColor", rowBackColor)
                              )
                            : new XElement("Row",
                                new XAttribute("rowNum", rowIndex + 1)
                              )
                            ;

                        // The form is passed on so the column indexes are looked up in this form's
                        // own stored resources.
                        XElement cellsElement = GetCellFontColors(form, qcMatrixKind, referenceCodeBasedColumnIds, notReferenceCodeBasedColumnIds, referenceCode);

                        rowElement.Add(cellsElement);
                        rowsElement.Add(rowElement);
                    }

                    // All rows are applied in a single UpdateFromXML call after the loop, not once
                    // per row.
                    commonSetting.UpdateFromXML(commonSettingElement.ToString());
                }
                finally
                {
                    // Unfreezing and handing the COM references to Memory.ReleaseComObject happen
                    // in the finally, so they run even when building or applying the XML throws.
                    form.Freeze(false);

                    Memory.ReleaseComObject( commonSetting, matrix, item, items );
                }
            }
            catch (Exception ex)
            {
                // The caller gets no exception, and the error is only registered.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
        }

        /// <summary>
        /// Builds the Cells element for one row. Reference-code columns and value columns get
        /// opposite colors depending on whether the row's reference code is blank.
        /// </summary>
        [Log( "detailed" )]
        internal static XElement GetCellFontColors(SAP.Form form,
                                                   QCMatrixKind qcMatrixKind,
                                                   List<string> referenceCodeBasedColumnIds,
                                                   List<string> notReferenceCodeBasedColumnIds,
                                                   string referenceCode
                                                  )
        {
            XElement cellsElement = new XElement("Cells");

            // An empty or null reference list returns an empty Cells element even if the other
            // list has ids.
            if (referenceCodeBasedColumnIds == null || referenceCodeBasedColumnIds.Count == 0)
            {
                return cellsElement;
            }

            string resourceKeyName = string.Empty;
            // The matrix kind picks the resource key under which the form's column-index map is
            // stored, and any other kind yields an empty Cells element.
            switch (qcMatrixKind)
            {
                case QCMatrixKind.TestProperty:
                    resourceKeyName = "testPropertiesColumnIndexes";
                    break;
                case QCMatrixKind.ItemProperty:
                    resourceKeyName = "itemPropertiesColumnIndexes";
                    break;
                default:
                    resourceKeyName = string.Empty;
                    break;
            }

            if (string.IsNullOrEmpty(resourceKeyName))
            {
                return cellsElement;
            }

            // The map is looked up by the form's UniqueID, so each open form instance uses its own
            // column positions.
            MatrixColumns columnIndexes = FormDataHolder.GetResource( form.UniqueID, resourceKeyName ) as MatrixColumns;

            bool isReferenceCodeNotNullOrQhiteSpace = !string.IsNullOrWhiteSpace(referenceCode);

            // For example, reference code "ABC" gives reference columns 0 and value columns
            // 13158600, while a blank or whitespace code swaps the two values.
            int referenceCodeBasedFontColor = isReferenceCodeNotNullOrQhiteSpace ? 0 : 13158600;
            int notReferenceCodeBasedFontColor = isReferenceCodeNotNullOrQhiteSpace ? 13158600 : 0;

            foreach (string columnId in referenceCodeBasedColumnIds)
            {
                int columnIndex = columnIndexes.GetColumnIndex(columnId);
                // An id that GetColumnIndex reports as -1 is skipped, so no Cell is written for a
                // column the form's map doesn't contain.
                if (columnIndex > -1)
                {
                    cellsElement.Add(new XElement("Cell",
                                                  new XAttribute("colNum", columnIndex),
                                                  new XAttribute("fontColor", referenceCodeBasedFontColor)
                                                 ));
                }
            }

            // Value columns are written after the reference columns and use the opposite color.
            foreach (string columnId in notReferenceCodeBasedColumnIds)
            {
                int columnIndex = columnIndexes.GetColumnIndex(columnId);
                if (columnIndex > -1)
                {
                    cellsElement.Add(new XElement("Cell",
                                                  new XAttribute("colNum", columnIndex),
                                                  new XAttribute("fontColor", notReferenceCodeBasedFontColor)
                                                 ));
                }
            }

            return cellsElement;
        }
    }
}
