/*
 * Checks an operation time recording and then saves it. The document date must be set, at least
 * one row must be filled and no two rows may repeat. It then updates the given manufacturing
 * orders and resource tasks through a shared per-order dictionary, which is cleared before the
 * base add. Any failure is logged and rethrown.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording {
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording {

        public void Add(List<IManufacturingOrder> morToUpdateList) {
            try {
                // Each order starts marked false, and listing the same order twice makes
                // ToDictionary throw.
                documentsToUpdate = morToUpdateList.ToDictionary(k => k, v => false);

                RequiredDate();
                AtLeastOneRowMustBeField();
                EachRowMustBeUnique();

                ChangeStatusInMor(morToUpdateList);

                CheckOpenCloseResourceTask();

                if (documentsToUpdate != null) documentsToUpdate.Clear();

                base.Add();
            } catch (Exception e) {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorWithoutIncludeItIntoErrorsList(e.Message, e);

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        private void AtLeastOneRowMustBeField() {
            if (Lines.Count(p => (p as OperationTimeRecordingLines).IsRowFilled()) == 0)
                throw new AtLeastOneRowMustBeFilledException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecAtLeastOneRowMustBeFilled"));
        }

        private void EachRowMustBeUnique() {
            // Two rows clash only when all six keys agree, so rows with equal time type, resource,
            // operation, base line, entry and document number give a count of 2 and fail.
            var item = Lines.GroupBy(p => new { p.U_TimeType, p.U_RscCode, p.U_OprCode, p.U_BaseLineNum, p.U_BaseEntry, p.U_BaseDocNum }).Select(k => new { Key = k.Key, Count = k.Count() }).FirstOrDefault(u => u.Count > 1);
            if (item != null)
                throw new InvalidOperationException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecDuplicatedLinesExc", new object[] { item.Key.U_BaseDocNum, item.Key.U_OprCode, item.Key.U_RscCode }));
        }

        private void RequiredDate() {
            // Either extreme value counts as an unset date.
            if (U_DocDate == DateTime.MinValue || U_DocDate == DateTime.MaxValue)
                throw new DocDateMissingException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecDateMissing"));
        }
    }
}
