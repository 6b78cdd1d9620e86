/*
 * Copies additional batch detail records into SAP Business One batch number details. Each entry
 * point loads an IAdditionalBatchDetails record, either by key or by item code and system number.
 * It then uses GetAbsEntryForBarch to turn the record's item code and system number into the
 * batch's DocEntry. Next it fetches the matching BatchNumberDetail from a
 * BatchNumberDetailsService and passes record, detail and service to Synchronize.
 */
using System;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Core.Factory;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Generators
{
    public partial class AdditionalBatchDetailsGenerator
    {
        /// <summary>
        /// Matches a days count followed by "d" and optional hours groups; for "3d12h" Days is "3"
        /// and Hours is "12", and for "3d" the Hours group is absent.
        /// </summary>
        private const string RegexPattern = @"(?<Days>(\d+))d{1}((?<Hours>(\d+))h)*";

        internal static void SynchronizeAddToSap(string Tokem, string ItemCode, int sysNumber)
        {
            var createDocument = (IAdditionalBatchDetails) UdoFactoryClass.CreateDocument(Tokem, ObjectTypes.AdditionalBatchDetails);
            // Loads the record by item code and system number rather than by key, then reuses the
            // record-based overload, which opens and releases its own service.
            createDocument.GetByItemCodeAndSysNumber(ItemCode,sysNumber);
            SynchronizeAddToSap(createDocument);
        }

        public static void SynchronizeAddToSap(string Tokem, string Code)
        {
            var createDocument = (IAdditionalBatchDetails) UdoFactoryClass.CreateDocument(Tokem, ObjectTypes.AdditionalBatchDetails);
            createDocument.GetByKey(Code);
            SynchronizeAddToSap(createDocument);

        }

        /// <summary>
        /// Creates the service only when the caller passes null and writes it back through ref, so
        /// a caller looping over codes can reuse one service; this overload releases no COM
        /// objects, so the caller owns the service.
        /// </summary>
        internal static void SynchronizeAddToSap(string Tokem, string Code, ref BatchNumberDetailsService batchservice)
        {
            if (batchservice == null)
            {
                var comp = ConnectionHolder.GetCompany(Tokem).GetCompanyService();
                batchservice = comp.GetBusinessService(ServiceTypes.BatchNumberDetailsService);
            }
            var createDocument = (IAdditionalBatchDetails)UdoFactoryClass.CreateDocument(Tokem, ObjectTypes.AdditionalBatchDetails);
            createDocument.GetByKey(Code);
            BatchNumberDetailParams bnd = batchservice.GetDataInterface(BatchNumberDetailsServiceDataInterfaces.bndsBatchNumberDetailParams);
            // The batch is located by its absolute entry, looked up from the loaded record's item
            // code and system number, not by Code.
            bnd.DocEntry = GetAbsEntryForBarch(createDocument.Token, createDocument.U_ItemCode, createDocument.U_SysNumber);
            BatchNumberDetail bn = batchservice.Get(bnd);
            Synchronize(createDocument, bn, batchservice);


        }

        internal static void SynchronizeAddToSap(IAdditionalBatchDetails bom)
        {
            var comp = ConnectionHolder.GetCompany(bom.Token).GetCompanyService();
            BatchNumberDetailsService batchservice = comp.GetBusinessService(ServiceTypes.BatchNumberDetailsService);
            BatchNumberDetailParams bnd = batchservice.GetDataInterface(BatchNumberDetailsServiceDataInterfaces.bndsBatchNumberDetailParams);
            bnd.DocEntry = GetAbsEntryForBarch(bom.Token, bom.U_ItemCode, bom.U_SysNumber);
            BatchNumberDetail bn = batchservice.Get(bnd);
            try
            {
                Synchronize(bom, bn, batchservice);
            }
            finally
            {
                // Runs in finally so the COM objects are released even when Synchronize throws.
                Memory.ReleaseComObject(bn, bnd, batchservice, comp);
            }
        }
    }
}
