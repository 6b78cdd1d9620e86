/*
 * Guards and completes updates of an operation time recording adjustment document. Updates are
 * refused unless InternalUpdate is set, and after an update the account costing is recalculated
 * once for each distinct MOR entry referenced by lines that have a base entry. Private helpers
 * throw translated exceptions when no row is filled or the document date is unset, and build memo
 * text capped at 50 characters.
 */
using System;
using System.Linq;
using System.Text;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using System.Data;

using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using System.Transactions;

using CylaLia.Core;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        protected override bool BeforeUpdate()
        {
            bool result;
            // Any update not flagged as internal is rejected before the base class's update logic
            // runs.
            if (!InternalUpdate)
                throw new Core.UDOException("Document Cannot be updated", UDOCode);
            result = base.BeforeUpdate();
            return result;
        }

        public override void AfterUpdate(bool sucess)
        {
            // Only lines with a positive U_BaseEntry are used, and Distinct keeps three lines on
            // MOR 7 to a single costing call.
            foreach (var morDocEntry in Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_MORDocEntry).Distinct())
            {
                ProcessForce.API.Queries.Query.CostingQueries.UpdateAccountCostingOnSpecificMOR(this.Token, morDocEntry);
            }
            base.AfterUpdate(sucess);
        }
        private void AtLeastOneRowMustBeField()
        {
            if (Lines.Count(p => ((OperationTimeRecordingAdjustmentLines)p).IsRowFilled()) == 0)
            {
                throw new Documents.OperationTimeRecording.AtLeastOneRowMustBeFilledException(Translation.GetTranslatedMessage("CT_PF_OperTimeRecAtLeastOneRowMustBeFilled"));
            }
        }
        private void RequiredDate()
        {
            if (U_DocDate == DateTime.MinValue || U_DocDate == DateTime.MaxValue)
            {
                throw new Documents.OperationTimeRecording.DocDateMissingException(Translation.GetTranslatedMessage("CT_PF_OperTimeRecDateMissing"));
            }
        }

        private string PrepareMemo(string type, params Object[] tab)
        {
            StringBuilder x = new StringBuilder();
            foreach (Object o in tab)
            {
                x.Append(string.Format("{0},", o));
            }
            // Drops the trailing comma, so the arguments (5, "A") give "5,A". With no arguments
            // the result is empty.
            string attributeValues = string.IsNullOrEmpty(x.ToString()) ? "" : x.ToString().Substring(0, x.Length - 1);
            var y = CylaLia.Core.Translations.Translation.GetTranslatedMessage(type, attributeValues);
            if (y.Length <= 50)
            {
                return y;
            }
            return y.Substring(0, 50);
        }
    }
}
