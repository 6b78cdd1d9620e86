/*
 * Holds the string identifiers that the SAP Business One UI API uses to find quality control
 * forms, their items, matrices and matrix columns, plus helpers that switch controls between
 * editable and read-only. The constants are nested as form, then controls, then tab or matrix,
 * then columns, so a call site names a UID by its full path, for example
 * QualityControlTestFormConst.Controls.TestResults.Properties.Columns.PassFail. The helpers each
 * look up a COM item by UID, change one attribute, and release the item in a finally block.
 * DisableControlsIfHaventPermission first asks IsEnabledAccordingPermission whether the current
 * user has full authorization, and touches controls only when that answer is false.
 */
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Tools;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        #region QualityControl

        #region Translation

        #region TestTemplate

        /// <summary>
        /// Identifiers for the test protocol template form, which has a single property matrix.
        /// </summary>
        internal class QualityControlTestProtocolTemplateFormConst
        {
            /// <summary>
            /// Form type string that tells this form apart from the other quality control forms.
            /// </summary>
            internal const string FormTypeEx = "CT_PF_TestTempl";

            internal class Controls
            {
                internal class TestResults
                {
                    internal class Properties
                    {
                        /// <summary>
                        /// UID of the property matrix; the column UIDs below are looked up inside
                        /// this matrix, not on the form.
                        /// </summary>
                        internal const string Matrix = "tptPrpMtx";

                        internal class Columns
                        {
                            public const string RowNo = "rowNoCol";
                            public const string LineNo = "lineNoCol";
                            /// <summary>
                            /// Here the sequence column UID is "Sequence", while the protocol and
                            /// test forms use "sequencCol", so column constants cannot be swapped
                            /// between forms even when their names match.
                            /// </summary>
                            public const string Sequence = "Sequence";
                            public const string PropertyCode = "prpCodCol";
                            public const string PropertyName = "prpNamCol";
                            public const string ValidFromDate = "prpVFDCol";
                            public const string ValidToDate = "prpVTDCol";
                            public const string Expression = "prpExpCol";
                            public const string RangeValueFrom = "prpRVFCol";
                            public const string RangeValueTo = "prpRVTCol";
                            public const string UnitOfMeasure = "prpUomCol";
                            public const string ReferenceCode = "prpRfCCol";
                            public const string ReferenceName = "prpRfNCol";
                            public const string CreateDate = "prpCrDCol";
                            public const string UpdateDate = "prpUpDCol";
                        }
                    }
                }
            }
            
        }


        #endregion

        #region TestProtocol
        /// <summary>
        /// Identifiers for the test protocol form: the same property matrix layout as the template,
        /// a Remarks column, and a second matrix for item properties.
        /// </summary>
        internal class QualityControlTestProtocolFormConst
        {
            internal const string FormTypeEx = "CT_PF_TestPrcl";

            internal class Controls
            {
                internal class TestResults
                {
                    internal class Properties
                    {
                        /// <summary>
                        /// The matrix UID differs from the template's by one letter, so code shared
                        /// by both forms must take the matrix UID from the right class.
                        /// </summary>
                        internal const string Matrix = "tprPrpMtx";

                        internal class Columns
                        {
                            public const string RowNo = "rowNoCol";
                            public const string LineNo = "lineNoCol";
                            public const string Sequence = "sequencCol";
                            public const string PropertyCode = "prpCodCol";
                            public const string PropertyName = "prpNamCol";
                            public const string ValidFromDate = "prpVFDCol";
                            public const string ValidToDate = "prpVTDCol";
                            public const string Expression = "prpExpCol";
                            public const string RangeValueFrom = "prpRVFCol";
                            public const string RangeValueTo = "prpRVTCol";
                            public const string UnitOfMeasure = "prpUomCol";
                            public const string ReferenceCode = "prpRfCCol";
                            public const string ReferenceName = "prpRfNCol";
                            public const string CreateDate = "prpCrDCol";
                            public const string UpdateDate = "prpUpDCol";
                            public const string Remarks = "prpRmkCol";
                        }
                    }
                }

                /// <summary>
                /// Item properties use a separate matrix whose column UIDs start with "ipr" instead
                /// of "prp".
                /// </summary>
                internal class ItemProperties
                {
                    internal class Properties
                    {
                        internal const string Matrix = "tprIPrMtx";

                        internal class Columns
                        {
                            /// <summary>
                            /// RowNo, LineNo and Sequence repeat the UIDs used in the test results
                            /// matrix; column UIDs only need to be unique within one matrix.
                            /// </summary>
                            public const string RowNo = "rowNoCol";
                            public const string LineNo = "lineNoCol";
                            public const string Sequence = "sequencCol";
                            public const string PropertyCode = "iprCodCol";
                            public const string PropertyName = "iprNamCol";
                            public const string ValidFromDate = "iprVFDCol";
                            public const string ValidToDate = "iprVTDCol";
                            public const string Expression = "iprExpCol";
                            public const string RangeValueFrom = "iprRVFCol";
                            public const string RangeValueTo = "iprRVTCol";
                            public const string UnitOfMeasure = "iprUomCol";
                            public const string ReferenceCode = "iprRfCCol";
                            public const string ReferenceName = "iprRfNCol";
                            public const string CreateDate = "iprCrDCol";
                            public const string UpdateDate = "iprUpDCol";
                            public const string Remarks = "iprRmkCol";
                        }
                    }
                }
            }

        }

        #endregion


        #endregion

        #region TestForm


        /// <summary>
        /// Identifiers for the quality control test form: header fields, the "you can also" button
        /// with its menu entries, and the test results, item properties and defects tabs.
        /// </summary>
        internal class QualityControlTestFormConst
        {
            internal const string FormTypeEx = "CT_PF_QCTest";

            internal class Controls
            {
                /// <summary>
                /// Button whose menu entries are identified by the values in YouCanAlsoButtonItems.
                /// </summary>
                internal const string YouCanAlsoButton = "YoCnAlBtn";
                internal const string ItemCodeEditText = "ItmCodTbx";
                internal const string CreatedDateEditText = "CrdDatTbx";
                internal const string StartDateEditText = "StrDatTbx";
                internal const string OnHoldDateEditText = "OnHDatTbx";
                internal const string WaitingNcmrDateEditText = "WtNDatTbx";
                internal const string ClosedDateEditText = "CldDatTbx";
                internal const string TestStatusComboBox = "TstStsCmb";
                internal const string PassFailDateEditText = "PsFDatTbx";

                /// <summary>
                /// Each value identifies one menu entry of the "you can also" button, so every
                /// value here must be distinct for a chosen entry to be matched.
                /// </summary>
                internal class YouCanAlsoButtonItems
                {
                    internal const string CreateNcmr = "NC";
                    internal const string CreateStockTransferAllToQCWarehouse = "STA->QcWhs";
                    internal const string CreateTransferRequestAllToQCWarehouse = "TRA->QcWhs";
                    internal const string CreateStockTransferAllFromQCWarehouse = "STA<-QcWhs";
                    internal const string CreateTransferRequestAllFromQCWarehouse = "TRA<-QcWhs";
                    internal const string CreateStockTransferSamplesToQCWarehouse = "ST->QcWhs";
                    internal const string CreateTransferRequestSamplesToQCWarehouse = "TR->QcWhs";
                    internal const string CreateStockTransferSamplesFromQCWarehouse = "ST<-QcWhs";
                    internal const string CreateTransferRequestSamplesFromQCWarehouse = "TR<-QcWhs";
                }

                internal class TestResults
                {
                    /// <summary>
                    /// UID of the tab that holds the test results matrix.
                    /// </summary>
                    internal const string Tab = "TstRstTab";

                    internal class Properties
                    {
                        internal const string Matrix = "QctTsRMtx";



                        /// <summary>
                        /// Column UIDs for which sorting is supported: RowNo, Sequence and
                        /// PropertyCode. They are taken from the constants below, so if one of
                        /// those values changes, this list follows it.
                        /// </summary>
                        internal static List<string> SortSupportedColumns = new List<string> { Columns.RowNo, Columns.Sequence, Columns.PropertyCode };

                        /// <summary>
                        /// Unlike the protocol forms, this matrix has no validity date columns; it
                        /// adds tested value, pass/fail and reason columns, and its expression,
                        /// range and reference columns have UIDs of their own.
                        /// </summary>
                        internal class Columns
                        {
                            internal const string RowNo = "rowNoCol";
                            internal const string LineNo = "lineNoCol";
                            internal const string Sequence = "sequencCol";
                            internal const string PropertyCode = "prpCodCol";
                            internal const string PropertyName = "prpNamCol";
                            internal const string Expression = "exprCol";
                            internal const string ValueFrom = "valFrmCol";
                            internal const string ValueTo = "valToCol";
                            internal const string UnitOfMeasure = "uomCol";
                            internal const string ReferenceCode = "refCodCol";
                            internal const string ReferenceName = "refNamCol";
                            internal const string TestedValue = "tstValCol";
                            internal const string TestedReferenceCode = "tstRfCCol";
                            internal const string TestedReferenceName = "tstRfNCol";
                            internal const string PassFail = "pasFalCol";
                            internal const string ReasonCode = "rsnCodCol";
                            internal const string ReasonName = "rsnNamCol";
                            internal const string Remarks = "rmkCol";
                        }
                    }
                }

                internal class ItemProperties
                {
                    /// <summary>
                    /// UID of the tab that holds the item properties matrix.
                    /// </summary>
                    internal const string Tab = "ItmPrpTab";

                    internal class Properties
                    {
                        internal const string Matrix = "QctIPrMtx";



                        /// <summary>
                        /// Within this class, Columns resolves to
                        /// ItemProperties.Properties.Columns, so PropertyCode here is "iprCodCol"
                        /// and not the "prpCodCol" of the test results list.
                        /// </summary>
                        internal static List<string> SortSupportedColumns = new List<string> { Columns.RowNo, Columns.Sequence, Columns.PropertyCode };

                        internal class Columns
                        {
                            internal const string RowNo = "rowNoCol";
                            internal const string LineNo = "lineNoCol";
                            internal const string Sequence = "sequencCol";
                            internal const string PropertyCode = "iprCodCol";
                            internal const string PropertyName = "iprNamCol";
                            internal const string ValidFromDate = "iprVFDCol";
                            internal const string ValidToDate = "iprVTDCol";
                            internal const string Expression = "iprExpCol";
                            internal const string RangeValueFrom = "iprRVFCol";
                            internal const string RangeValueTo = "iprRVTCol";
                            internal const string UnitOfMeasure = "iprUomCol";
                            internal const string ReferenceCode = "iprRfCCol";
                            internal const string ReferenceName = "iprRfNCol";
                            /// <summary>
                            /// Tested value, pass/fail and reason columns share their UIDs with the
                            /// test results matrix; this works only because they live in a
                            /// different matrix.
                            /// </summary>
                            internal const string TestedValue = "tstValCol";
                            internal const string TestedReferenceCode = "tstRfCCol";
                            internal const string TestedReferenceName = "tstRfNCol";
                            internal const string PassFail = "pasFalCol";
                            internal const string ReasonCode = "rsnCodCol";
                            internal const string ReasonName = "rsnNamCol";
                            internal const string CreateDate = "iprCrDCol";
                            internal const string UpdateDate = "iprUpDCol";
                            internal const string Remarks = "iprRmkCol";
                        }
                    }
                }

                internal class Defects
                {
                    /// <summary>
                    /// UID of the text box that holds the NCMR inspector code on the defects part
                    /// of the form.
                    /// </summary>
                    internal const string NcmrInspectorCodeEditText = "NcInCdTbx";
                }

            }
        }

        #endregion

        #region TestPoolForm

        /// <summary>
        /// Identifiers for the test pool form: a samples grid, header fields, a data table UID, and
        /// captions for the grid columns.
        /// </summary>
        internal class QualityControlTestPoolFormConst
        {
            internal const string FormTypeEx = "CT_PF_QCPool";

            /// <summary>
            /// Maps a data table column name to the key of its translated caption. DocNum and
            /// U_QcTestNo share the same key, so both columns get the same caption. Every name in
            /// SamplesGrid.ColumnList has a key here, so a lookup with the indexer finds an entry
            /// for each listed column.
            /// </summary>
            internal static Dictionary<string, string> ColumnNameToTranslationMessageMapping =
               new Dictionary<string, string>
               {
                   { "DocNum","QualityControlTestPoolU_QcTestNoColumn"},
                   { "U_QcTestNo","QualityControlTestPoolU_QcTestNoColumn"},
                   { "U_TestProtocolNo","QualityControlTestPoolU_TestProtocolNoColumn"},
                   { "U_SampleId","QualityControlTestPoolU_SampleIdColumn"},
                   { "U_Description","QualityControlTestPoolU_DescriptionColumn"},
                   { "Series","QualityControlTestPoolU_SeriesColumn"},
                   { "U_TestStatus","QualityControlTestPoolU_TestStatusColumn"},
                   { "U_InsCode","QualityControlTestPoolU_InsCodeColumn"},
                   { "U_Created","QualityControlTestPoolU_CreatedColumn"},
                   { "U_Start","QualityControlTestPoolU_StartColumn"},
                   { "U_Closed","QualityControlTestPoolU_ClosedColumn"},
                   { "U_PassFailDate","QualityControlTestPoolU_PassFailDateColumn"}
               };

            internal class Controls
            {
                internal class SamplesGrid
                {
                    /// <summary>
                    /// This UID has the same value as the test results matrix on the test form.
                    /// That causes no clash, because item UIDs are looked up per form.
                    /// </summary>
                    internal const string Uid = "QctTsRMtx";
                    /// <summary>
                    /// Column names for the grid, in display order. The collection is returned
                    /// through AsReadOnly, so callers cannot add or remove entries. Five names come
                    /// from the Columns constants and the rest are written as literals.
                    /// </summary>
                    internal static readonly IList<string> ColumnList = new List<string>
                        {
                            Columns.SampleId,
                            Columns.DocNum,
                            Columns.QcTestNo,
                            Columns.TestProtocolNo,
                            "U_Description",
                            "Series",
                            Columns.TestStatus,
                            "U_InsCode",
                            "U_Created",
                            "U_Start",
                            "U_Closed",
                            "U_PassFailDate"
                        }.AsReadOnly();



                    /// <summary>
                    /// Column names that other code refers to by constant; they match the keys used
                    /// in ColumnList and in the caption map.
                    /// </summary>
                    internal struct Columns
                    {
                        internal const string SampleId = "U_SampleId";
                        internal const string DocNum = "DocNum";
                        internal const string QcTestNo = "U_QcTestNo";
                        internal const string TestProtocolNo = "U_TestProtocolNo";
                        internal const string TestStatus = "U_TestStatus";
                    }
                }

                /// <summary>
                /// These edit text and combo box UIDs have the same values as those on the quality
                /// control test form.
                /// </summary>
                internal const string CreatedDateEditText = "CrdDatTbx";
                internal const string StartDateEditText = "StrDatTbx";
                internal const string OnHoldDateEditText = "OnHDatTbx";
                internal const string WaitingNcmrDateEditText = "WtNDatTbx";
                internal const string ClosedDateEditText = "CldDatTbx";
                internal const string TestStatusComboBox = "TstStsCmb";
                internal const string PassFailDateEditText = "PsFDatTbx";
                /// <summary>
                /// Present only on the pool form; the test form has no constant for it.
                /// </summary>
                internal const string ManufacturingOrderOperationNameEditText = "MnfONmTbx";
            }

            internal class DataSources
            {
                internal struct Datatables
                {
                    internal struct SamplesDataTable
                    {
                        /// <summary>
                        /// UID under which the samples data table is registered in the form's data
                        /// sources.
                        /// </summary>
                        internal const string Uid = "SamplesDataTable";
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Matrix

        internal partial class MatrixColumns
        {
            /// <summary>
            /// Maps string keys to integer indexes; because it is private, only members of the
            /// MatrixColumns partial declarations can read or fill it.
            /// </summary>
            private Dictionary<string, int> ColumnIndexes;
        }
        #endregion


        /// <summary>
        /// Sets the editable auto-managed attribute of every control in allControls for the form
        /// modes in boAutoFormMode. Controls also listed in enabledControls are made editable in
        /// those modes; the rest get boModeVisualBehavior, which is not editable by default.
        /// Example: allControls {A, B}, enabledControls {B}, and the find mode give A mvb_False and
        /// B mvb_True.
        /// </summary>
        internal static void SetControlsAutoManagedAttribute(SAPbouiCOM.Items items, List<string> allControls, List<string> enabledControls, BoAutoFormMode boAutoFormMode, BoModeVisualBehavior boModeVisualBehavior = BoModeVisualBehavior.mvb_False)
        {
            foreach (string controlName in allControls)
            {
                // The lookup happens before the try block. If it fails, the loop stops and no
                // release is needed, but controls handled earlier keep their new setting.
                var item = items.Item(controlName);
                try
                {
                    // List.Contains is a linear search, so the cost grows with the size of
                    // allControls times the size of enabledControls.
                    var boMode = enabledControls.Contains(controlName) ? BoModeVisualBehavior.mvb_True : boModeVisualBehavior;
                    // The enum is cast to int because the API takes a bit mask of form modes;
                    // combined flags set the attribute for several modes at once.
                    item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)boAutoFormMode, boMode);
                }
                finally
                {
                    // Releases each item's COM reference even when setting the attribute throws.
                    // The items collection is not released here, so the caller still owns it.
                    Memory.ReleaseComObject(item);
                }
            }
        }
        /// <summary>
        /// Returns true only when the logged-in user's authorization for permissionId is Full.
        /// Read-only or no authorization both give false.
        /// </summary>
        internal static bool IsEnabledAccordingPermission(string permissionId)
        {
            bool result = false;
            // UserSignature is the internal number of the user of the company connection held by
            // ConnectionHolder; the authorization check is made for that user.
            int current = CylaLia.Core.Connection.ConnectionHolder.GetCompany("").UserSignature;
            result = AuthorizationUtils.GetAuthorizationType(string.Empty, current, permissionId) == AuthorizationType.Full;
            return result;
        }
        /// <summary>
        /// Disables the listed controls when the current user lacks full authorization for
        /// permissionId. When the user has it, the method does nothing, and it never re-enables a
        /// control that is already disabled.
        /// </summary>
        internal static void DisableControlsIfHaventPermission(SAPbouiCOM.Form form, string[] controlIds, string permissionId, BoAutoManagedAttr type = BoAutoManagedAttr.ama_Editable)
        {
            if (!IsEnabledAccordingPermission(permissionId))
            {
                // The items collection is fetched once for the whole loop and released in the
                // outer finally, after each item has been released in the inner finally.
                var items = form.Items;
                try
                {
                    foreach (string eachControlId in controlIds)
                    {
                        // An unknown control UID makes this lookup fail. The exception then leaves
                        // the loop, and the outer finally still releases the collection.
                        var item = items.Item(eachControlId);
                        try
                        { item.Enabled = false; }
                        finally
                        { Memory.ReleaseComObject(item); }
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(items);
                }
            }
        }

    }
}
