/*
 * Serves the manufacturing order's form side. Form loading and saving are passed straight to the
 * base class. The operation matrix's status combo boxes are trimmed to match each routing
 * operation's stored status. A service procurement request sets both force flags and then
 * delegates. The company dimension settings are turned into four column configurations keyed by
 * section. Four validators check that sequence numbers are unique among lines carrying an item
 * code, and each leaves that collection's current line on its last row.
 */
using System.Collections.Generic;
using System;

using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Documents.Inventory;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Scheduling;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask
    {
        public override void LoadFromForm(SAPbouiCOM.Form frm)
        {
            base.LoadFromForm(frm);
        }
        public override void LoadToForm(SAPbouiCOM.Form frm, string[] itemstoLoad)
        {
            base.LoadToForm(frm, itemstoLoad);
        }
        private void RemoveNotUsedOperationStatuses(SAPbouiCOM.Form frm)
        {
            Matrix operationMatrix = frm.Items.Item("Operation").Specific as Matrix;
            // Matrix rows are 1-based while the routing collection is 0-based, so operation i is
            // shown on row 1 + i. This relies on the matrix rows being in the same order as
            // RoutingOperations.
            for (int i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                var operationType = RoutingOperations.U_Status;
                switch (operationType)
                {
                    // Processed and Closed operations lose only the "NS" choice. Finished
                    // operations lose "ST", "NS" and "HO". Any other status keeps its full list.
                    case PFOperationStatus.Processed:
                    case PFOperationStatus.Closed:
                        ((ComboBox)operationMatrix.GetCellSpecific("U_Status", 1 + i)).ValidValues.Remove("NS",
                            BoSearchKey.psk_ByValue);
                        break;
                    case PFOperationStatus.Finished:
                        // The ValidValues object is fetched once so that the three removals act on
                        // the same combo box.
                        IValidValues validValues = ((ComboBox)operationMatrix.GetCellSpecific("U_Status", 1 + i)).ValidValues;
                        validValues.Remove("ST", BoSearchKey.psk_ByValue);
                        validValues.Remove("NS", BoSearchKey.psk_ByValue);
                        validValues.Remove("HO", BoSearchKey.psk_ByValue);
                        break;
                }
            }
        }
        private void RemoveNotUsedStatusesFromHeader(SAPbouiCOM.Form frm)
        {

            switch (U_Status)
            {

            }
        }

        /// <summary>
        /// Sets both force flags on this order before delegating, and the flags stay true after the
        /// call returns. The list assigned to errorList here is replaced by whatever the called
        /// method assigns through its out parameter.
        /// </summary>
        public List<int> CreateProcurmentDocumentForService(ProcurmentDocumentType documentType, out List<string> errorList)
        {
            errorList = new List<string>();
            ForceCreateProcurmentDocumentsForItems = true;
            ForceCreateProcurmentDocumentsForResources = true;
            return CreateSubcontractingProcurmentDocument(out errorList, true, documentType);


        }
        private void AddDimensionsParams()
        {
            // The object returned by the settings is edited directly, not cloned, to become the
            // Items configuration.
            IDimensions dimensions = CompanySettingsManager.GetSettings<DimmensionsCompanySettings>(this.Token).Dimensions;

            dimensions.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeI1";
            dimensions.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeI2";
            dimensions.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeI3";
            dimensions.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeI4";
            dimensions.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeI5";
            dimensions.UDSColumn.MatrixColumnUDSUID = "OcrCodeIDS";
            dimensions.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeI";


            var dimensions2 = (dimensions as Dimensions).Clone();
            dimensions2.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeC1";
            dimensions2.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeC2";
            dimensions2.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeC3";
            dimensions2.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeC4";
            dimensions2.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeC5";
            dimensions2.UDSColumn.MatrixColumnUDSUID = "OcrCodeCDS";
            dimensions2.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeC";

            var dimensions3 = (dimensions as Dimensions).Clone();
            dimensions3.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeS1";
            dimensions3.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeS2";
            dimensions3.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeS3";
            dimensions3.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeS4";
            dimensions3.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeS5";
            dimensions3.UDSColumn.MatrixColumnUDSUID = "OcrCodeSDS";
            dimensions3.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeS";

            var dimensions4 = (dimensions as Dimensions).Clone();
            // Only the resource configuration switches from matrix style to the "OprRscGrd" grid.
            dimensions4.MatixStyle = false;
            dimensions4.GridUid = "OprRscGrd";
            dimensions4.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeR1";
            dimensions4.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeR2";
            dimensions4.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeR3";
            dimensions4.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeR4";
            dimensions4.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeR5";
            dimensions4.UDSColumn.MatrixColumnUDSUID = "OcrCodeRDS";
            dimensions4.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeR";
            // Replaces any earlier dimensionsParams dictionary. Later lookups must use these exact
            // four keys.
            dimensionsParams = new Dictionary<string, IDimensions>() {
                { "Items", dimensions },
                { "CoProducts", dimensions2 },
                { "Scraps", dimensions3 },
                { "RtgOprResource", dimensions4 },
            };
        }
        /// <summary>
        /// The dictionary serves only as a set of sequence numbers already seen. Lines whose
        /// U_ItemCode is null or empty are skipped, so blank rows never count as duplicates.
        /// </summary>
        private bool ValidateItemsSequenceNumbers()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            try
            {

                // Example: three coded lines with sequences 10, 20 and 10. The third Add throws
                // ArgumentException, and the method returns false.
                for (int i = 0; i < Items.Count; i++)
                {
                    Items.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Items.U_ItemCode))
                        list.Add(Items.U_Sequence, "");
                }
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            finally
            {
                // Runs on both the success and the failure path, leaving the current line on the
                // last row. When Items is empty this passes -1 to SetCurrentLine.
                Items.SetCurrentLine(Items.Count - 1);
            }
            return true;
        }
        /// <summary>
        /// Same duplicate-sequence check as for Items, applied to Coproducts lines that carry an
        /// item code.
        /// </summary>
        private bool ValidateCoproductsSequenceNumbers()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            try
            {

                for (int i = 0; i < Coproducts.Count; i++)
                {
                    Coproducts.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Coproducts.U_ItemCode))
                        list.Add(Coproducts.U_Sequence, "");
                }
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            finally
            {
                // Restores the cursor to the last coproduct line whichever way the check ends.
                // With no lines this passes -1.
                Coproducts.SetCurrentLine(Coproducts.Count - 1);
            }
            return true;
        }
        /// <summary>
        /// Same check applied to Scraps. A duplicate U_Sequence among coded lines makes it return
        /// false.
        /// </summary>
        private bool ValidateScrapSequenceNumbers()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            try
            {

                for (int i = 0; i < Scraps.Count; i++)
                {
                    Scraps.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Scraps.U_ItemCode))
                        list.Add(Scraps.U_Sequence, "");
                }
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            finally
            {
                // Leaves Scraps positioned on its last line, or passes -1 when the collection is
                // empty.
                Scraps.SetCurrentLine(Scraps.Count - 1);
            }
            return true;
        }
        /// <summary>
        /// Same check applied to Phantoms. Only lines with a non-empty U_ItemCode are added to the
        /// set.
        /// </summary>
        private bool ValidatePhantomsSequenceNumbers()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            try
            {

                for (int i = 0; i < Phantoms.Count; i++)
                {
                    Phantoms.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Phantoms.U_ItemCode))
                        list.Add(Phantoms.U_Sequence, "");
                }
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            finally
            {
                // Leaves Phantoms positioned on its last line, or passes -1 when the collection is
                // empty.
                Phantoms.SetCurrentLine(Phantoms.Count - 1);
            }
            return true;
        }
    }
}
