/*
 * Fills the form-level user data source fields of a quality control test pool document with values
 * read from related records. FillAllUserDataSource first applies the manual series setting to the
 * form. When a base document is linked through U_MnfOrder, it reads that document's series name
 * and number, and for manufacturing orders also the operation status. For a saved document it then
 * loads item, protocol, complaint, inspector and operation details from a header query and repeats
 * the base document lookup, so those later reads take precedence.
 */
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        /// <summary>
        /// The form is used only by SetManualSeries; every other input comes from this object's U_
        /// fields and the queries below, and the results go into the DS_ properties.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            // This runs before any lookup, so the series handling applies even when no base
            // document is linked.
            SetManualSeries(frm);

            // "MO" and "MN" both point at a manufacturing order, so the object code and header
            // table are fixed here. A U_MnfOrder of zero or less skips every base document lookup
            // in this section.
            if (this.U_MnfOrder > 0 && (this.U_TransType == "MO" || this.U_TransType == "MN"))
            {
                // The final true selects the manufacturing order form of the query; the generic
                // branch below passes false.
                using (var documentSeriesAndNumberRecordset = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(this.Token, this.U_MnfOrder, "CT_PF_ManufacOrd", "@CT_PF_OMOR", true))
                {
                    if (documentSeriesAndNumberRecordset.RecordCount > 0)
                    {
                        // If the order is not found, these fields are left unchanged, so values
                        // from an earlier fill remain.
                        DS_ManufacturingSeries = documentSeriesAndNumberRecordset.Fields.Item("SeriesName").Value;
                        DS_ManufacturingDocNum = (documentSeriesAndNumberRecordset.Fields.Item("DocNum").Value).ToString();
                    }
                }

                // The status is looked up by order and operation code together, so U_MnfOprCode
                // must name an operation within U_MnfOrder.
                using (var operationStatusRecordset = new QualityControlBaseQueries().GetManufacturingOrderOperationStatus(this.Token, this.U_MnfOrder, this.U_MnfOprCode))
                {
                    // When no operation row matches, the status becomes an empty string instead of
                    // being read from an empty result.
                    DS_ManufacturingOperationStatus = operationStatusRecordset.RecordCount == 0 ? "" : operationStatusRecordset.Fields.Item("U_Status").Value;
                }
            }
            else if (this.U_MnfOrder > 0 && this.U_TransType != "BT")
            {
                // For other transaction types, QualityControlTools maps U_TransType to the object
                // code and header table. "BT" is excluded here, so such documents get no series or
                // number in this section.
                using (var documentSeriesAndNumberRecordset = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(this.Token, this.U_MnfOrder, QualityControlTools.GetDocumentObjectCode(this.U_TransType), QualityControlTools.GetDocumentHeaderTable(this.U_TransType), false))
                {
                    if (documentSeriesAndNumberRecordset.RecordCount > 0)
                    {
                        DS_ManufacturingSeries = documentSeriesAndNumberRecordset.Fields.Item("SeriesName").Value;
                        DS_ManufacturingDocNum = (documentSeriesAndNumberRecordset.Fields.Item("DocNum").Value).ToString();
                    }
                }
            }

            // A DocEntry of zero or less means no stored header exists yet, so none of the
            // header-based fields are loaded.
            if (DocEntry > 0)
            {
                using (var recordset = new QualityControlBaseQueries().GetQualityControlTestPoolHeaderUserDataSources(this.Token, this.DocEntry))
                {
                    if (recordset.RecordCount == 0)
                    {
                        this.DS_ItemName = "";
                        this.DS_ItemUoM = "";
                        this.DS_UsedCount = "";
                        this.DS_AcceptanceNumberResultand = "";
                        this.DS_RejectionNumberResultand = "";
                        this.DS_TestProtocolTableCode = "";

                        this.DS_ComplaintNo = "";
                        this.DS_ComplaintDocEntry = 0;
                        this.DS_InspectorTableCode = "";
                        this.DS_ManufacturingOperationTableCode = "";
                        this.DS_ManufacturingOperationName = "";
                        this.DS_ComplaintDocNo = "";
                    }

                    this.DS_ItemName = recordset.Fields.Item("ItemName").Value;
                    this.DS_ItemUoM = recordset.Fields.Item("ItemUoM").Value;
                    // Numeric columns are converted with ToString because these data sources hold
                    // text.
                    this.DS_UsedCount = (recordset.Fields.Item("UsedCount").Value).ToString();
                    this.DS_AcceptanceNumberResultand = (recordset.Fields.Item("AcceptanceNumberResultand").Value).ToString();
                    this.DS_RejectionNumberResultand = (recordset.Fields.Item("RejectionNumberResultand").Value).ToString();
                    this.DS_TestProtocolTableCode = recordset.Fields.Item("TestProtocolTableCode").Value;
                    // The complaint number comes from the object itself, not from the query: 42
                    // becomes "42", while 0 or a negative value gives an empty string.
                    this.DS_ComplaintNo = this.U_ComplaintNo > 0 ? "" + this.U_ComplaintNo : "";
                    // Unlike the other complaint fields, the complaint's DocEntry is kept as a
                    // number.
                    this.DS_ComplaintDocEntry = recordset.Fields.Item("ComplaintDocEntry").Value;
                    this.DS_InspectorTableCode = recordset.Fields.Item("InspectorTableCode").Value;
                    this.DS_ManufacturingOperationTableCode = recordset.Fields.Item("ManufacturingOrderOperationTableCode").Value;
                    this.DS_ManufacturingOperationName = recordset.Fields.Item("ManufacturingOrderOperationName").Value;
                    this.DS_ComplaintDocNo = (recordset.Fields.Item("ComplaintDocNo").Value).ToString();
                }

                // This uses the same "MO"/"MN" rule as the first section, but here the choice does
                // not depend on U_MnfOrder being positive.
                if (this.U_TransType == "MO" || this.U_TransType == "MN")
                {
                    // The arguments match the earlier manufacturing order lookup, so for a saved
                    // document these values replace whatever the first section set.
                    using (var documentSeriesAndNumberRecordset = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(this.Token, this.U_MnfOrder, "CT_PF_ManufacOrd", "@CT_PF_OMOR", true))
                    {
                        if (documentSeriesAndNumberRecordset.RecordCount == 0)
                        {
                            DS_ManufacturingSeries = "";
                            DS_ManufacturingDocNum = "";
                        }

                        DS_ManufacturingSeries = documentSeriesAndNumberRecordset.Fields.Item("SeriesName").Value;
                        DS_ManufacturingDocNum = (documentSeriesAndNumberRecordset.Fields.Item("DocNum").Value).ToString();
                    }

                    using (var operationStatusRecordset = new QualityControlBaseQueries().GetManufacturingOrderOperationStatus(this.Token, this.U_MnfOrder, this.U_MnfOprCode))
                    {
                        if (operationStatusRecordset.RecordCount == 0)
                        {
                            DS_ManufacturingOperationStatus = "";
                        }

                        DS_ManufacturingOperationStatus = operationStatusRecordset.Fields.Item("U_Status").Value;
                    }
                }
                else
                {
                    // Here every type other than "MO" and "MN", including "BT", goes through the
                    // QualityControlTools mapping.
                    using (var documentSeriesAndNumberRecordset = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(this.Token, this.U_MnfOrder, QualityControlTools.GetDocumentObjectCode(this.U_TransType), QualityControlTools.GetDocumentHeaderTable(this.U_TransType), false))
                    {
                        if (documentSeriesAndNumberRecordset.RecordCount == 0)
                        {
                            DS_ManufacturingSeries = "";
                            DS_ManufacturingDocNum = "";
                        }

                        DS_ManufacturingSeries = documentSeriesAndNumberRecordset.Fields.Item("SeriesName").Value;
                        DS_ManufacturingDocNum = (documentSeriesAndNumberRecordset.Fields.Item("DocNum").Value).ToString();
                    }
                }
            }
        }

    }
}
