/*
 * Keeps SAP Business One batch records and additional batch detail records in step, through the DI
 * API batch service and direct lookups in the OBTN batch table. Restoring walks the rows of a
 * restore query and hands each to GenerateABT. Replicating walks the Code values of a replicate
 * query and passes each to SynchronizeAddToSap. SynchronizeBatches runs the restore pass first,
 * then the replicate pass, gathering per-row failures in one Result instead of stopping. The
 * ProdSynchrToSAPBAtch overloads set one batch's status, finding it by AbsEntry or by item code
 * and system number.
 */
namespace CylaLia.ProcessForce.API.Generators
{
    using System;
    using CylaLia.Core;
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.ProcessForce.API.Documents._Other_;
    using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
    using static CylaLia.ProcessForce.API.Queries.Query;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;

    public partial class AdditionalBatchDetailsGenerator
    {
        /// <summary>
        /// Fetches the batch whose DocEntry is the given AbsEntry, changes only its Status and
        /// writes the fetched object back, so Get has to succeed before Update runs.
        /// </summary>
        private static void ProdSynchrToSAPBAtch(string Token, int absEntry, CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus status)
        {
            var companyService =
                          CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();


            BatchNumberDetailsService batchNumberDetailsService =
                (BatchNumberDetailsService)companyService.GetBusinessService(ServiceTypes.BatchNumberDetailsService);


            BatchNumberDetailParams batchNumberDetailParams =
                (BatchNumberDetailParams)batchNumberDetailsService.GetDataInterface(
                    BatchNumberDetailsServiceDataInterfaces.bndsBatchNumberDetailParams);


            batchNumberDetailParams.DocEntry = absEntry;
            BatchNumberDetail batchNumberDetail =
                (batchNumberDetailsService.Get(
                    batchNumberDetailParams));

            // BatchStatusConverter turns the module's BatchStatus into the value the DI API batch
            // object takes.
            batchNumberDetail.Status = BatchStatusConverter.Convert(status);


            batchNumberDetailsService.Update(batchNumberDetail);
        }

        /// <summary>
        /// Works like the AbsEntry overload, but the batch is located from item code and system
        /// number. It also sets the U_RevisionDesc user field before the single Update call.
        /// </summary>
        private static void ProdSynchrToSAPBAtch(string Token, string itemcode, int sysNumber, CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus status,string RevisionDscription)
        {
            var companyService =
                          CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();


            BatchNumberDetailsService batchNumberDetailsService =
                (BatchNumberDetailsService)companyService.GetBusinessService(ServiceTypes.BatchNumberDetailsService);


            BatchNumberDetailParams batchNumberDetailParams =
                (BatchNumberDetailParams)batchNumberDetailsService.GetDataInterface(
                    BatchNumberDetailsServiceDataInterfaces.bndsBatchNumberDetailParams);


            // The OBTN lookup is a separate query that runs before the service Get.
            batchNumberDetailParams.DocEntry = GetAbsEntryForBarch( Token ,itemcode, sysNumber);
            BatchNumberDetail batchNumberDetail =
                (batchNumberDetailsService.Get(
                    batchNumberDetailParams));

            batchNumberDetail.Status = BatchStatusConverter.Convert(status);
            batchNumberDetail.UserFields.Item("U_RevisionDesc").Value = RevisionDscription;

            batchNumberDetailsService.Update(batchNumberDetail);
        }

        /// <summary>
        /// Queries OBTN for AbsEntry where ItemCode and SysNumber both match. Parameters are passed
        /// in the same order as the where fields. The value comes from the first column of the
        /// recordset's current row, and the recordset is disposed when the using block ends.
        /// </summary>
        private static int GetAbsEntryForBarch(string Token,string ic,int sys)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OBTN";
            queryManager.SetSimpleResultFields(new string[] { "AbsEntry" });
            queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "SysNumber" });

            using (CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new object[] { ic, sys }))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Same lookup, keyed by the batch's DistNumber instead of its system number.
        /// </summary>
        private static int GetAbsEntryForBarch(string Token, string ic, string distNumber)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OBTN";
            queryManager.SetSimpleResultFields(new string[] { "AbsEntry" });
            queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "DistNumber" });

            using (CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new object[] { ic, distNumber }))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        
        public static Result RestoreBatchDetails(String Token)
        {
            var result = new Result();
            using (var rs = SystemQueries.RestoreBatchDetails(Token))
            {
                for (int i = 0; i < rs.RecordCount; ++i)
                {

                    if (rs.RecordCount == 0)
                        continue;

                    // DistNumber is read before generation so a failure message can name the
                    // batch.
                    string newBatch = rs.Fields.Item("DistNumber").Value;
                    try
                    {
                        // result is passed by ref, so GenerateABT works on the same Result that
                        // collects this loop's errors.
                        GenerateABT(Token, rs,ref result);
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(string.Format("Generation of a new batch {0} failed: {1}", newBatch, ex.Message)));
                    }

                    // MoveNext sits outside the try, so a failed row is recorded and the loop
                    // still moves on to the next row.
                    rs.MoveNext();
                }
            }

            return result;

        }


        public static bool ReplicateBatchDetails(String Token)
        {            
            var result = new Result();

            using (var rs = SystemQueries.ReplicateBatchDetails(Token))
            {
                // Starts as null and is passed by ref for every row, so whatever
                // SynchronizeAddToSap stores in it carries over to later rows.
                BatchNumberDetailsService batchNumberDetailsService= null;
            
                // With no try/catch here, an exception on any row ends the loop and leaves the
                // method.
                for (int i = 0; i < rs.RecordCount; ++i)
                {                                
                    SynchronizeAddToSap(Token, rs.Fields.Item("Code").Value, ref batchNumberDetailsService);
                    rs.MoveNext();
                }
            }

            return true;
        }

        public static Result SynchronizeBatches(string Token)
        {
            // The restore pass runs first, and its Result also collects the replication errors, so
            // the caller gets errors from both passes together.
            var result = RestoreBatchDetails(Token);

            using (var rs = SystemQueries.ReplicateBatchDetails(Token))
            {
                SAPbobsCOM.BatchNumberDetailsService batchNumberDetailsService = null;

                for (int i = 0; i < rs.RecordCount; ++i) { 
                    if (rs.RecordCount == 0)
                        continue;
                    string code = rs.Fields.Item("Code").Value;
                    try {
                        SynchronizeAddToSap(Token, code, ref batchNumberDetailsService);
                    }
                    catch (Exception ex)
                    {                    
                        // A failure for one Code is recorded with that Code, and the loop
                        // continues to the next row.
                        result.Add(new Error(string.Format("Updating SapBatch for @CT_PF_OABT failed for Code={0}, Error:{1}", code, ex.Message)));
                    }
                    rs.MoveNext();
                }
            }
            return result;
        }
    }
}
