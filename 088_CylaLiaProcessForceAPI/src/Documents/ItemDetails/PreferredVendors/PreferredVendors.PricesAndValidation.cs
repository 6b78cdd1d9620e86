/*
 * Fills display prices on an item's preferred-vendor rows and checks those rows before they are
 * saved. FillPriceListPrices copies prices from a vendor price-list query, and
 * FillLastPurchasePrices has each filled row look up its own last purchase price. Validate runs in
 * stages: item code, then the default vendor, then (outside add mode) per-vendor period overlaps,
 * then per-day percentage totals. GetRemainingPercentage repeats that day-by-day sum to report how
 * far the first unbalanced day is from 100. SetCode, SetParentItemCode and SetDefaultVendor
 * prepare header and row values.
 */
using CylaLia.Core.DI.Database;

using CylaLia.Core.DI.Tools;

using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.MRP;

using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Model;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
        #region Public Methods
        /// <summary>
        /// Only rows that pass IsRowFilled are queried, and a price is written only where both the
        /// vendor code and the price list name of a row match a returned record.
        /// </summary>
        private void FillPriceListPrices()
        {
            IEnumerable<string> vendorCodes = this.Rows.Where(p => (p as PreferredVendorsRows).IsRowFilled()).Select(k => k.U_VendorCode);
            // With no filled rows the query is skipped entirely, so rows keep whatever price they
            // already had.
            if (vendorCodes.Any())
            {
                using (CTRecordset rs = new MRPBaseQueries().GetVendorPriceListPrices(this.Token, this.U_ItemCode, vendorCodes))
                {
                    // Each record carries CardCode, PriceListName and ItemPrice; records that
                    // match no row are passed over without error.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        var correctRow = this.Rows.Where(p => p.U_VendorCode == rs.Fields.Item("CardCode").Value && p.DS_PriceListName == rs.Fields.Item("PriceListName").Value);
                        if (correctRow != null && correctRow.Count() > 0) //If there are any rows.
                        {
                            // Several rows can share a vendor and price list, for example the same
                            // vendor in two periods, and all of them receive the same price.
                            double itemPrice = rs.Fields.Item("ItemPrice").Value;
                            foreach (var item in correctRow)
                            {
                                ((PreferredVendorsRows)item).DS_PriceListPrice = itemPrice;
                            }
                        }
                        // Without this step the loop would read the first record on every pass;
                        // the recordset is disposed by the using block.
                        rs.MoveNext();
                    }
                }
            }
        }

        /// <summary>
        /// Uses IsRowFilled, the same filter as FillPriceListPrices, so only vendor rows that are
        /// filled in get a last purchase price.
        /// </summary>
        private void FillLastPurchasePrices()
        {
            foreach (var item in this.Rows.Where(p => (p as PreferredVendorsRows).IsRowFilled()))
            {
                (item as PreferredVendorsRows).SetLastPurchasePrice();
            }
        }
        
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a translated
        /// UDOException. In add mode only the item-code and default-vendor checks run.
        /// </summary>
        private void Validate(bool isAddMode)
        {
            if (string.IsNullOrEmpty(U_ItemCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ItemCodeIsMissingError"), UDOCode);
            }
            // Validate counts rows through IsFilled, not IsRowFilled, so empty rows never take
            // part in the default, overlap or percentage checks.
            IEnumerable<IPreferredVendorsRows> filledRows = Rows.Where(x => x.IsFilled);
            IEnumerable<IPreferredVendorsRows> defaultRows = Rows.Where(x => x.U_IsDefault == YesNoType.Yes && x.IsFilled);
            if (defaultRows.Count() > 1)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_OnlyOneVendorCanBeSetAsDefaultError"), UDOCode);
            }

            // Together with the check above, this requires exactly one default among filled rows
            // whenever any row is filled; with no filled rows, no default is needed.
            if (defaultRows.Count() == 0 && filledRows.Count() > 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_NoVendorHasBeenSetAsDefaultError"), UDOCode);
            }

            if (!isAddMode)
            {
                foreach (var filledRow in filledRows)
                {
                    // Rows that repeat the same vendor and the same period are rejected here. The
                    // comparisons below skip the row itself.
                    if (filledRows.Where(x => x.U_VendorCode == filledRow.U_VendorCode && x.U_StartDate == filledRow.U_StartDate && x.U_EndDate == filledRow.U_EndDate).Count() > 1)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ThereAreRowsWithIdenticalPeriodsAndVendorError", filledRow.U_VendorCode, filledRow.U_StartDate.ToString("yyyy-MM-dd"), filledRow.U_EndDate.ToString("yyyy-MM-dd")), UDOCode);
                    }
                    // Identical periods have already thrown above, so the loop below only meets
                    // same-vendor rows whose periods differ.
                    var sameSupplierRows = filledRows.Where(x => x.U_VendorCode == filledRow.U_VendorCode);
                    if (sameSupplierRows.Count() > 1)
                    {
                        //Next we will check if there are any intersections on vendors (vendors cannot have different percenatages for the same period)
                        foreach (var row in sameSupplierRows)
                        {
                            // Rows are told apart by U_LineNum, not by reference.
                            if (row.U_LineNum == filledRow.U_LineNum)
                            {
                                continue;
                            }
                            // This check and the next one catch one period lying inside
                            // another of the same vendor. The first reports the outer row, the
                            // second the inner one.
                            if (row.U_StartDate <= filledRow.U_StartDate && filledRow.U_EndDate <= row.U_EndDate)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ThereIsAtLeastOneRowThatCoversTheVendorRowError"
                                                                                        , filledRow.U_VendorCode
                                                                                        , filledRow.U_StartDate.ToString("yyyy-MM-dd")
                                                                                        , filledRow.U_EndDate.ToString("yyyy-MM-dd")
                                                                                        , row.U_StartDate.ToString("yyyy-MM-dd")
                                                                                        , row.U_EndDate.ToString("yyyy-MM-dd")), UDOCode);
                            }
                            if (filledRow.U_StartDate <= row.U_StartDate && row.U_EndDate <= filledRow.U_EndDate)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ThereIsAtLeastOneAbsorbedRowForVendorError"
                                                                                         , filledRow.U_VendorCode
                                                                                         , filledRow.U_StartDate.ToString("yyyy-MM-dd")
                                                                                         , filledRow.U_EndDate.ToString("yyyy-MM-dd")
                                                                                         , row.U_StartDate.ToString("yyyy-MM-dd")
                                                                                         , row.U_EndDate.ToString("yyyy-MM-dd")), UDOCode);
                            }
                            // Overlap where this row starts first and ends inside the other, e.g.
                            // 1st–10th against 5th–15th. Touching dates count, since 1st–5th
                            // against 5th–15th throws.
                            if (filledRow.U_StartDate < row.U_StartDate && filledRow.U_EndDate >= row.U_StartDate && filledRow.U_EndDate < row.U_EndDate)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ThereIsAtLeastOneRowForVendorWithPartiallyCoveredPeriodError"
                                                                                         , filledRow.U_VendorCode
                                                                                         , filledRow.U_StartDate.ToString("yyyy-MM-dd")
                                                                                         , filledRow.U_EndDate.ToString("yyyy-MM-dd")
                                                                                         , row.U_StartDate.ToString("yyyy-MM-dd")
                                                                                         , row.U_EndDate.ToString("yyyy-MM-dd")), UDOCode);
                            }
                            // Mirror case, where the other row starts first; its dates are placed
                            // first in the message. Each pair is visited from both sides, so
                            // either branch may catch a given overlap.
                            if (row.U_StartDate < filledRow.U_StartDate && row.U_EndDate >= filledRow.U_StartDate && row.U_EndDate < filledRow.U_EndDate)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_ThereIsAtLeastOneRowForVendorWithPartiallyCoveredPeriodError"
                                                                                        , filledRow.U_VendorCode
                                                                                        , row.U_StartDate.ToString("yyyy-MM-dd")
                                                                                        , row.U_EndDate.ToString("yyyy-MM-dd")
                                                                                        , filledRow.U_StartDate.ToString("yyyy-MM-dd")
                                                                                        , filledRow.U_EndDate.ToString("yyyy-MM-dd")), UDOCode);
                            }
                        }
                    }
                }

                // When every filled row has a zero percentage, the lowest line number is given
                // 100, so a single row left at zero passes the per-day check below.
                if (filledRows.Any())
                {
                    if (filledRows.Sum(x => x.U_Percentage) == 0)
                    {
                        IPreferredVendorsRows firstRow = filledRows.OrderBy(x => x.U_LineNum).FirstOrDefault();
                        if (firstRow != null)
                        {
                            firstRow.U_Percentage = 100;
                        }
                    }
                }

                //Validate percentage
                if (
                    ValidatePeriodsPercentage
                    && (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpCreateVendorRow")).Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                    && filledRows.Count() > 0
                    )
                {
                    DateTime minDate = filledRows.Min(x => x.U_StartDate);
                    DateTime maxDate = filledRows.Max(x => x.U_EndDate);

                    // Walks every calendar day from the earliest start to the latest end, both
                    // included.
                    for (DateTime day = minDate; day <= maxDate; day = day.AddDays(1))
                    {
                        var rows = filledRows.Where(x => x.U_StartDate <= day && day <= x.U_EndDate);
                        // Days covered by no row are skipped, so gaps between periods are allowed.
                        if (rows != null && rows.Count() > 0)
                        {
                            double totalPercentage = rows.Sum(x => x.U_Percentage);

                            // Example: A at 60% and B at 40% over the 1st–10th pass every day, but
                            // if B ends on the 5th, the 6th sums to 60 and the exception reports
                            // 60 and that date.
                            if (totalPercentage != 100)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PreferredVendors_UDO_TotalPercentageForDateIsDifferentThan100Error",
                                                                                        totalPercentage,
                                                                                        day.ToString("yyyy-MM-dd")), UDOCode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the percentage missing to 100% on the first covered day whose rows do not add up to 100%.
        /// </summary>
        public double GetRemainingPercentage()
        {
            var filledRows = Rows.Where(x => x.IsFilled);
            double percentage = 0;

            // With no filled rows the result stays 0. It also stays 0 when every covered day sums
            // to exactly 100.
            if (filledRows.Count() > 0)
            {
                DateTime minDate = filledRows.Min(x => x.U_StartDate);
                DateTime maxDate = filledRows.Max(x => x.U_EndDate);

                for (DateTime day = minDate; day <= maxDate; day = day.AddDays(1))
                {
                    var rows = filledRows.Where(x => x.U_StartDate <= day && day <= x.U_EndDate);
                    if (rows != null && rows.Count() > 0)
                    {
                        double sum = rows.Sum(x => x.U_Percentage);
                        if (sum != 100)
                        {
                            // The result is negative when a day exceeds 100, e.g. a sum of 120
                            // gives -20. Only the first such day is reported.
                            percentage = 100 - sum;
                            break;
                        }
                    }
                }
            }
            return percentage;
        }
        #endregion 

        #region Private Methods

        /// <summary>
        /// Code and Name both take the value generated for CT_PF_OPVR. An empty result throws
        /// before either property is changed.
        /// </summary>
        private void SetCode()
        {
            var result = new CodeGenerator("CT_PF_OPVR").GenerateCode(this.Token);
            if (string.IsNullOrEmpty(result))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
            }
            Code = result;
            Name = result;
        }

        private void SetParentItemCode()
        {
            foreach (IPreferredVendorsRows row in Rows)
            {
                // Every row is stamped, filled or not, so rows always carry the header's current
                // item code.
                row.U_ItemCode = U_ItemCode;
            }
        }

        /// <summary>
        /// Clears the default flag on all rows, then sets it on row rowNo alone, so at most one row
        /// is left as default.
        /// </summary>
        public void SetDefaultVendor(int rowNo)
        {
            foreach (IPreferredVendorsRows prefferedVendorsRow in Rows)
            {
                prefferedVendorsRow.U_IsDefault = YesNoType.No;
            }

            Rows.SetCurrentLine(rowNo);
            // Rows.U_IsDefault writes to the line chosen by SetCurrentLine, which is why the
            // cursor is moved first.
            Rows.U_IsDefault = YesNoType.Yes;
            Rows.SetCurrentLine(0);
        }

        #endregion Private Methods
    }
}
