/*
 * Checks a pick order's required-item lines against their picked-item and bin-allocation lines,
 * and fills in the next document number from the chosen series when the form opens in add mode.
 * ValidatePickedItemsQuantity groups the required lines with a positive picked quantity by item
 * management type and loads the bin-enabled warehouses once. It then checks each line against the
 * unissued picked rows that point back to it. Batch ("B") and serial ("S") groups throw on any
 * mismatch, while every other group rewrites picked-row quantities to match and only throws when
 * bin allocations disagree. GetNextNumber and GetDefaultSeries read series data through the
 * company's series service.
 */
using System;
using System.Linq;
using CylaLia.Core.DI;
using System.Data;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using SAPbouiCOM;
using SAPbobsCOM;
using CylaLia.Core.Connection;
using SAPbouiCOM.Framework;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    partial class PickOrder : UDOBean, IPickOrder
    {
        [Log("detailed")]
        internal void ValidatePickedItemsQuantity()
        {
            // Only lines with an item code and a picked quantity above zero take part. The
            // grouping is deferred, so it runs when the foreach below enumerates it.
            IEnumerable<IGrouping<string, IPickOrderRequiredItems>> LineGroups = RequiredItems.Where(k =>
                !String.IsNullOrEmpty(k.U_ItemCode) &&
                k.U_PickedQty > 0)
                .GroupBy(p =>
                    (p as CylaLia.ProcessForce.API.Documents.PickOrder.PickOrderRequiredItems).GetItemManageType());

            // Reads the codes of warehouses whose BinActivat flag is "Y" from OWHS, so each
            // required line's bin check is a list lookup rather than a query.
            List<string> BinWarehouses = new List<string>();
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OWHS";
            qm.SetSimpleResultFields("WhsCode");
            qm.SetSimpleWhereFields("BinActivat");
            CTRecordset rs = qm.ExecuteSimpleParameters(Token, "Y");

            try
            {
                // Walks the recordset by RecordCount with MoveNext. The finally block disposes it
                // even if reading a field fails.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    BinWarehouses.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            finally
            {
                if (rs != null) rs.Dispose();
            }
            foreach (IGrouping<string, IPickOrderRequiredItems> LineGroup in LineGroups)
            {
                switch (LineGroup.Key)
                {
                    case "B":
                        foreach (IPickOrderRequiredItems line in LineGroup)
                        {
                            // Unissued picked rows (U_Issued other than "Y") linked through
                            // U_ReqItmLn must add up exactly to U_PickedQty. For example, a picked
                            // quantity of 10 passes with batch rows of 4 and 6 and throws with 4
                            // and 5.
                            if (PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").Sum(k => (decimal)k.U_Quantity) != (decimal)line.U_PickedQty)
                            {
                                //T00004: the sum of the batch and serial numbers quantity does not correspond to the quantity of the picked item
                                throw new BatchNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_batchQtyMissMatch"));
                            }

                            // The bin check applies only when the source warehouse is bin-enabled.
                            // Bin allocations are matched to picked rows through U_SnAndBnLine,
                            // and their total must equal the picked quantity.
                            if (BinWarehouses.Contains(line.U_SrcWhsCode))
                            {
                                List<int> pickedLineNums = PickedItems.Where(x => x.U_ReqItmLn == line.U_LineNum && x.U_Issued != "Y").Select(q => q.U_LineNum).ToList();
                                if (BinAllocations.Where(x => pickedLineNums.Contains(x.U_SnAndBnLine)).Sum(q => (decimal)q.U_Quantity) != (decimal)line.U_PickedQty)
                                {
                                    throw new BatchNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_Pick_Order_BinsNotFilled", line.U_LineNum, line.U_ItemCode));
                                }
                            }
                        }
                        break;

                    case "S":
                        foreach (IPickOrderRequiredItems line in LineGroup)
                        {
                            // Same rule as the batch branch, but the sums are compared without the
                            // decimal conversion the other branches use.
                            if (PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").Sum(k => k.U_Quantity) != line.U_PickedQty)
                            {
                                //T00005: the sum of the serial numbers quantity does not correspond to the quantity of the picked item 
                                throw new SerialNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_serialQtyMissMatch"));
                            }

                            if (BinWarehouses.Contains(line.U_SrcWhsCode))
                            {
                                List<int> pickedLineNums = PickedItems.Where(x => x.U_ReqItmLn == line.U_LineNum && x.U_Issued != "Y").Select(q => q.U_LineNum).ToList();

                                if (BinAllocations.Where(x => pickedLineNums.Contains(x.U_SnAndBnLine)).Sum(q => (decimal)q.U_Quantity) != (decimal)line.U_PickedQty)
                                {
                                    throw new SerialNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_Pick_Order_BinsNotFilled", line.U_LineNum, line.U_ItemCode));
                                }
                            }
                        }
                        break;

                    default:
                        foreach (IPickOrderRequiredItems line in LineGroup)
                        {
                            // For items that are neither batch- nor serial-managed, a quantity
                            // mismatch is corrected here instead of raising an exception.
                            decimal PickedItems_QtySum = PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").Sum(k => (decimal)k.U_Quantity);

                            if (PickedItems_QtySum != (decimal)line.U_PickedQty)
                            {
                                int AmountOfMPickedItems = PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").Count();
                                // With no picked row for this line, one is written from the
                                // required line's item, revision and picked quantity, and marked
                                // not issued.
                                if (AmountOfMPickedItems == 0)
                                {
                                    // Moving to the last row makes the following assignments
                                    // target it. The last row is reused when empty; otherwise a
                                    // new row is added first.
                                    PickedItems.SetCurrentLine(PickedItems.Count - 1);
                                    if (((PickOrderPickedItems)PickedItems).IsRowFilled())
                                        PickedItems.Add();

                                    PickedItems.U_ItemCode = line.U_ItemCode;
                                    PickedItems.U_Revision = line.U_Revision;
                                    PickedItems.U_Issued = "N";
                                    PickedItems.U_Quantity = line.U_PickedQty;
                                    PickedItems.U_ReqItmLn = line.U_LineNum;
                                }
                                else if (AmountOfMPickedItems == 1)
                                {
                                    // A single picked row simply takes the whole picked quantity.
                                    PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").FirstOrDefault().U_Quantity = line.U_PickedQty;
                                }
                                else
                                {
                                    // With several rows, only the first is adjusted so the total
                                    // matches. For example, a picked quantity of 10 with rows 3
                                    // and 5 (sum 8) sets the first row to 10 - (8 - 3) = 5, giving
                                    // 5 + 5 = 10.
                                    var temp = PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Issued != "Y").FirstOrDefault();
                                    temp.U_Quantity = line.U_PickedQty - ((double)PickedItems_QtySum - temp.U_Quantity);
                                }
                            }
                            // The bin check runs after any adjustment above, so it compares
                            // allocations against the corrected rows.
                            if (BinWarehouses.Contains(line.U_SrcWhsCode))
                            {
                                List<int> pickedLineNums = PickedItems.Where(x => x.U_ReqItmLn == line.U_LineNum && x.U_Issued != "Y").Select(q => q.U_LineNum).ToList();
                                if (BinAllocations.Where(x => pickedLineNums.Contains(x.U_SnAndBnLine)).Sum(q => (decimal)q.U_Quantity) != (decimal)line.U_PickedQty)
                                {
                                    // Unlike the batch and serial branches, this raises a
                                    // UDOException carrying UDOCode.
                                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Pick_Order_BinsNotFilled", line.U_LineNum, line.U_ItemCode), UDOCode);
                                }
                            }
                        }
                        break;
                }
            }
        }

        [Log]
        public override void LoadToForm(SAPbouiCOM.Form frm)
        {
            // In add mode the next number is assigned before the base load so the form shows it.
            // If no series is selected, the form loads without setting DocNum.
            if (frm.Mode == BoFormMode.fm_ADD_MODE)
            {
                ComboBox SeriesComboBox = frm.Items.Item("porSrsCbx").Specific as ComboBox;

                if (SeriesComboBox.Selected == null)
                {
                    base.LoadToForm(frm);
                    return;
                }
                // The selected series value is parsed as an integer. If GetNextNumber finds no
                // such series, DocNum becomes -1.
                DocNum = GetNextNumber(Convert.ToInt32(SeriesComboBox.Selected.Value));
            }
            base.LoadToForm(frm);
        }

        private void ChangeStatusToStarted()
        {
            // Only an Open order moves to Started, and only once any required line has a picked
            // quantity above zero. Every other status is left as it is.
            if (U_Status == PickStatus.Open && RequiredItems.Any(p => p.U_PickedQty > 0))
                U_Status = PickStatus.Started;
        }

        private int GetNextNumber(int series)
        {
            try
            {
                // Uses the company connection bound to Token to fetch the series defined for the
                // "CT_PF_PickOrder" document type. It then scans them for the requested series
                // number and returns its NextNumber.
                SAPbobsCOM.SeriesService oServiceSeries = ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(ServiceTypes.SeriesService);
                SAPbobsCOM.SeriesCollection oSeriesCollection = oServiceSeries.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.ssdiSeriesCollection);
                SAPbobsCOM.DocumentTypeParams oDocTypeParams = oServiceSeries.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.ssdiDocumentTypeParams);

                oDocTypeParams.Document = "CT_PF_PickOrder";
                oSeriesCollection = oServiceSeries.GetDocumentSeries(oDocTypeParams);

                for (int i = 0; i < oSeriesCollection.Count; i++)
                {
                    if (oSeriesCollection.Item(i).Series == series)
                        return oSeriesCollection.Item(i).NextNumber;
                }

                // -1 signals that the series is not among the document's series.
                return -1;
            }
            catch (Exception ex)
            {
                // Any failure from the series service is rethrown with the original exception kept
                // as the inner exception.
                throw new Exception("An error occurred while DocNum value was calculating.", ex);
            }
        }

        private int GetDefaultSeries()
        {
            try
            {
                // The branch code stays 0 when branches are disabled or no required row is filled.
                // Otherwise it comes from the U_BaseEntry of the first filled row.
                int branchCode = 0;
                if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
                {
                    IPickOrderRequiredItems req = RequiredItems.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                    if (req != null)
                    {
                        branchCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, req.U_BaseEntry);
                    }
                }

                // The out flag from the helper is received but not used.
                int defaultForPrimaryFormsOnly = 0;
                return DocumentsHelper.GetDefaultSeriesForDocument(Token,
                                                                   UDOCode,
                                                                   branchCode,
                                                                   out defaultForPrimaryFormsOnly);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as SeriesNullException, with the cause kept as the inner
                // exception.
                throw new SeriesNullException("An error occurred while the default series were obtained.", ex);
            }
        }
    }
}
