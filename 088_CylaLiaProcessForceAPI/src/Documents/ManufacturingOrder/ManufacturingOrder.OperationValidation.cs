/*
 * Part of the manufacturing order class that loads the order into an SAP Business One UI form and
 * validates its routing data before use. The loading helpers either toggle the onlyInOutItems flag
 * around a load call or run post-load steps after a data event. The validators check routing
 * operations and their resources: some throw a translated exception on the first bad row, one
 * returns false, and the overlay check clears bad values in place instead of failing. A separate
 * check confirms that every filled item, coproduct and scrap row names a warehouse.
 */
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// onlyInOutItems is true only while the chosen load runs and is reset afterwards; operdt
        /// picks this class's LoadToForm when true and the base implementation when false.
        /// </summary>
        public void LoadToFormOnlyWithInOutItems(SAPbouiCOM.Form frm, bool operdt = true)
        {
            onlyInOutItems = true;
            if (operdt)
            {
                this.LoadToForm(frm);
            }
            else
            {
                base.LoadToForm(frm);
            }
            onlyInOutItems = false;
        }

        public void LoadToFormAferDataEvent(SAPbouiCOM.Form frm)
        {
            LoadToFormAfterLoad(frm);
            // Header status cleanup runs after LoadToFormAfterLoad, so it works on the values that
            // call has filled in.
            RemoveNotUsedStatusesFromHeader(frm);
        }

        private void MakeRoutingEditEnabled(SAPbouiCOM.Form frm)
        {
            try
            {
                // Routing can be edited only while the order is NotScheduled; any error from the
                // form, such as a missing item, is swallowed.
                frm.Items.Item("RtgCodeET").Enabled = U_Status == ManufacturingOrderStatus.NotScheduled;
            }
            catch { }
        }

        /// <summary>
        /// Throws on the first resource that has an operation code, has cycles, and has a cycle
        /// capacity of zero or less.
        /// </summary>
        private void ValidateCyclesHasPositiveNumber()
        {
            foreach (ManufacturingOrderRoutingOperationResources operationResource in RoutingOperationResources.Select(operationResource => operationResource))
            {
                if (!string.IsNullOrEmpty(operationResource.U_OprCode) && operationResource.U_HasCycles == YesNoType.Yes)
                {
                    double capCycle = operationResource.U_CycleCap;
                    if (Math.Sign(capCycle) == -1 || Math.Sign(capCycle) == 0)
                    {
                        string msg = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CYCLE_HAS_NEGATIVE_NUMBER_OR_IS_ZERO");
                        string operationCode = operationResource.U_OprCode;
                        var operationsResourcesInOperation = this.RoutingOperationResources.Where(_operationResource => _operationResource.U_OprCode == operationCode);
                        // The message gives the resource's 1-based position within its operation,
                        // matched by line number; for example, the third resource listed under
                        // operation OP10 is reported as 3.
                        int resouceIndexInOperation = 1;
                        foreach (var resourceInOperation in operationsResourcesInOperation)
                        {
                            if (((ManufacturingOrderRoutingOperationResources)resourceInOperation).U_LineNum == operationResource.U_LineNum)
                            {
                                break;
                            }
                            resouceIndexInOperation++;
                        }
                        msg = String.Format(msg, operationCode, resouceIndexInOperation.ToString());

                        throw new OperationResourceInvalidCycleValueException(msg);
                    }
                }
            }
        }

        private void ValidateNumberOfResourcesLessZero()
        {
            // Only filled rows count, and tool resources are exempt; the error names the operation
            // and resource of the first match.
            var filtered = RoutingOperationResources.Where(p =>
             ((ManufacturingOrderRoutingOperationResources)p).IsRowFilled() && p.U_NrOfResources <= 0 && p.U_RscType != ResourceType.Tool);
            if (filtered.Count() > 0)
            {
                var firstResourceInOperation = filtered.First();
                throw new NumberOfResourceslessZeroException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OMOR_NrOfResourcesLessThanZero", firstResourceInOperation.U_OprCode, firstResourceInOperation.U_RscCode));
            }
        }

        private bool ValidateOperationUniqueSequence()
        {
            // Rows without an operation code are ignored; two coded operations with the same
            // sequence value make this return false.
            if (RoutingOperations
                .Where(k => !string.IsNullOrEmpty(k.U_OprCode))
                .GroupBy(p => p.U_OprSequence)
                .Select(u =>
                    new
                    {
                        u.Key,
                        Count = u.Count()
                    })
                .Any(p => p.Count > 1))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each operation with an overlay id of 1 or more, the overlay id and quantity are
        /// reset to 0 when the overlay code is empty or no routing operation has that line number;
        /// nothing is thrown.
        /// </summary>
        public void ValidateOperationOverlaY()
        {
            foreach (IManufacturingOrderRoutingOperations item in RoutingOperations.Where(p => p.U_OprOverlayId >= 1))
            {
                if (string.IsNullOrEmpty(item.U_OprOverlayCode))
                {
                    item.U_OprOverlayId = 0;
                    item.U_OprOverlayQty = 0;
                    continue;
                }
                if (RoutingOperations.FirstOrDefault(p => p.U_LineNum == item.U_OprOverlayId) == null)
                {
                    item.U_OprOverlayId = 0;
                    item.U_OprOverlayQty = 0;
                    continue;
                }
            }
        }

        public bool DoesEveryItemHasWhsCode()
        {
            // Rows without an item code are skipped; the first filled row with no warehouse code
            // in items, coproducts or scraps makes this return false.
            if (Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0)
                return false;
            if (Coproducts.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0)
                return false;
            if (Scraps.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0)
                return false;
            return true;
        }
    }
}
