/*
 * Fills the display-only DS_ fields of a quality control test document, both on the header and on
 * its child line collections, using database lookups. The header pass first finds the series and
 * number of the linked source document. Then, for a saved document, it reads one row of header
 * values keyed by DocEntry. A single dictionary of lookup tables from QualityControlTools supplies
 * names, table codes and extra values for every child collection, and each collection is walked by
 * moving its current line. Multiple test rows are matched back to test result or item property
 * rows by line number, and serial number lines are flagged against what is currently in the
 * document's warehouse.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using SAPbouiCOM;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using static CylaLia.ProcessForce.API.Queries.Query;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.QualityControl;

//----------Dodatkowe-----
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    partial class QualityControlTest2 : UDOBean,IQualityControlTest2
    {
        /// <summary>
        /// Only SetManualSeries receives the form; every other step reads and writes the document's
        /// own fields. A document with DocEntry of zero or less still gets the series lookups but
        /// returns before any header or line lookups.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            // Runs first, regardless of whether the document has a linked order.
            SetManualSeries(frm);
            // For transaction types "MO" and "MN", the number in U_MnfOrder is looked up with the
            // fixed object code "CT_PF_ManufacOrd" and table "@CT_PF_OMOR". A zero or negative
            // U_MnfOrder skips both branches and leaves the series fields unchanged.
            if (U_MnfOrder > 0 && (U_TransType == "MO" || U_TransType == "MN"))
            {
                // When no row comes back, series and number keep their previous values instead of
                // being cleared.
                using (var queryResult = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(Token, U_MnfOrder, "CT_PF_ManufacOrd", "@CT_PF_OMOR", true))
                {
                    if (queryResult.RecordCount > 0)
                    {
                        DS_ManufacturingSeries = queryResult.Fields.Item("SeriesName").Value;
                        // DocNum is converted to text because the display field holds a string.
                        DS_ManufacturingDocNum = queryResult.Fields.Item("DocNum").Value.ToString();
                    }
                }

                // Unlike the series lookup, an empty result here sets the status to an empty
                // string.
                using (var queryResult = new QualityControlBaseQueries().GetManufacturingOrderOperationStatus(Token, U_MnfOrder, U_MnfOprCode))
                {
                    DS_ManufacturingOperationStatus = queryResult.RecordCount == 0 ? "" : queryResult.Fields.Item("U_Status").Value;

                }
            }
            else if (U_MnfOrder > 0 && U_TransType != "BT")
            {
                // Every other transaction type except "BT" gets its object code and header table
                // from U_TransType through QualityControlTools, and passes false as the last
                // argument where the manufacturing branch passes true. "BT" documents get no
                // series lookup at all.
                using (var queryResult = new QualityControlBaseQueries().GetQualityControlTestDocumentSeriesAndNumber(Token, U_MnfOrder, QualityControlTools.GetDocumentObjectCode(U_TransType), QualityControlTools.GetDocumentHeaderTable(U_TransType), false))
                    if (queryResult.RecordCount > 0)
                    {
                        DS_ManufacturingSeries = queryResult.Fields.Item("SeriesName").Value;
                        DS_ManufacturingDocNum = queryResult.Fields.Item("DocNum").Value.ToString();
                    }
            }
            //Header 
            if (DocEntry <= 0)
                return;
            // Reached only when DocEntry is positive. If the query returns no row, every header
            // display field is reset to an empty string or zero, so values from an earlier load
            // are not left behind.
            using (var queryResult = new QualityControlBaseQueries().GetQualityControlTestHeaderUserDataSources(Token, DocEntry))
                if (queryResult.RecordCount == 0)
                {
                    DS_UsedCount = "";
                    DS_TestProtocolTableCode = "";
                    DS_ComplaintNo = "";
                    DS_ComplaintDocEntry = 0;
                    DS_InspectorTableCode = "";
                    DS_NcmrInspectorTableCode = "";
                    DS_NcmrTransactionDocNumber = 0;
                    DS_NcmrTransactionSeries = 0;
                    DS_ManufacturingOperationTableCode = "";
                    DS_ManufacturingOperationName = "";
                    DS_ComplaintDocNo = "";
                }
                else
                {
                    // UsedCount is converted to text, while the other fields are assigned from the
                    // query as they are.
                    DS_UsedCount = queryResult.Fields.Item("UsedCount").Value.ToString();
                    DS_TestProtocolTableCode = queryResult.Fields.Item("TestProtocolTableCode").Value;
                    // The complaint number comes from the document's own U_ComplaintNo, not from
                    // the query; zero or less shows as empty, so 0 gives "" and 15 gives "15".
                    DS_ComplaintNo = U_ComplaintNo <= 0 ? "" : U_ComplaintNo.ToString();
                    DS_ComplaintDocEntry = queryResult.Fields.Item("ComplaintDocEntry").Value;
                    DS_InspectorTableCode = queryResult.Fields.Item("InspectorTableCode").Value;
                    DS_NcmrInspectorTableCode = queryResult.Fields.Item("NcmrInspectorTableCode").Value;
                    DS_NcmrTransactionDocNumber = queryResult.Fields.Item("NcmrTransactionDocNumber").Value;
                    DS_NcmrTransactionSeries = queryResult.Fields.Item("NcmrTransactionSeries").Value;
                    DS_ManufacturingOperationTableCode = queryResult.Fields.Item("ManufacturingOrderOperationTableCode").Value;
                    DS_ManufacturingOperationName = queryResult.Fields.Item("ManufacturingOrderOperationName").Value;
                    DS_ComplaintDocNo = queryResult.Fields.Item("ComplaintDocNo").Value.ToString();
                }

            //Children   
            var d = QualityControlTools.GetChildUserDataSources(Token);

            // The dictionary d is fetched once and indexed first by UserDataSourceType, then by
            // code. Each inner lookup below checks ContainsKey first, so a line whose code is
            // missing keeps its current display values instead of throwing.
            var i = 0;
            var count = TestResults.Count;
            while (i < count)
            {
                // SetCurrentLine moves the collection's cursor, and the U_ and DS_ members then
                // read and write that line, so every line has to be selected before it is touched.
                TestResults.SetCurrentLine(i);
                if (d[UserDataSourceType.TestProperty].ContainsKey(TestResults.U_PrpCode))
                {
                    TestResults.DS_PrpName = d[UserDataSourceType.TestProperty][TestResults.U_PrpCode].Name;
                    TestResults.DS_PrpTableCode = d[UserDataSourceType.TestProperty][TestResults.U_PrpCode].TableCode;
                }

                // U_RefCode and U_TestedRefCode below both resolve against the Word table but fill
                // separate Ref and Wrd display pairs.
                if (d[UserDataSourceType.Word].ContainsKey(TestResults.U_RefCode))
                {
                    TestResults.DS_RefName = d[UserDataSourceType.Word][TestResults.U_RefCode].Name;
                    TestResults.DS_RefTableCode = d[UserDataSourceType.Word][TestResults.U_RefCode].TableCode;
                }

                if (d[UserDataSourceType.Reason].ContainsKey(TestResults.U_RsnCode))
                {
                    TestResults.DS_RsnName = d[UserDataSourceType.Reason][TestResults.U_RsnCode].Name;
                    TestResults.DS_RsnTableCode = d[UserDataSourceType.Reason][TestResults.U_RsnCode].TableCode;
                }

                if (d[UserDataSourceType.Word].ContainsKey(TestResults.U_TestedRefCode))
                {
                    TestResults.DS_WrdName = d[UserDataSourceType.Word][TestResults.U_TestedRefCode].Name;
                    TestResults.DS_WrdTableCode = d[UserDataSourceType.Word][TestResults.U_TestedRefCode].TableCode;
                }
                i++;
            }

            i = 0;
            // Count is read once before the loop, so the loop covers exactly the lines present at
            // that moment.
            count = ItemProperties.Count;
            while (i < count)
            {
                ItemProperties.SetCurrentLine(i);
                if (d[UserDataSourceType.ItemProperty].ContainsKey(ItemProperties.U_PrpCode))
                {
                    ItemProperties.DS_PropertyName = d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Name;
                    ItemProperties.DS_PropertyTableCode = d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].TableCode;
                    // Additional1 of the item property entry becomes the unit of measure text; a
                    // non-empty Additional2 is parsed as a date and rewritten in the yyyyMMdd
                    // format.
                    ItemProperties.DS_UnitOfMeasure = d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Additional1.ToString();
                    if (!String.IsNullOrEmpty(d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Additional2.ToString()))
                    {
                        ItemProperties.DS_CreateDate = DateTime.Parse(d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Additional2.ToString()).ToString("yyyyMMdd");
                    }
                    if (!String.IsNullOrEmpty(d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Additional2.ToString()))
                    {
                        ItemProperties.DS_UpdateDate = DateTime.Parse(d[UserDataSourceType.ItemProperty][ItemProperties.U_PrpCode].Additional2.ToString()).ToString("yyyyMMdd");

                    }

                }
                if (d[UserDataSourceType.Word].ContainsKey(ItemProperties.U_RefCode))
                {
                    ItemProperties.DS_ReferenceName = d[UserDataSourceType.Word][ItemProperties.U_RefCode].Name;
                    ItemProperties.DS_ReferenceTableCode = d[UserDataSourceType.Word][ItemProperties.U_RefCode].TableCode;
                }

                if (d[UserDataSourceType.Reason].ContainsKey(ItemProperties.U_RsnCode))
                {
                    ItemProperties.DS_RsnName = d[UserDataSourceType.Reason][ItemProperties.U_RsnCode].Name;
                    ItemProperties.DS_RsnTableCode = d[UserDataSourceType.Reason][ItemProperties.U_RsnCode].TableCode;
                }

                if (d[UserDataSourceType.Word].ContainsKey(ItemProperties.U_TestedRefCode))
                {
                    ItemProperties.DS_WrdName = d[UserDataSourceType.Word][ItemProperties.U_TestedRefCode].Name;
                    ItemProperties.DS_WrdTableCode = d[UserDataSourceType.Word][ItemProperties.U_TestedRefCode].TableCode;
                }
                i++;
            }

            i = 0;
            count = Defects.Count;
            while (i < count)
            {
                Defects.SetCurrentLine(i);
                // Defect lines only receive a name and table code.
                if (d[UserDataSourceType.Defect].ContainsKey(Defects.U_DefCode))
                {
                    Defects.DS_DefName = d[UserDataSourceType.Defect][Defects.U_DefCode].Name;
                    Defects.DS_DefTableCode = d[UserDataSourceType.Defect][Defects.U_DefCode].TableCode;
                }
                i++;
            }

            i = 0;
            count = Items.Count;
            while (i < count)
            {
                Items.SetCurrentLine(i);
                // Items and resources share the ItemOrResource table, so the same code resolves to
                // the same entry in both loops, with Additional1 supplying the unit of measure.
                if (d[UserDataSourceType.ItemOrResource].ContainsKey(Items.U_ItemCode))
                {
                    Items.DS_ItemName = d[UserDataSourceType.ItemOrResource][Items.U_ItemCode].Name;
                    Items.DS_ItemUoM = d[UserDataSourceType.ItemOrResource][Items.U_ItemCode].Additional1.ToString();
                }
                i++;
            }
            i = 0;
            count = Resources.Count;
            while (i < count)
            {
                Resources.SetCurrentLine(i);
                if (d[UserDataSourceType.ItemOrResource].ContainsKey(Resources.U_RscCode))
                {
                    Resources.DS_RscName = d[UserDataSourceType.ItemOrResource][Resources.U_RscCode].Name;
                    Resources.DS_RscUoM = d[UserDataSourceType.ItemOrResource][Resources.U_RscCode].Additional1.ToString();
                }
                i++;
            }

            i = 0;
            count = this.MultipleTestResults.Count;
            while (i < count)
            {
                MultipleTestResults.SetCurrentLine(i);
                // Each multiple test row points at a parent row through U_TestLineNo. Type "T"
                // searches TestResults and type "I" searches ItemProperties for the row whose
                // U_LineNum matches; rows of any other type are left unchanged.
                if (MultipleTestResults.U_TestType == "T")
                {
                    for (int j = 0, countTmp = TestResults.Count; j < countTmp; j++)
                    {
                        // This inner search moves the TestResults cursor, so after the loop the
                        // cursor rests on the last row visited.
                        TestResults.SetCurrentLine(j);
                        if (TestResults.U_LineNum == MultipleTestResults.U_TestLineNo)
                        {
                            // The expected expression, range and reference code are copied from
                            // the matched row, with the expression turned into its abbreviation by
                            // GetConditionTypeAbbrev. The search stops at the first match, so if
                            // line numbers repeat, only the first such row is used.
                            MultipleTestResults.DS_Expression = GetConditionTypeAbbrev(TestResults.U_Expression);
                            MultipleTestResults.DS_ExpectedValueFrom = TestResults.U_RangeValueFrom;
                            MultipleTestResults.DS_ExpectedValueTo = TestResults.U_RangeValueTo;
                            MultipleTestResults.DS_ExpectedReferenceCode = TestResults.U_RefCode;
                            // If the Word table has no entry for the reference code,
                            // DS_TestedReferenceName is left unchanged rather than cleared.
                            if (!d[UserDataSourceType.Word].ContainsKey(MultipleTestResults.DS_ExpectedReferenceCode))
                                break;
                            MultipleTestResults.DS_TestedReferenceName = d[UserDataSourceType.Word][MultipleTestResults.DS_ExpectedReferenceCode].Name;
                            break;
                        }
                    }
                }
                else if (MultipleTestResults.U_TestType == "I")
                {
                    // Uses the same matching against item property rows, with the same first-match
                    // rule and the same cursor movement.
                    for (int j = 0, countTmp = ItemProperties.Count; j < countTmp; j++)
                    {
                        ItemProperties.SetCurrentLine(j);
                        if (ItemProperties.U_LineNum == MultipleTestResults.U_TestLineNo)
                        {
                            MultipleTestResults.DS_Expression = GetConditionTypeAbbrev(ItemProperties.U_Expression);
                            MultipleTestResults.DS_ExpectedValueFrom = ItemProperties.U_RangeValueFrom;
                            MultipleTestResults.DS_ExpectedValueTo = ItemProperties.U_RangeValueTo;
                            MultipleTestResults.DS_ExpectedReferenceCode = ItemProperties.U_RefCode;
                            if (!d[UserDataSourceType.Word].ContainsKey(MultipleTestResults.DS_ExpectedReferenceCode))
                                break;
                            MultipleTestResults.DS_TestedReferenceName = d[UserDataSourceType.Word][MultipleTestResults.DS_ExpectedReferenceCode].Name;
                            break;
                        }
                    }
                }
                i++;
            }

            count = SerialNumbers.Count;
            // The warehouse is queried only when there are serial number lines.
            if (count > 0)
            {
                // Fetched once for the document's U_ItemCode and U_WhsCode. Each serial line is
                // then marked "Y" when its U_SysNumber is in that result and "N" otherwise; for
                // example, with system numbers 3 and 7 in the warehouse, a line with 7 gets "Y"
                // and a line with 9 gets "N".
                var transferedSerialNumbers = SystemQueries.GetSerialNumbersFromWarehouse(Token, U_ItemCode, U_WhsCode);
                for (var u = 0; u < count; u++)
                {
                    SerialNumbers.SetCurrentLine(u);
                    SerialNumbers.DS_SerialNoTransferedAsSample = transferedSerialNumbers.Contains(SerialNumbers.U_SysNumber)
                        ? "Y"
                        : "N";


                }
            }


        }

    }
}
