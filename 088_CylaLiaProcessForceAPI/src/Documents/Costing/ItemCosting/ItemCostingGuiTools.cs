using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting {
    /// <summary>
    /// Stateless static helpers; every method takes the form and udo from the caller and keeps
    /// nothing between calls.
    /// </summary>
    public class ItemCostingGuiTools {
        /// <summary>
        /// Acts only when the valuation method is "S" and the item is not a BOM, and only on lines
        /// flagged DS_IsUsed; for example a used "AN" line becomes "MN", while "PL", "ML" or any
        /// other code is left as it is.
        /// </summary>
        public static void UpdateCostingDetailsTypes(IItemCosting udo) {
            try {
                if (udo.DS_ItemValuationMethod == "S" && !udo.DS_IsBom)
                    foreach (var cd in udo.CostingDetails.Where(cd => cd.DS_IsUsed)) {
                        if (cd.U_Type == "AC")
                            cd.U_Type = "ML";
                        else if (cd.U_Type == "AN")
                            cd.U_Type = "MN";
                    }
            } catch (Exception) {
                // The catch rethrows unchanged, so any error reaches the caller with its original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// The mirror case of UpdateCostingDetailsTypes: it acts only for BOM items, does not check
        /// the valuation method, and applies the same AC→ML and AN→MN mapping to used co-product
        /// and scrap lines.
        /// </summary>
        public static void UpdateCoproductsScrapTypes(IItemCosting udo) {
            try {
                if (udo.DS_IsBom) {
                    foreach (var cpr in udo.Coproducts.Where(cpr => cpr.DS_IsUsed)) {
                        if (cpr.U_Type == "AC")
                            cpr.U_Type = "ML";
                        else if (cpr.U_Type == "AN")
                            cpr.U_Type = "MN";
                    }

                    // Scrap lines get the same mapping as co-products, with the same DS_IsUsed
                    // filter.
                    foreach (var scr in udo.Scrap.Where(scr => scr.DS_IsUsed)) {
                        if (scr.U_Type == "AC")
                            scr.U_Type = "ML";
                        else if (scr.U_Type == "AN")
                            scr.U_Type = "MN";
                    }
                }
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// When the item is a stock item with cost category "000", the whole matrix item is
        /// disabled and no per-cell work is done; otherwise each costing detail line sets three
        /// cells of its row.
        /// </summary>
        public static void SetCostingDetailsColumns(SAPbouiCOM.Form form, IItemCosting udo, Boolean isStockItem) {
            try {
                Item itmCstDts = form.Items.Item("CstDtsMtx");

                if (isStockItem && udo.U_CostCategoryCode == "000") {
                    itmCstDts.Enabled = false;
                } else {
                    Matrix cstDtsMtx = itmCstDts.Specific;

                    for (int i = 0; i < udo.CostingDetails.Count; i++) {
                        // Moving the udo cursor makes U_Type read line i; matrix rows are 1-based,
                        // so line i is row i + 1.
                        udo.CostingDetails.SetCurrentLine(i);

                        if (!String.IsNullOrEmpty(udo.CostingDetails.U_Type)) {
                            // Columns 5, 6 and 7 follow the code: AC/AN unlock only 6, PL/PN
                            // unlock 5 and 6, ML/MN unlock only 7. An empty or unlisted code
                            // leaves that row's cells as they were.
                            switch (udo.CostingDetails.U_Type) {
                                case "AC":
                                case "AN":
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 5, false);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 6, true);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 7, false);
                                    break;
                                case "PL":
                                case "PN":
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 5, true);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 6, true);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 7, false);
                                    break;
                                case "ML":
                                case "MN":
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 5, false);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 6, false);
                                    cstDtsMtx.CommonSetting.SetCellEditable(i + 1, 7, true);
                                    break;
                            }
                        }
                    }

                    udo.CostingDetails.SetCurrentLine(0);
                }
            } catch (Exception e) {
                // Errors are registered through ExceptionHandler and not rethrown, so the caller
                // continues as if the call had succeeded.
                ExceptionHandler.RegisterError(e.Message, true, e);
            }
        }

        /// <summary>
        /// Works in two passes: first by the item code shown in each matrix row, then by each udo
        /// line's type. Dictionary keys are the item codes to lock; the values are never read.
        /// </summary>
        public static void SetCoproductsColumns(SAPbouiCOM.Form form, IItemCosting udo, Dictionary<string, string> coproScrapsItemCodes, Boolean isStockItem) {
            try {
                Item itmCoprod = form.Items.Item("CoprodMtx");

                if (isStockItem && udo.U_CostCategoryCode == "000") {
                    itmCoprod.Enabled = false;
                } else {
                    // Declared dynamic, so the matrix calls below are bound at run time.
                    dynamic coprodMtx = itmCoprod.Specific;

                    // With a null or empty dictionary this pass is skipped and columns 6 to 20
                    // keep their previous editability.
                    if (coproScrapsItemCodes != null && coproScrapsItemCodes.Any()) {
                        for (int rw = 1; rw <= coprodMtx.RowCount; rw++) {
                            string itmCode = coprodMtx.GetCellSpecific("itmCodCol", rw).Value;

                            if (coproScrapsItemCodes.TryGetValue(itmCode, out string itmName)) {
                                // Columns 6 through 20, fifteen in all, are locked for a listed
                                // item code and unlocked for any other.
                                for (int clmn = 6; clmn < 21; clmn++) {
                                    coprodMtx.CommonSetting.SetCellEditable(rw, clmn, false);
                                }
                            } else {
                                for (int clmn = 6; clmn < 21; clmn++) {
                                    coprodMtx.CommonSetting.SetCellEditable(rw, clmn, true);
                                }
                            }
                        }
                    }

                    for (int i = 0; i < udo.Coproducts.Count; i++) {
                        udo.Coproducts.SetCurrentLine(i);

                        // Lines whose item code is in the dictionary are skipped, so their
                        // first-pass lock on columns 6–20 stays. Other lines have columns 8–10
                        // overridden; for example an unlisted "ML" row gets 6–20 unlocked in the
                        // first pass, then 8 and 9 locked, leaving 10 editable.
                        if ((coproScrapsItemCodes == null || !coproScrapsItemCodes.TryGetValue(udo.Coproducts.U_ItemCode, out string itmName)) && !String.IsNullOrEmpty(udo.Coproducts.U_Type)) {
                            switch (udo.Coproducts.U_Type) {
                                // The AC and AN branches set the same cells, as the ML and MN
                                // branches do below.
                                case "AC":
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 8, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 9, true);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 10, false);
                                    break;
                                case "AN":
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 8, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 9, true);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 10, false);
                                    break;
                                case "PL":
                                case "PN":
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 8, true);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 9, true);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 10, false);
                                    break;
                                case "ML":
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 8, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 10, true);
                                    break;
                                case "MN":
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 8, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    coprodMtx.CommonSetting.SetCellEditable(i + 1, 10, true);
                                    break;
                            }
                        }
                    }

                    udo.Coproducts.SetCurrentLine(0);
                }
            } catch (Exception e) {
                ExceptionHandler.RegisterError(e.Message, true, e);
            }
        }

        /// <summary>
        /// Follows the same two-pass scheme as SetCoproductsColumns, but the per-type columns are
        /// 9, 10 and 11 instead of 8, 9 and 10.
        /// </summary>
        public static void SetScrapColumns(SAPbouiCOM.Form form, IItemCosting udo, Dictionary<string, string> coproScrapsItemCodes, Boolean isStockItem) {
            try {
                Item itmScrap = form.Items.Item("ScrapMtx");

                if (isStockItem && udo.U_CostCategoryCode == "000") {
                    itmScrap.Enabled = false;
                } else {
                    dynamic scrapMtx = itmScrap.Specific;

                    if (coproScrapsItemCodes != null && coproScrapsItemCodes.Any()) {
                        for (int rw = 1; rw <= scrapMtx.RowCount; rw++) {
                            string itmCode = scrapMtx.GetCellSpecific("itmCodCol", rw).Value;

                            if (coproScrapsItemCodes.TryGetValue(itmCode, out string itmName)) {
                                for (int clmn = 6; clmn < 21; clmn++) {
                                    scrapMtx.CommonSetting.SetCellEditable(rw, clmn, false);
                                }
                            } else {
                                for (int clmn = 6; clmn < 21; clmn++) {
                                    scrapMtx.CommonSetting.SetCellEditable(rw, clmn, true);
                                }
                            }
                        }
                    }

                    for (int i = 0; i < udo.Scrap.Count; i++) {
                        udo.Scrap.SetCurrentLine(i);

                        // Here too the udo line index is taken to match matrix row i + 1, and
                        // listed item codes keep their first-pass lock.
                        if ((coproScrapsItemCodes == null || !coproScrapsItemCodes.TryGetValue(udo.Scrap.U_ItemCode, out string itmName)) && !String.IsNullOrEmpty(udo.Scrap.U_Type)) {
                            switch (udo.Scrap.U_Type) {
                                case "AC":
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 10, true);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 11, false);
                                    break;
                                case "AN":
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 10, true);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 11, false);
                                    break;
                                case "PL":
                                case "PN":
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 9, true);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 10, true);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 11, false);
                                    break;
                                case "ML":
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 10, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 11, true);
                                    break;
                                case "MN":
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 9, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 10, false);
                                    scrapMtx.CommonSetting.SetCellEditable(i + 1, 11, true);
                                    break;
                            }
                        }
                    }

                    udo.Scrap.SetCurrentLine(0);
                }
            } catch (Exception e) {
                ExceptionHandler.RegisterError(e.Message, true, e);
            }
        }

        /// <summary>
        /// Returns silently when the form is null, is not of type "CT_PF_ItmCst", or the udo is
        /// null.
        /// </summary>
        public static void SetCostingDetailsMatrix(SAPbouiCOM.Form form, IItemCosting udo, Boolean isStockItem) {
            try {
                if (form == null || form.TypeEx != "CT_PF_ItmCst")
                    return;

                if (udo == null)
                    return;

                Boolean isStandard = false,
                    enableColumns = true;

                // Uses the same standard-costing test as UpdateCostingDetailsTypes, so the two
                // agree on which items count as standard.
                if (udo.DS_ItemValuationMethod == "S" && !udo.DS_IsBom)
                    isStandard = true;

                // The same stock item with cost category "000" rule that disables the matrices in
                // the Set*Columns methods.
                if (isStockItem && udo.U_CostCategoryCode == "000")
                    enableColumns = false;

                Items items = form.Items;
                Item itm = items.Item("CstDtsMtx");

                Matrix matrix = itm.Specific as Matrix;
                CommonSetting commonSetting = matrix.CommonSetting;
                try {
                    // Every existing row is made editable before the XML templates run, which
                    // clears any row lock set earlier.
                    for (int i = 1; i <= matrix.RowCount; i++)
                        commonSetting.SetRowEditable(i, true);

                    LoadUpdatingXmls(form.UniqueID, isStandard, enableColumns);
                } finally {
                    // The COM wrappers are released even when the loop or the XML load throws.
                    Memory.ReleaseComObject(commonSetting, matrix, itm, items);
                }
            } catch (Exception) {
                // Unlike the Set*Columns methods, failures here propagate to the caller.
                throw;
            }
        }

        /// <summary>
        /// The PostSharp attribute keeps this method out of the logging aspect.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static void LoadUpdatingXmls(string formId, Boolean isStandard, Boolean enableColumns) {
            // The first template gets the form ID at {0}. Load or format errors for its file still
            // propagate, but a failure formatting or running its batch is swallowed, so the second
            // template still runs.
            XmlDocument automaticValues = new XmlDocument();
            automaticValues.Load(System.Environment.CurrentDirectory + "\\UI\\Forms\\Custom\\Costing\\ItemCosting\\DeleteAutomaticValidValues.xml");
            string formString;
            try {
                SAPbouiCOM.Application application = ConnectionHolder.Application;
                formString = string.Format(automaticValues.InnerXml, formId);
                application.LoadBatchActions(ref formString);
            } catch {
            }
            XmlDocument setMatrixes = new XmlDocument();
            setMatrixes.Load(System.Environment.CurrentDirectory + "\\UI\\Forms\\Custom\\Costing\\ItemCosting\\SetMatrixes.xml");
            // {1} gets the AC/AN valid values only for non-standard items, and {2} gets 1 or 0
            // from enableColumns; for a standard item with columns disabled the template receives
            // "" and "0".
            string automatic = "";
            if (!isStandard)
                automatic = "<ValidValue value=\"AC\" description=\"Automatic\" /><ValidValue value=\"AN\" description=\"Automatic (no roll-up)\" />";
            SAPbouiCOM.Application application1 = ConnectionHolder.Application;
            formString = string.Format(setMatrixes.InnerXml, formId, automatic, enableColumns ? 1 : 0);
            // Any failure from this second batch load is not caught here and reaches
            // SetCostingDetailsMatrix, which rethrows it.
            application1.LoadBatchActions(ref formString);
        }
    }
}
