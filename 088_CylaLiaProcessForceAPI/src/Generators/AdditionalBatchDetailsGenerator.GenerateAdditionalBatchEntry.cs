/*
 * Loads the batch details for one AbsEntry through a system query and, when rows exist, hands the
 * recordset to GenerateABT, which fills the returned Result by reference.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Generators
{
    public partial class AdditionalBatchDetailsGenerator
    {
        [Log]
        public static Result GenerateAdditionalBatchEntry(string token, int absEntry)
        {
            var result = new Result();

            // The using block disposes the recordset only after GenerateABT has read it.
            using (CTRecordset abds = Query.SystemQueries.RestoreBatchDetailsByAbsEntry(token, absEntry))
            {
                // No matching batch yields an untouched new Result rather than an error.
                if (abds.RecordCount == 0) return result;

                GenerateABT(token, abds, ref result);
            }

            return result;
        }
    }
}
