/*
 * Loads the complaint and return documents linked to one item code and batch number into matrices
 * on an SAP Business One UI form. Complaints come from a stored query resource whose @ItemCode and
 * @BatchNo placeholders are replaced with quoted Unicode literals. Returns come from a UNION of
 * generated SELECTs, one per document type, each joining document lines to the batch transaction
 * log. Each loader fills a form data table through ExecuteQuery, the matching matrix then reloads
 * from that table, and every COM wrapper obtained along the way goes to Memory.ReleaseComObject.
 */
namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    using SAPbouiCOM;
    using System;
    using Core;
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Tools;
    partial class AdditionalBatchDetails : UDOBean, IAdditionalBatchDetails
    {
        #region Methods

        /// <summary>
        /// Fills the "CmplsData" data table, which "CmplsMtx" is bound to, and then refreshes that
        /// matrix. Any exception raised while running the query or loading the matrix is caught by
        /// the inner handler and goes no further.
        /// </summary>
        internal static void LoadComplaintsData(Form form, string itemCode, string batchNo)
        {
            try
            {
                DataSource c = form.DataSources;
                DataTables d = c.DataTables;
                DataTable CmplDt = d.Item("CmplsData");
                Items i = form.Items;
                Item cmm = i.Item("CmplsMtx");
                Matrix cm = cmm.Specific as Matrix;

                         try
                        {
                            // Doubling single quotes keeps each value inside its SQL literal, so
                            // O'Neil becomes O''Neil. A null value stays null here, and
                            // string.Format then writes it as N''.
                            string safeItemCode = itemCode?.Replace("'", "''");
                            string safeBatchNo = batchNo?.Replace("'", "''");
                        	if (ConnectionHolder.Company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB)
                        	{

                                   // The N prefix makes each substituted value a Unicode string
                                   // literal.
                                   CmplDt.ExecuteQuery(Resources.QualityControl.QueryResourceManager.GetResurce("GetBatchRelatedComplaints").Replace("@ItemCode", string.Format("N'{0}'", safeItemCode))
                                                                                .Replace("@BatchNo", string.Format("N'{0}'", safeBatchNo)));
                                        cm.LoadFromDataSourceEx(false);
									
								}					
							
								 else	
								{
                                   CmplDt.ExecuteQuery(Resources.QualityControl.QueryResourceManager.GetResurce("GetBatchRelatedComplaints").Replace("@ItemCode", string.Format("N'{0}'", safeItemCode))
                                                                                .Replace("@BatchNo", string.Format("N'{0}'", safeBatchNo)));
                                        cm.LoadFromDataSourceEx(false);
								}

                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Releases the wrappers innermost first, from the matrix back to the
                            // DataSources collection. This runs whether the load succeeded or not.
                            Memory.ReleaseComObject(cm);
                            Memory.ReleaseComObject(cmm);
                            Memory.ReleaseComObject(i);
                            Memory.ReleaseComObject(CmplDt);
                            Memory.ReleaseComObject(d);
                            Memory.ReleaseComObject(c);
                        }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one SELECT for a single document type and returns it as text without running it.
        /// It returns an empty string when DocInfo has no entry for the type.
        /// </summary>
        internal static string BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes docType, string itemCode = null, string batchNo = null)
        {
            try
            {
                // A missing item code or batch number becomes the text "*". That text is compared
                // with "=" below, like any other value.
                if (itemCode == null)
                {
                    itemCode = "*";
                }

                if (batchNo == null)
                {
                    batchNo = "*";
                }

                itemCode = itemCode.Replace("'", "''");
                batchNo = batchNo.Replace("'", "''");

                DocInfo.DocInfoT docInfo = DocInfo.getDocInfo(docType);
                if (docInfo == null)
                {
                    return "";
                }

                // Header and line table names come from DocInfo, and the document name and
                // direction are written in as constant columns. Lines are matched to OITL on
                // document type, entry and line number, and each log entry is matched to its batch
                // quantities in ITL1 and its batch number in OBTN. The empty-string column keeps
                // the column count equal across the UNION branches.
                string query = @"SELECT '" + docInfo.docName + @"' AS Dct, lines.""DocDate"" AS Dcd, lines.""DocEntry"" AS Dce, lines.""LineNum"" AS Dcr, '" + docInfo.direction + @"' AS Drn, batchs.""LocCode"" AS Wrs,'', batchDet.""Quantity"" AS Qty, doc.""CardCode"" AS Bpc, doc.""CardName"" AS Bpn FROM """ + docInfo.sqlTableNameDet + @""" AS lines JOIN """ + docInfo.sqlTableName + @""" AS doc ON lines.""DocEntry"" = doc.""DocEntry"" JOIN ""OITL"" AS batchs ON (batchs.""DocType"" = lines.""ObjType"" AND batchs.""DocEntry"" = lines.""DocEntry"" AND lines.""LineNum"" = batchs.""DocLine"") LEFT OUTER JOIN ""ITL1"" AS batchDet ON batchs.""LogEntry"" = batchDet.""LogEntry"" JOIN ""OBTN"" AS batchInfo ON batchDet.""MdAbsEntry"" = batchInfo.""AbsEntry"" WHERE lines.""ItemCode"" = '" + itemCode + @"' AND batchInfo.""DistNumber"" = '" + batchNo + @"' ";

                return query;

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Combines eight document types into one query and loads its result into the named data
        /// table. A failed query is swallowed, leaving the table with the rows cleared just before.
        /// </summary>
        internal static void LoadReturnsTable(Form form, string dataTableName, string itemCode = null, string batchNo = null)
        {
            try
            {
                DataSource c = form.DataSources;
                DataTables d = c.DataTables;
                DataTable acData = d.Item(dataTableName);
                // The UNION drops identical rows across the branches. The final ORDER BY sorts the
                // whole result: newest Dcd first, then highest Dce, then Dcr ascending.
                var query = BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oReturns, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oCreditNotes, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oPurchaseReturns, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oCorrectionInvoice, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oCorrectionInvoiceReversal, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoice, itemCode, batchNo) + " UNION "
                           + BuildQuerySelectDoc(SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoiceReversal, itemCode, batchNo) + " ORDER BY Dcd DESC, Dce DESC, Dcr";

                // Rows are cleared before the query runs, so a failed query leaves an empty table
                // rather than stale data.
                acData.Rows.Clear();
                    try
                    {
                        acData.ExecuteQuery(query);
                        return;
                    }
                    catch
                    {
                        return;
                    }
                    finally
                    {
                        Memory.ReleaseComObject(acData);
                        Memory.ReleaseComObject(d);
                        Memory.ReleaseComObject(c);
                    }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes "idtRetMtx" from the "RetData" table. The table has to be filled before
        /// LoadFromDataSourceEx, because the matrix reads whatever the table holds at that moment.
        /// </summary>
        internal static void LoadReturnsData(Form form, string itemCode, string batchNo)
        {
            try
            {
                Items i = form.Items;
                Item RetMtx = i.Item("idtRetMtx");
                Matrix dcm = RetMtx.Specific as Matrix;

                // LoadReturnsTable releases its own data-table wrappers. Only the item and matrix
                // wrappers obtained here are released below.
                LoadReturnsTable(form, "RetData", itemCode, batchNo);
                dcm.LoadFromDataSourceEx(false);

                Memory.ReleaseComObject(dcm);
                Memory.ReleaseComObject(RetMtx);
                Memory.ReleaseComObject(i);


                return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Methods
    }
}
