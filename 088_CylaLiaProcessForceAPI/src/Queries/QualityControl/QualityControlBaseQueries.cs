/*
 * Fetches quality-control lookup data by running query texts loaded from QueryResourceManager,
 * each under a key equal to its method's name. Every method builds its own QueryManager, binds one
 * named parameter, executes it with the caller's token and returns the resulting CTRecordset. The
 * methods therefore share no state and can be called in any order. The PostSharp Log attribute
 * applies its logging aspect to the class's methods.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Resources.QualityControl;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    [Log]
    public partial class QualityControlBaseQueries
    {
        public CylaLia.Core.DI.Database.CTRecordset GetTestProtocolItemsResourcesUserDataSources(string token, string testProtocolCode)
        {
            CylaLia.Core.DI.Database.CTRecordset ctRecordset = null;
            // A fresh QueryManager per call means parameters added here never reach another query.
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetTestProtocolItemsResourcesUserDataSources")
            };
            // The name "TestProtocolCode" is what ties this value to the loaded query text, so
            // renaming it here means changing the resource too.
            qm.AddParameter("TestProtocolCode", testProtocolCode);
            ctRecordset = qm.Execute(token);

            return ctRecordset;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetTestProtocolPropertiesUserDataSources(string token, string testProtocolCode)
        {
            CylaLia.Core.DI.Database.CTRecordset ctRecordset = null;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetTestProtocolPropertiesUserDataSources")
            };
            qm.AddParameter("TestProtocolCode", testProtocolCode);
            ctRecordset = qm.Execute(token);

            return ctRecordset;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetTestProtocolHeaderUserDataSources(string token, string testProtocolCode)
        {
            CylaLia.Core.DI.Database.CTRecordset ctRecordset = null;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetTestProtocolHeaderUserDataSources")
            };
            qm.AddParameter("TestProtocolCode", testProtocolCode);
            ctRecordset = qm.Execute(token);

            return ctRecordset;
        }

        /// <summary>
        /// Unlike the test protocol lookups, this one keys on an integer document id bound as
        /// "DocId".
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetQualityControlComplaintDocEntry(string token, int docId)
        {
            CylaLia.Core.DI.Database.CTRecordset ctRecordset = null;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetQualityControlComplaintDocEntry")
            };
            qm.AddParameter("DocId", docId);
            ctRecordset = qm.Execute(token);

            return ctRecordset;
        }

        /// <summary>
        /// Same pattern as GetQualityControlComplaintDocEntry: the int docId is bound under
        /// "DocId", and the recordset from the "GetNcmrTransactionInspectorTableCode" resource is
        /// returned as is.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetNcmrTransactionInspectorTableCode(string token, int docId)
        {
            CylaLia.Core.DI.Database.CTRecordset ctRecordset = null;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetNcmrTransactionInspectorTableCode")
            };
            qm.AddParameter("DocId", docId);
            ctRecordset = qm.Execute(token);

            return ctRecordset;
        }
    }
}
